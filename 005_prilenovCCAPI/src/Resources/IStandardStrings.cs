/*
 * Declares a lookup that returns a display string for a StandardStringTypes key, together with the
 * list of keys. No key has an explicit value, so MessageBoxWarningTitle is 0, each following
 * member is one higher, and the last of the 122 members is 121.
 */
namespace prileno.vCCAPI.Resources
{
    /// <summary>
    /// Interface to get standard strings
    /// </summary>
    public interface IStandardStrings
    {
        /// <summary>
        /// The parameter is an enum, so a caller can still pass a cast integer outside the declared
        /// members. An example is (StandardStringTypes)500.
        /// </summary>
        string GetString(StandardStringTypes type);
    }

    /// <summary>
    /// Types of available standard strings
    /// </summary>
    public enum StandardStringTypes
    {
        /// <summary>
        /// Numbering starts here at 0. Inserting a member before the end shifts every later value
        /// by one, for example ButtonFind would move from 87 to 88.
        /// </summary>
        MessageBoxWarningTitle,
        MessageBoxInformationTitle,
        MessageBoxErrorTitle,
        MessageBoxDataChangedText,
        MessageBoxServerNotAvailableText,
        MessagePushAllValues,
        ButtonAssign,
        ButtonOK,
        ButtonCancel,
        ButtonYes,
        ButtonNo,
        ButtonClose,
        ButtonNext,
        ButtonFinish,
        ButtonBack,
        ButtonAdd,
        ButtonAddWithDots,
        ButtonRemove,
        ButtonSelectAll,
        ButtonSelectNone,
        ButtonRefresh,
        ButtonStop,
        ButtonRestart,
        ButtonStart,
        ButtonPause,
        ButtonContinue,
        ButtonEdit,
        ButtonEditWithDots,
        ButtonActivate,
        ButtonDeActivate,
        ButtonBrowseWithDots,
        ButtonSetPassword,
        ButtonExpertMode,
        ButtonInstall,
        ButtonSetWithDots,
        ButtonSelectWithDots,
        ButtonPrint,
        ButtonExport,
        ButtonRename,
        GroupBoxLoginCredentials,
        GroupBoxAvailableServer,
        GroupBoxAdministration,
        GroupBoxSettings,
        FlexGridParameterName,
        FlexGridParameterValue,
        FlexGridServerName,
        FlexGridUserName,
        FlexGridPassword,
        TooltipAdd,
        TooltipRemove,
        TooltipMoveUp,
        TooltipMoveDown,
        TooltipCut,
        TooltipCopy,
        TooltipPaste,
        TooltipSave,
        DropDownListNoObjectAssigned,
        DropDownListAssignNoObject,
        /// <summary>
        /// These suffixed keys are distinct from the unsuffixed pair above: NoObjectAssigned is 56
        /// and AssignNoObject 57, while their "2" versions are 58 and 59.
        /// </summary>
        DropDownListNoObjectAssigned2,
        DropDownListAssignNoObject2,
        DropDownListNoSiteAssigned,
        DropDownListAssignNoSite,
        PrintWithOutShortcut,
        ExportWithOutShortcut,
        ImportWithOutShortcut,
        NewWithOutShortcut,
        EditWithOutShortcut,
        AddWithDotsWithOutShortcut,
        RemoveWithOutShortcut,
        SelectAllWithOutShortcut,
        SelectNoneWithOutShortcut,
        AccessDenied,
        CloseWithOutShortcut,
        MenuFile,
        MenuClose,
        MenuNew,
        MenuEdit,
        MenuDelete,
        MenuExport,
        MenuImport,
        MenuPrint,
        MenuView,
        MenuExpertMode,
        MenuObject,
        MenuQuestionMark,
        MenuHelp,
        MenuFilter,
        /// <summary>
        /// Although it is a button key, ButtonFind sits among the menu keys and takes value 87 from
        /// that position.
        /// </summary>
        ButtonFind,
        MenuSave,
        Started,
        Stopped,
        UnKnown,
        NotInstalled,
        LogDirectory,
        GroupboxService,
        MenuProperties,
        MenuResetAllValues,
        MenuForceAllValues,
        MenuCompareSettings,
        MenuReadSettings,
        QuestionInheritAllValues,
        ToolTipForceAllValues,
        MessageJobInitiated,
        LoadingDatas,
        Reset,
        Commands,
        ProductName,
        DropDownListNoObjectSelected, 
        ButtonMoveUp,
        ButtonMoveDown,
        BetaBuildTitle,
        ButtonSelectUser,
        /// <summary>
        /// ButtonSetPassword2 (112) is a separate key from ButtonSetPassword (31).
        /// </summary>
        ButtonSetPassword2,
        Delete,
        Edit_AsterixOnNextKey,
        MenuHelpHelp,
        OK_AsterixOnNextKey,
        PrilenoComputerLogTitle,
        Question,
        Select,
        Success,
        /// <summary>
        /// As the final member this key has value 121, so appending after it leaves every existing
        /// value unchanged.
        /// </summary>
        VCCSTANDARD_TITLE_ABOUT
    }
}
