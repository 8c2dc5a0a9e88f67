/*
 * Declares the shared contracts between a host program and its tab pages, wizard pages and user
 * identity, with no executable logic of its own. Enums fix the numeric codes for page types, page
 * security, extended page kinds and save outcomes. ITabPageType describes a page, and ITabPageData
 * links a page to its detail form object, tree node item and helper. Many one-method interfaces
 * each add a single optional capability, such as copy, move, delete, import, export, print, help
 * or focus. The Wizard namespace does the same for wizard steps and the dialog that hosts them.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

namespace prileno.vCCAPI
{
    namespace TabPage
    {

        /// <summary>
        /// Every member has an explicit number, so adding or reordering members leaves existing
        /// values unchanged, while editing a number changes what a cast int maps to. Numbers fall
        /// mostly into blocks by name prefix, such as 11xx for vICM, 21xx for vBM, 25xx for vIP and
        /// 31xx for vAC. Many template pages sit exactly 2000 above their live page:
        /// vBM_FarmAnalyse 2101 pairs with vBMTemplates_FarmAnalyse 4101, and vIP_FarmDatabase 2501
        /// pairs with vBMTemplates_FarmDatabase 4501.
        /// </summary>
        public enum TabPageTypes
        {
            /// <summary>
            /// Because None is 0, it is the value of an unassigned TabPageTypes field and of
            /// default(TabPageTypes).
            /// </summary>
            None = 0,
            vICM_ServiceProperties = 1101,
            vICM_MasterShareProperties = 1102,
            vICM_MasterShareFolderProperties = 1103,
            vICM_InstallationSetProperties = 1104,
            vICM_InstallationScriptSetProperties = 1105,
            vICM_FarmICM = 1106,
            vICM_ServerICM = 1107,
            vICM_Site = 1108,
            vICM_ServerTemplateICM = 1109,
            vICM_ReplicationService = 1181,
            vICM_ReplicationOverview = 1182,
            vADS_ImageProperties = 1201,
            vADS_ADSProperties = 1202,
            vADS_ImageSysPrepSet = 1209,
            vWDS_WDSProperties = 1501,
            vWDS_ImageProperties = 1503,
            vWDS_ImageSysPrepSet = 1509,
            vWDS_FarmWDS = 1565,
            vWDS_ServerWDS = 1566,
            vBM_FarmAnalyse = 2101,
            vBM_ServerAnalyse = 2102,
            vBM_FarmRemoting = 2103,
            vBM_ServerRemoting = 2104,
            vBM_CustomSettings = 2105,
            vBM_ZoneCustomSettings = 2107,
            vBM_ZoneAnalyse = 2108,
            vBM_ZoneRemoting = 2109,
            vBM_FarmCustomOSDeployment = 2111,
            vBM_ServerCustomOSDeployment = 2112,
            vBM_FarmCustomPackageDeployment = 2113,
            vBM_ServerCustomPackageDeployment = 2114,
            vBM_Overview = 2115,
            vIR_FarmReporting = 2201,
            vIR_ServerReporting = 2202,
            vIR_ZoneReporting = 2203,
            vMF_MetaFrame = 2301,
            vMF_XenAppPolicies = 2302,
            /// <summary>
            /// The vMF numbers skip 2303 and 2304. The template twins
            /// vBMTemplates_vMFXenDesktopController 4305 and vBMTemplates_vMFXenDesktopAgent 4306
            /// keep the same 2000 offset.
            /// </summary>
            vMF_XenDesktopController = 2305,
            vMF_XenDesktopAgent = 2306,
            /// <summary>
            /// Each hypervisor group uses a pair of numbers, x1 and x5: 2401/2405, 2411/2415 and
            /// 2421/2425. The x5 infrastructure page has a template page 2000 higher, for example
            /// vVM_ESXInfrastructurePage 2405 and vVM_ESXServerClientTemplatePage 4405.
            /// </summary>
            vVM_ESXVEStructureObjectPage = 2401,
            vVM_ESXInfrastructurePage = 2405,
            vCXS_HostPage = 2411,
            vCXS_InfrastructurePage = 2415,
            vMSH_HostPage = 2421,
            vMSH_InfrastructurePage = 2425,
            vIP_FarmDatabase = 2501,
            vIP_FarmWebserver = 2502,
            vIP_FarmWTS = 2503,
            vIP_DefaultFarm = 2504,
            vIP_SoftgridFarm = 2505,
            vIP_WebInterface = 2506,
            vIP_vAP = 2507,
            /// <summary>
            /// vCM_DefaultClient takes 2508 inside the run of vIP numbers. Its template,
            /// vCMTemplates_DefaultClient, is 4508.
            /// </summary>
            vCM_DefaultClient = 2508,
            vIP_WebAccess = 2509,
            vIP_CitrixProvisioningServices = 2510,
            /// <summary>
            /// The VCPS members start with an upper-case V, unlike the other prefixes, and 2523 is
            /// skipped. A name lookup such as Enum.Parse without ignoreCase must match that exact
            /// casing.
            /// </summary>
            VCPS_Farm = 2521,
            VCPS_Server = 2522,
            VCPS_SiteConn = 2524,
            VCPS_ServerTemplate = 2525,
            VCPS_PersonalSettings = 2526,
            VCPS_SettingsSet = 2527,
            VCPS_Image = 2528,
            vINV_Server = 2801,
            vINV_Farm = 2802,
            vAC_PortalOptionsGeneral = 3101,
            vAC_StylesheetsGeneral = 3102,
            vAC_LayoutsGeneral = 3103,
            vAC_WebpartsGeneral = 3104,
            vAC_ResourcesGeneral = 3105,
            vAC_LanguagesGeneral = 3106,
            vAC_CategoriesGeneral = 3107,
            vAC_IcaTemplatesGeneral = 3108,
            vAC_WebApplicationsGeneral = 3109,
            vAC_FarmGeneral = 3110,
            vAP_FarmApplications = 3111,
            vAC_FarmImport = 3112,
            vAC_NewsGeneral = 3113,
            vAC_UserProfiles = 3114,
            vAC_UserGeneral = 3115,
            vAC_LogsError = 3116,
            vAC_LogsChange = 3117,
            vAC_LogsApplicationCalls = 3118,
            vAC_SitesGeneral = 3119,
            vAC_SitesApplications = 3120,
            vAC_SitesStylesheets = 3121,
            vAC_SitesResources = 3122,
            vAC_SitesPortalOptions = 3123,
            vAC_DashboardsGeneral = 3124,
            vAC_DashboardConfigurator = 3125,
            vAC_WebInterfaceGeneral = 3126,
            vAC_SecurityGeneral = 3127,
            vAC_WebserverProperties = 3128,
            vAC_IcaTemplateExtensions = 3129,
            vAC_MandantDashboards = 3130,
            vAC_Statistic = 3131,
            vAC_SitesWebApps = 3132,
            vAC_FarmHandlerIM = 3133,
            vAC_ServerHandlerIM = 3134,
            vAC_PortalPrilenoConfig = 3135,
            vAC_PortalWebConfig = 3136,
            vAC_ApplicationsGeneral = 3137,
            vAC_MandantOverview = 3138,
            vAC_PortalState = 3139,
            vAP_ConfigValuesDB = 3140,
            vAC_FarmCitrix = 3141,
            vAC_FarmWTS = 3142,
            vAC_FarmSoftGrid = 3143,
            vAC_LayoutDesigner = 3144,
            vAC_RemoteContent = 3145,
            vAC_GatewayCitrix = 3146,
            vAC_GatewayMicrosoft = 3147,
            vAC_PortalAccess = 3148,
            vAC_ApplicationCenter = 3149,
            vAC_OverviewStart = 3150,
            vAC_SecuritySettingGroup = 3151,
            vAC_OverviewUserInterface = 3152,
            vAC_OverviewAccessRules = 3153,
            vAC_OverviewOperating = 3154,
            vAC_OverviewApplicationFarm = 3155,
            vAC_OverviewGateways = 3156,
            vAC_Webtopsets = 3157,
            vAC_WebpartsGrid = 3158,
            vAC_WebtopsetConfigurator = 3159,
            /// <summary>
            /// At 3234, this value lies outside the 3101–3159 run of the other vAC members.
            /// </summary>
            vAC_Dialog_MandantNewResourceEntry = 3234,
            /// <summary>
            /// vBMTemplates_QLSServer 5503 sits 2000 above vSRV_QLSServer 3503, following the same
            /// offset as the other template pages.
            /// </summary>
            vSRV_FarmControl = 3500,
            vSRV_BackendService = 3501,
            vSRV_QDSServer = 3502,
            vSRV_QLSServer = 3503,
            vBMTemplates_FarmAnalyse = 4101,
            vBMTemplates_CustomSettings = 4105,
            vBMTemplates_ServerCustomSettings = 4106,
            vBMTemplates_vMFFarm = 4301,
            vBMTemplates_MFServer = 4303,
            vBMTemplates_vMFXenDesktopController = 4305,
            vBMTemplates_vMFXenDesktopAgent = 4306,
            vBMTemplates_CitrixComputerPolicy = 4310,
            vBMTemplates_CitrixUserPolicy = 4311,
            vBMTemplates_MFLoadEvaluator = 4330,
            vVM_ESXServerClientTemplatePage = 4405,
            vCXS_XenServerServerClientTemplatePage = 4415,
            vMSH_HyperVServerClientTemplatePage = 4425,
            vBMTemplates_FarmDatabase = 4501,
            vBMTemplates_FarmIISvAP = 4502,
            vBMTemplates_FarmWTS = 4503,
            vBMTemplates_DefaultFarm = 4504,
            vBMTemplates_FarmSoftGrid = 4505,
            vBMTemplates_WebInterface = 4506,
            vBMTemplates_vAP = 4507,
            vCMTemplates_DefaultClient = 4508,
            vBMTemplates_WebAccess = 4509,
            vBMTemplates_CitrixProvisioningServices = 4510,
            vBMTemplates_PowerSavingFarm = 5500,
            vBMTemplates_ManagementServer = 5502,
            vBMTemplates_QLSServer = 5503,
            vSL_Environment_Servers = 7001,
            vSL_Options = 7002,
            vSL_Domains = 7003,
            vSL_Applications = 7004,
            vSL_Excludes = 7005,
            vSL_SSOTemplates = 7006,
            vSL_Redirections = 7007,
            vSL_Policies = 7008,
            vSL_GlobalStyles = 7009,
            vSL_DynamicRedirections = 7010,
            vSL_AdvancedSettings = 7011,
            vSL_Overview = 7012,
            /// <summary>
            /// The Dialog_ members form the 90xx block, but 9008 to 9010 are unused. A value
            /// therefore can't be derived by counting members from 9001.
            /// </summary>
            Dialog_CustomSettingsTemplates = 9001,
            Dialog_CustomSettingsAdministration = 9002,
            Dialog_ErrorLog = 9003,
            Dialog_ChangeLog = 9004,
            Dialog_MetaframeFarmTemplates = 9005,
            Dialog_CustomSettingsSelection = 9006,
            Dialog_AnalyseFarmTemplates = 9007,
            Dialog_SecurityLog = 9011,
            Dialog_CustomSettingListItems = 9012,
            Dialog_IPAddressSelect = 9013,
            Dialog_JobsAdministration = 9014,
            Dialog_CustomModules = 9015,
            Dialog_JobsAdministrationGridDetails = 9016,
            Dialog_CompareParameterValues = 9017,
            Dialog_VEProtocolTasks = 9018,
            Dialog_VEProtocolEvents = 9019,
            Dialog_VEProtocolAlarms = 9020,
            //Definitions and deployment pages of farms, servers and clients
            Identifier = 9501,
            MasterClientDefinition = 9502,
            MasterServerSystemDefinition = 9503,
            ConnectionDefinition = 9504,
            DisplayName = 9505,
            MasterData = 9506,
            ServerApplication = 9507,
            ServerConnectionMode = 9508,
            FarmConsoleConfigurationFiles = 9509,
            FarmConsoleRegionalSettings = 9510,
            FarmConsolePortalsSite = 9511,
            ServerDeployConfigurationFiles = 9512,
            ServerDeployRegionalSettings = 9513,
            ServerDeployPortalSite = 9514,
            vCCModuleExample = 9515,
        }

        /// <summary>
        /// FULL is 0, so a TabPageSecurityTypes value that was never assigned reads as FULL.
        /// </summary>
        public enum TabPageSecurityTypes
        {
            FULL = 0,
            READONLY = 1,
            /// <summary>
            /// The tab pages of the object type are not shown.
            /// </summary>
            Hide = 2,
            /// <summary>
            /// The rights are defined on the item itself, not taken over from its object type.
            /// </summary>
            RightsDefinedLocal = 3
        }

        /// <summary>
        /// OSDeployment 1 and PackageDeployment 2 have no TabPageTypes member with the same number.
        /// For example, (TabPageTypes)TabPageExtendedTypes.OSDeployment is 1, and its ToString()
        /// gives "1". Only None and the three members copied from TabPageTypes cast back to a named
        /// page type.
        /// </summary>
        public enum TabPageExtendedTypes
        {
            None = 0,
            OSDeployment = 1,
            PackageDeployment = 2,
            /// <summary>
            /// Extended pages that stand for a tab page type carry its number, so the two cast into
            /// each other.
            /// </summary>
            Identifier = TabPageTypes.Identifier,
            MasterClientDefinition = TabPageTypes.MasterClientDefinition,
            MasterServerSystemDefinition = TabPageTypes.MasterServerSystemDefinition
        }

        /// <summary>
        /// The members take implicit values 0, 1 and 2 in declaration order. That makes
        /// default(SaveValidateResults) equal NoChanges, and inserting a member before
        /// ValidateError would shift its number.
        /// </summary>
        public enum SaveValidateResults
        {
            NoChanges,
            Changed,
            ValidateError
        }

        /// <summary>
        /// DetailFormObject, TreeNodeItem, TreeNodeHelper and TabPageType are get-only.
        /// ChangedValidationMessage is the one member that holders of this interface can also
        /// write.
        /// </summary>
        public interface ITabPageData
        {
            prileno.vCCAPI.IDetailFormObject DetailFormObject { get; }
            prileno.vCCAPI.ITreeNodeItem TreeNodeItem { get; }
            prileno.vCCAPI.ITreeNodeHelper TreeNodeHelper { get; }
            prileno.vCCAPI.TabPage.ITabPageType TabPageType { get; }
            string ChangedValidationMessage { get; set; }
        }

        /// <summary>
        /// AllowCopy is handed the candidate new parent, while TreeNodeItemCopy is handed the old
        /// item. Both answer with a bool.
        /// </summary>
        public interface ITabPageCopy
        {
            bool AllowCopy(prileno.vCCAPI.ITreeNodeItem newParentTreeNodeItem);
            bool TreeNodeItemCopy(prileno.vCCAPI.ITreeNodeItem oldTreeNodeItem);
        }

        /// <summary>
        /// newExtension is typed object, like the parameter of ITabPageDataItem.TreeNodeItemCreate,
        /// so an implementer has to cast it to the type it expects.
        /// </summary>
        public interface ITabPageCreateStructure
        {
            void TreeNodeItemCreateStructureComplete(object newExtension);
        }

        /// <summary>
        /// Because this interface derives from ITabPageBase, an implementer must also provide
        /// everything that interface declares. TreeNodeItemRename receives both the old and the new
        /// name.
        /// </summary>
        public interface ITabPageDataItem : prileno.vCCAPI.TabPage.ITabPageBase
        {
            bool TreeNodeItemCreate(object newExtension);
            bool TreeNodeItemDelete();
            bool TreeNodeItemRename(string oldName, string newName);
        }

        public interface ITabPageDeleteComplete
        {
            void TreeNodeItemDeleteCompleted();
        }

        public interface ITabPageDoubleClick
        {
            void DoubleClick();
        }

        public interface ITabPageDynamicVisible
        {
            bool TabPageVisible();
        }

        public interface ITabPageExpertModeChanged
        {
            void ExpertModeChanged();
        }

        /// <summary>
        /// ExportFeatures returns ImportExportData entries, but ExportStart identifies the chosen
        /// feature only by its string name, together with a UserControl. If two features share a
        /// name, ExportStart can't tell them apart; ITabPageImport has the same shape.
        /// </summary>
        public interface ITabPageExport
        {
            List<prileno.vCCAPI.TabPage.ImportExportData> ExportFeatures();
            void ExportStart(string featureName, System.Windows.Forms.UserControl featureControl);
        }

        public interface ITabPageExportExtensions
        {
            bool ExportButtonEnabled();
        }

        /// <summary>
        /// TreeNodeItemInitDeleteOptions yields one key and one value through out parameters, both
        /// typed object, which matches the entry shape of the Hashtable exposed by
        /// TreeNodeItemDeleteOptions. That property has both a getter and a setter.
        /// </summary>
        public interface ITabPageExtendedDelete
        {
            void TreeNodeItemInitDeleteOptions(out object key, out object val);
            System.Collections.Hashtable TreeNodeItemDeleteOptions { get; set; }
        }

        public interface ITabPageExtentContextMenu
        {
            List<ToolStripMenuItem> ContextMenuItems { get; }
        }

        public interface ITabPageHelpCall
        {
            void HelpCall();
        }

        /// <summary>
        /// HelpTopicId supplies only a number, whereas ITabPageHelpCall lets the page run its own
        /// help action.
        /// </summary>
        public interface ITabPageHelpTopic
        {
            int HelpTopicId { get; }
        }

        public interface ITabPageImport
        {
            List<prileno.vCCAPI.TabPage.ImportExportData> ImportFeatures();
            void ImportStart(string featureName, System.Windows.Forms.UserControl featureControl);
        }

        public interface ITabPageImportExtensions
        {
            bool ImportButtonEnabled();
        }

        public interface ITabPageInitialized
        {
            void TreeNodeItemInitialized();
        }

        public interface ITabPageLeft
        {
            void TabPageLeft();
        }

        public interface ITabPageMove
        {
            bool AllowMove(prileno.vCCAPI.ITreeNodeItem newParentTreeNodeItem);
            void ItemMoved(prileno.vCCAPI.ITreeNodeItem oldParentTreeNodeItem);
        }

        public interface ITabPageNotifyAttributeChange
        {
            void TreeNodeItemAttributeChanged();
        }

        public interface ITabPagePrintable
        {
            List<prileno.vCCAPI.TabPage.TabPagePrintLine> PrintLines();
        }

        public interface ITabPageSelected
        {
            void TabPageSelected();
        }

        public interface ITabPageSetFocus
        {
            void TabPageSetFocus();
        }

        /// <summary>
        /// Id, ObjectType, Title, Description, ExtendedType and ExtraTag are get-only. TemplateId,
        /// VersionId and RoleId also have setters, so any code holding an ITabPageType can reassign
        /// those three.
        /// </summary>
        public interface ITabPageType
        {
            TabPageTypes Id { get; }
            prileno.vCCAPI.ObjectTypes ObjectType { get; }
            string Title { get; }
            string Description { get; }
            TabPageExtendedTypes ExtendedType { get; }
            string ExtraTag { get; }
            int TemplateId { get; set; }
            int VersionId { get; set; }
            int RoleId { get; set; }
        }

        /// <summary>
        /// RegisterAttributes returns the attribute names. GetAttribute takes one of those names
        /// and returns object, so callers must cast the result to the type they expect.
        /// </summary>
        public interface ITabPageDataHandler
        {
            List<string> RegisterAttributes();
            object GetAttribute(string attributeName);
        }
    }

    namespace User
    {
        /// <summary>
        /// Because this interface extends IIdentity, an implementer must also supply Name,
        /// AuthenticationType and IsAuthenticated, in addition to the four strings declared here.
        /// </summary>
        public interface IvCCIdentity : System.Security.Principal.IIdentity
        {
            string Domain { get; }
            string DomainNT4 { get; }
            string FullName { get; }
            string FullNameNT4 { get; }
        }
    }

    namespace Wizard
    {
        /// <summary>
        /// SetPageVisibleState addresses a wizard page by int index rather than by control.
        /// AskWhenCancelPressed is write-only, so a page can set it but can't read it back through
        /// this interface.
        /// </summary>
        public interface IDialogWizardTemplate
        {
            void SetPageVisibleState(int page, bool visible);
            void SetButtons();
            bool AskWhenCancelPressed { set; }
        }

        public interface IWizardClosing
        {
            bool WizardClosing();
        }

        /// <summary>
        /// HeaderTitle, HeaderDescription and WelcomePage are get-only. ValidateDetails reports the
        /// page's check as a bool.
        /// </summary>
        public interface IWizardUserControl
        {
            string HeaderTitle { get; }
            string HeaderDescription { get; }
            bool WelcomePage { get; }
            bool ValidateDetails();
        }

        /// <summary>
        /// The get/set property gives a wizard control a reference to its hosting
        /// IDialogWizardTemplate. Through that reference it can call SetButtons or
        /// SetPageVisibleState.
        /// </summary>
        public interface IWizardUserControlAccessParent
        {
            IDialogWizardTemplate WizardTemplate { get; set; }
        }

        /// <summary>
        /// UserControlActivated and UserControlActivateFinished live in separate interfaces, so a
        /// control can implement either, both or neither.
        /// </summary>
        public interface IWizardUserControlActivateFinished
        {
            void UserControlActivateFinished();
        }

        public interface IWizardUserControlActivated
        {
            void UserControlActivated();
        }

        /// <summary>
        /// Execute receives a single bool named visible and returns nothing.
        /// </summary>
        public interface IWizardUserControlExecute
        {
            void Execute(bool visible);
        }
    }

}
