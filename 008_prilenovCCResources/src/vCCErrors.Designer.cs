namespace prileno.vCCResources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class vCCErrors {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal vCCErrors() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("prileno.vCCResources.vCCErrors", typeof(vCCErrors).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ChangeLog_ShowDialog_Error {
            get {
                return ResourceManager.GetString("ChangeLog.ShowDialog.Error", resourceCulture);
            }
        }

        internal static string Desktop_ChangeConnection_WriteConfigFile_Text {
            get {
                return ResourceManager.GetString("Desktop.ChangeConnection.WriteConfigFile.Text", resourceCulture);
            }
        }
        
        internal static string Desktop_Close_Text {
            get {
                return ResourceManager.GetString("Desktop.Close.Text", resourceCulture);
            }
        }
        
        internal static string Desktop_CreateAdministrationMenu_Text {
            get {
                return ResourceManager.GetString("Desktop.CreateAdministrationMenu.Text", resourceCulture);
            }
        }

        internal static string Desktop_ErrorValidatingLicense_Text {
            get {
                return ResourceManager.GetString("Desktop.ErrorValidatingLicense.Text", resourceCulture);
            }
        }
        
        internal static string Desktop_LoadConfigFromDatabase_Text {
            get {
                return ResourceManager.GetString("Desktop.LoadConfigFromDatabase.Text", resourceCulture);
            }
        }
        
        internal static string Desktop_Start_Error {
            get {
                return ResourceManager.GetString("Desktop.Start.Error", resourceCulture);
            }
        }
        
        internal static string Desktop_UnknownException_Error {
            get {
                return ResourceManager.GetString("Desktop.UnknownException.Error", resourceCulture);
            }
        }
        
        internal static string DetailFormTemplate_ChangeExpertMode_Text {
            get {
                return ResourceManager.GetString("DetailFormTemplate.ChangeExpertMode.Text", resourceCulture);
            }
        }
        
        internal static string DetailFormTemplate_CreateTabPage_CreateItem_Text {
            get {
                return ResourceManager.GetString("DetailFormTemplate.CreateTabPage.CreateItem.Text", resourceCulture);
            }
        }
        
        internal static string DetailFormTemplate_CreateTabPage_NoBaseInterface_Text {
            get {
                return ResourceManager.GetString("DetailFormTemplate.CreateTabPage.NoBaseInterface.Text", resourceCulture);
            }
        }
        
        internal static string DetailFormTemplate_CreateTabPage_Text {
            get {
                return ResourceManager.GetString("DetailFormTemplate.CreateTabPage.Text", resourceCulture);
            }
        }
        
        internal static string DetailFormTemplate_CreateUITabPages_Text {
            get {
                return ResourceManager.GetString("DetailFormTemplate.CreateUITabPages.Text", resourceCulture);
            }
        }
        
        internal static string DetailFormTemplate_DeleteError_Text {
            get {
                return ResourceManager.GetString("DetailFormTemplate.DeleteError.Text", resourceCulture);
            }
        }
        
        internal static string DetailFormTemplate_DragAndDrop_Copy_Text {
            get {
                return ResourceManager.GetString("DetailFormTemplate.DragAndDrop.Copy.Text", resourceCulture);
            }
        }
        
        internal static string DetailFormTemplate_DragAndDrop_CopyAllowed_Text {
            get {
                return ResourceManager.GetString("DetailFormTemplate.DragAndDrop.CopyAllowed.Text", resourceCulture);
            }
        }
        
        internal static string DetailFormTemplate_DragAndDrop_Move_Text {
            get {
                return ResourceManager.GetString("DetailFormTemplate.DragAndDrop.Move.Text", resourceCulture);
            }
        }
        
        internal static string DetailFormTemplate_DragAndDrop_MoveAllowed_Text {
            get {
                return ResourceManager.GetString("DetailFormTemplate.DragAndDrop.MoveAllowed.Text", resourceCulture);
            }
        }
        
        internal static string DetailFormTemplate_LoadTabPages_Text {
            get {
                return ResourceManager.GetString("DetailFormTemplate.LoadTabPages.Text", resourceCulture);
            }
        }
        
        internal static string DetailFormTemplate_NotifyTabPagesAtrributeChanged_Text {
            get {
                return ResourceManager.GetString("DetailFormTemplate.NotifyTabPagesAtrributeChanged.Text", resourceCulture);
            }
        }
        
        internal static string DetailFormTemplate_TreeNodeItemDoubleClick_Text {
            get {
                return ResourceManager.GetString("DetailFormTemplate.TreeNodeItemDoubleClick.Text", resourceCulture);
            }
        }
        
        internal static string DetailFormTemplate_UpdateTabPage_Text {
            get {
                return ResourceManager.GetString("DetailFormTemplate.UpdateTabPage.Text", resourceCulture);
            }
        }
        
        internal static string Dialog_Error_Title {
            get {
                return ResourceManager.GetString("Dialog.Error.Title", resourceCulture);
            }
        }
        
        internal static string Dialog_Login_NoRolesAssigned_Text {
            get {
                return ResourceManager.GetString("Dialog.Login.NoRolesAssigned.Text", resourceCulture);
            }
        }
        
        internal static string Dialog_Login_NoRolesAssignedCopyLocalInfo_Text {
            get {
                return ResourceManager.GetString("Dialog.Login.NoRolesAssignedCopyLocalInfo.Text", resourceCulture);
            }
        }
        
        internal static string DialogAppLog_DeleteAll_Text {
            get {
                return ResourceManager.GetString("DialogAppLog.DeleteAll.Text", resourceCulture);
            }
        }
        
        internal static string DialogAppLog_Error_Title {
            get {
                return ResourceManager.GetString("DialogAppLog.Error.Title", resourceCulture);
            }
        }
        
        internal static string DialogAuthorization_adBrowser_ErrorText {
            get {
                return ResourceManager.GetString("DialogAuthorization.adBrowser.ErrorText", resourceCulture);
            }
        }
        
        internal static string DialogAuthorization_adBrowser_NotConfigured {
            get {
                return ResourceManager.GetString("DialogAuthorization.adBrowser.NotConfigured", resourceCulture);
            }
        }
        
        internal static string DialogAuthorization_UserOrGroupNotFound {
            get {
                return ResourceManager.GetString("DialogAuthorization.UserOrGroupNotFound", resourceCulture);
            }
        }
        
        internal static string DialogAuthorization_UserOrGroupSearchErrorTitle {
            get {
                return ResourceManager.GetString("DialogAuthorization.UserOrGroupSearchErrorTitle", resourceCulture);
            }
        }
        
        internal static string DialogAuthorization_UserOrGroupStillAssigned {
            get {
                return ResourceManager.GetString("DialogAuthorization.UserOrGroupStillAssigned", resourceCulture);
            }
        }
        
        internal static string DialogChangeLog_DeleteAll_Text {
            get {
                return ResourceManager.GetString("DialogChangeLog.DeleteAll.Text", resourceCulture);
            }
        }
        
        internal static string DialogChangeLog_Error_Title {
            get {
                return ResourceManager.GetString("DialogChangeLog.Error.Title", resourceCulture);
            }
        }
        
        internal static string DialogChangeLog_Refresh_Text {
            get {
                return ResourceManager.GetString("DialogChangeLog.Refresh.Text", resourceCulture);
            }
        }
        
        internal static string DialogCustomModules_Message_AlreadyExists_Text {
            get {
                return ResourceManager.GetString("DialogCustomModules.Message.AlreadyExists.Text", resourceCulture);
            }
        }
        
        internal static string DialogCustomModules_Message_DllAccessException_Text {
            get {
                return ResourceManager.GetString("DialogCustomModules.Message.DllAccessException.Text", resourceCulture);
            }
        }
        
        internal static string DialogCustomModules_Message_ErrorLoadingDll_Text {
            get {
                return ResourceManager.GetString("DialogCustomModules.Message.ErrorLoadingDll.Text", resourceCulture);
            }
        }
        
        internal static string DialogCustomModules_Message_NovCCDll_Text {
            get {
                return ResourceManager.GetString("DialogCustomModules.Message.NovCCDll.Text", resourceCulture);
            }
        }
        
        internal static string DialogCustomModules_Message_WrongDirectory_Text {
            get {
                return ResourceManager.GetString("DialogCustomModules.Message.WrongDirectory.Text", resourceCulture);
            }
        }
        
        internal static string DialogCustomModules_Restart_NewDatabaseFunction_Text {
            get {
                return ResourceManager.GetString("DialogCustomModules.Restart.NewDatabaseFunction.Text", resourceCulture);
            }
        }
        
        internal static string DialogDatabaseManager_ErrorLoadingModules_Text {
            get {
                return ResourceManager.GetString("DialogDatabaseManager.ErrorLoadingModules.Text", resourceCulture);
            }
        }
        
        internal static string DialogDatabaseManager_ErrorReconnectOldConnection_Text {
            get {
                return ResourceManager.GetString("DialogDatabaseManager.ErrorReconnectOldConnection.Text", resourceCulture);
            }
        }
        
        internal static string DialogDatabaseManager_ErrorTryWritingConfigFile {
            get {
                return ResourceManager.GetString("DialogDatabaseManager.ErrorTryWritingConfigFile", resourceCulture);
            }
        }
        
        internal static string DialogDatabaseManager_ErrorWritingConfigFile {
            get {
                return ResourceManager.GetString("DialogDatabaseManager.ErrorWritingConfigFile", resourceCulture);
            }
        }
        
        internal static string DialogDatabaseManager_NoValidDatabase_Text {
            get {
                return ResourceManager.GetString("DialogDatabaseManager.NoValidDatabase.Text", resourceCulture);
            }
        }
        
        internal static string DialogDatabaseManager_NoValidDatabaseVersion_Text {
            get {
                return ResourceManager.GetString("DialogDatabaseManager.NoValidDatabaseVersion.Text", resourceCulture);
            }
        }
        
        internal static string DialogErrorLog_DeleteAll_Text {
            get {
                return ResourceManager.GetString("DialogErrorLog.DeleteAll.Text", resourceCulture);
            }
        }
        
        internal static string DialogErrorLog_Error_Title {
            get {
                return ResourceManager.GetString("DialogErrorLog.Error.Title", resourceCulture);
            }
        }
        
        internal static string DialogErrorLog_Refresh_Text {
            get {
                return ResourceManager.GetString("DialogErrorLog.Refresh.Text", resourceCulture);
            }
        }
        
        internal static string DialogExportWizard_Error_Text {
            get {
                return ResourceManager.GetString("DialogExportWizard.Error.Text", resourceCulture);
            }
        }
        
        internal static string DialogImportWizard_Error_Text {
            get {
                return ResourceManager.GetString("DialogImportWizard.Error.Text", resourceCulture);
            }
        }
        
        internal static string DialogInfoAbout_ImportLicenseFileError {
            get {
                return ResourceManager.GetString("DialogInfoAbout.ImportLicenseFileError", resourceCulture);
            }
        }
        
        internal static string DialogLogin_CreatePrincipal_Text {
            get {
                return ResourceManager.GetString("DialogLogin.CreatePrincipal.Text", resourceCulture);
            }
        }
        
        internal static string DialogLogin_File_WrongPassword_Text {
            get {
                return ResourceManager.GetString("DialogLogin.File.WrongPassword.Text", resourceCulture);
            }
        }
        
        internal static string DialogLogin_GeneralLogOn_Text {
            get {
                return ResourceManager.GetString("DialogLogin.GeneralLogOn.Text", resourceCulture);
            }
        }
        
        internal static string DialogLogin_GetDomainList_Text {
            get {
                return ResourceManager.GetString("DialogLogin.GetDomainList.Text", resourceCulture);
            }
        }
        
        internal static string DialogLogin_GetEnvironmentList_Text {
            get {
                return ResourceManager.GetString("DialogLogin.GetEnvironmentList.Text", resourceCulture);
            }
        }
        
        internal static string DialogLogin_labelLoginMessage_Text {
            get {
                return ResourceManager.GetString("DialogLogin.labelLoginMessage.Text", resourceCulture);
            }
        }
        
        internal static string DialogLogin_UndoImpersonation_Text {
            get {
                return ResourceManager.GetString("DialogLogin.UndoImpersonation.Text", resourceCulture);
            }
        }
        
        internal static string DialogLogs_ExportDataFailed_Text {
            get {
                return ResourceManager.GetString("DialogLogs.ExportDataFailed.Text", resourceCulture);
            }
        }
        
        internal static string DialogLogs_PrintDataFailed_Text {
            get {
                return ResourceManager.GetString("DialogLogs.PrintDataFailed.Text", resourceCulture);
            }
        }
        
        internal static string DialogPreferences_ShowDialog_Error {
            get {
                return ResourceManager.GetString("DialogPreferences.ShowDialog.Error", resourceCulture);
            }
        }
        
        internal static string DialogSecurityLog_Refresh_Text {
            get {
                return ResourceManager.GetString("DialogSecurityLog.Refresh.Text", resourceCulture);
            }
        }
        
        internal static string EnvironmentManager_ErrorCreateFile_Text {
            get {
                return ResourceManager.GetString("EnvironmentManager.ErrorCreateFile.Text", resourceCulture);
            }
        }
        
        internal static string ErrorLog_ShowDialog_Error {
            get {
                return ResourceManager.GetString("ErrorLog.ShowDialog.Error", resourceCulture);
            }
        }
        
        internal static string FindDialog_NotFound_Text {
            get {
                return ResourceManager.GetString("FindDialog.NotFound.Text", resourceCulture);
            }
        }
        
        internal static string LicenseHandler_LicenseExpired {
            get {
                return ResourceManager.GetString("LicenseHandler.LicenseExpired", resourceCulture);
            }
        }
        
        internal static string Login_RemoteDesktop_NoValidLicense_Text {
            get {
                return ResourceManager.GetString("Login.RemoteDesktop.NoValidLicense.Text", resourceCulture);
            }
        }
        
        internal static string MenuAddOn_ShowDialog_Error {
            get {
                return ResourceManager.GetString("MenuAddOn.ShowDialog.Error", resourceCulture);
            }
        }
        
        internal static string MessageBox_Error_MoveException_Text {
            get {
                return ResourceManager.GetString("MessageBox.Error.MoveException.Text", resourceCulture);
            }
        }
        
        internal static string MessageBox_MaxObjectAmount_Text {
            get {
                return ResourceManager.GetString("MessageBox.MaxObjectAmount.Text", resourceCulture);
            }
        }

        internal static string MessageBox_RequiredVersionNotInstalled_Text {
            get {
                return ResourceManager.GetString("MessageBox.RequiredVersionNotInstalled.Text", resourceCulture);
            }
        }
        
        internal static string MessageBox_Warning_ModuleIsInUse_Text {
            get {
                return ResourceManager.GetString("MessageBox.Warning.ModuleIsInUse.Text", resourceCulture);
            }
        }
        
        internal static string MessageBox_Warning_MoveNotAllowed_Text {
            get {
                return ResourceManager.GetString("MessageBox.Warning.MoveNotAllowed.Text", resourceCulture);
            }
        }
        
        internal static string MessageBox_Warning_jalraLiaVideoStillProcessing_Text {
            get {
                return ResourceManager.GetString("MessageBox.Warning.jalraLiaVideoStillProcessing.Text", resourceCulture);
            }
        }
        
        internal static string MessageBox_Warning_jalraLiaVideoStillRecording_Text {
            get {
                return ResourceManager.GetString("MessageBox.Warning.jalraLiaVideoStillRecording.Text", resourceCulture);
            }
        }
        
        internal static string ModuleAccessor_GetPreferencesTabPages_Error {
            get {
                return ResourceManager.GetString("ModuleAccessor.GetPreferencesTabPages.Error", resourceCulture);
            }
        }
        
        internal static string NodeNameValidation_AlreadyExist_Text {
            get {
                return ResourceManager.GetString("NodeNameValidation.AlreadyExist.Text", resourceCulture);
            }
        }
        
        internal static string NodeNameValidation_AlreadyExistOnDragDrop_Text {
            get {
                return ResourceManager.GetString("NodeNameValidation.AlreadyExistOnDragDrop.Text", resourceCulture);
            }
        }
        
        internal static string NodeNameValidation_ForbiddenChar_Text {
            get {
                return ResourceManager.GetString("NodeNameValidation.ForbiddenChar.Text", resourceCulture);
            }
        }
        
        internal static string NodeNameValidation_Max_Text {
            get {
                return ResourceManager.GetString("NodeNameValidation.Max.Text", resourceCulture);
            }
        }
        
        internal static string NodeNameValidation_Min_Text {
            get {
                return ResourceManager.GetString("NodeNameValidation.Min.Text", resourceCulture);
            }
        }
        
        internal static string NodeNameValidation_RequiredChar_Text {
            get {
                return ResourceManager.GetString("NodeNameValidation.RequiredChar.Text", resourceCulture);
            }
        }
        
        internal static string PortableData_ErrorSetValue_Text {
            get {
                return ResourceManager.GetString("PortableData.ErrorSetValue.Text", resourceCulture);
            }
        }
        
        internal static string ProfileData_ErrorDeleteValue_Text {
            get {
                return ResourceManager.GetString("ProfileData.ErrorDeleteValue.Text", resourceCulture);
            }
        }
        
        internal static string ProfileData_ErrorSetValue_Text {
            get {
                return ResourceManager.GetString("ProfileData.ErrorSetValue.Text", resourceCulture);
            }
        }
        
        internal static string SecurityLog_ShowDialog_Error {
            get {
                return ResourceManager.GetString("SecurityLog.ShowDialog.Error", resourceCulture);
            }
        }
        
        internal static string SqlError_CancelWarning_Text {
            get {
                return ResourceManager.GetString("SqlError.CancelWarning.Text", resourceCulture);
            }
        }
        
        internal static string TopicTreeView_CreateTreeNode_Text {
            get {
                return ResourceManager.GetString("TopicTreeView.CreateTreeNode.Text", resourceCulture);
            }
        }
        
        internal static string TopicTreeView_CreateTreeNodeItems_Text {
            get {
                return ResourceManager.GetString("TopicTreeView.CreateTreeNodeItems.Text", resourceCulture);
            }
        }
        
        internal static string TopicTreeView_DeleteDataItems_Text {
            get {
                return ResourceManager.GetString("TopicTreeView.DeleteDataItems.Text", resourceCulture);
            }
        }
        
        internal static string TopicTreeView_LoadTreeViewState_Text {
            get {
                return ResourceManager.GetString("TopicTreeView.LoadTreeViewState.Text", resourceCulture);
            }
        }
        
        internal static string TopicTreeView_NoRootItem_Text {
            get {
                return ResourceManager.GetString("TopicTreeView.NoRootItem.Text", resourceCulture);
            }
        }
        
        internal static string TopicTreeView_RefreshTreeView_Text {
            get {
                return ResourceManager.GetString("TopicTreeView.RefreshTreeView.Text", resourceCulture);
            }
        }
        
        internal static string TopicTreeView_SaveTreeViewState_Text {
            get {
                return ResourceManager.GetString("TopicTreeView.SaveTreeViewState.Text", resourceCulture);
            }
        }
        
        internal static string TopicTreeViewControl_ChangeCurrentSubType_Text {
            get {
                return ResourceManager.GetString("TopicTreeViewControl.ChangeCurrentSubType.Text", resourceCulture);
            }
        }
        
        internal static string TopicTreeViewControl_ErrorOnCreate_Text {
            get {
                return ResourceManager.GetString("TopicTreeViewControl.ErrorOnCreate.Text", resourceCulture);
            }
        }
        
        internal static string UserControlDBConn_labelDbMessage_Text {
            get {
                return ResourceManager.GetString("UserControlDBConn.labelDbMessage.Text", resourceCulture);
            }
        }
        
        internal static string UserControlDBConn_labelDbMessage2_Text {
            get {
                return ResourceManager.GetString("UserControlDBConn.labelDbMessage2.Text", resourceCulture);
            }
        }
        
        internal static string UserControlDBConn_MsgBoxMessageDbConnNotOk_Text {
            get {
                return ResourceManager.GetString("UserControlDBConn.MsgBoxMessageDbConnNotOk.Text", resourceCulture);
            }
        }
        
        internal static string UserControlDBConn_MsgBoxMessageDbConnOk_Text {
            get {
                return ResourceManager.GetString("UserControlDBConn.MsgBoxMessageDbConnOk.Text", resourceCulture);
            }
        }
        
        internal static string vCCException_MoreInformation_Text {
            get {
                return ResourceManager.GetString("vCCException.MoreInformation.Text", resourceCulture);
            }
        }
    }
}
