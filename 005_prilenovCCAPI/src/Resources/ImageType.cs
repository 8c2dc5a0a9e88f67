/*
 * Declares a lookup that turns one StandardImageTypes key into an icon or an image, together with
 * the list of image keys. No key has an explicit value, so Copy is 0 and each later member is one
 * higher, up to UserViewer at 146.
 */
using System.Drawing;

namespace prileno.vCCAPI.Resources
{
    /// <summary>
    /// Interface to get standard images
    /// </summary>
    public interface IStandardImages
    {
        /// <summary>
        /// The same key serves all five getters: this one returns an Icon, and the four below
        /// return an Image. Apart from the return type, the only difference between them is the
        /// number in the method name: 16, 24, 32 or 48.
        /// </summary>
        System.Drawing.Icon GetStandardIcon(StandardImageTypes type);
        System.Drawing.Image GetStandardImage16(StandardImageTypes type);
        System.Drawing.Image GetStandardImage24(StandardImageTypes type);
        System.Drawing.Image GetStandardImage32(StandardImageTypes type);
        System.Drawing.Image GetStandardImage48(StandardImageTypes type);
 
    }

    /// <summary>
    /// Types of available standard images
    /// </summary>
    public enum StandardImageTypes
    {
        /// <summary>
        /// Position fixes the value: moving or inserting a member renumbers everything after it.
        /// </summary>
        Copy,
        New,
        Delete,
        DeleteHistory,
        DeleteSelection,
        Save,
        Error,
        Find,
        FindAgain,
        Refresh,
        RefreshDoc,
        Help,
        SelectAll,
        SelectNone,
        Export,
        Export2,
        Import,
        Assign,
        Remove,
        Edit,
        Rename,
        Lock,
        Unlock,
        Print,
        SetFilter,
        History,
        Add,
        ProductLogo,
        Exit,
        ServiceStart,
        ServiceRestart,
        ServiceReplace,
        ServiceStop,
        ServiceInstall,
        ServiceRemove,
        InstallationPause,
        InstallationStop,
        InstallationContinue,
        /// <summary>
        /// The sized traffic-light keys (38-42) are separate members from the unsized ones near the
        /// end, such as TrafficLightGreen at 139.
        /// </summary>
        TrafficLightGreen48,
        TrafficLightYellow48,
        TrafficLightOff48,
        TrafficLightRed48,
        TrafficLightRedYellow48,
        ArrowBlueUp,
        ArrowBlueDown,
        ArrowBlueRight,
        ArrowBlueLeft,
        Activate,
        Deactivate,
        BootDA,
        BootHD,
        CaptureImage,
        ExpertMode,
        SingleUser,
        FolderInformation,
        InheritValue,
        Paste,
        Cut,
        DeleteFilter,
        Partition,
        DiskDrive,
        Preferences,
        ResetValues,
        ForceValues,
        ReadSettings,
        CompareSettings,
        SoftwareBox,
        Check,
        Warning,
        Information,
        StopSign,
        Start,
        Stop,
        Restart,
        Pause,
        SignalFlagGreen,
        SignalFlagWhite,
        SignalFlagYellow,
        Queued,
        /// <summary>
        /// Likewise, BulletGreen24 (79) and BulletGreen (84) are different keys despite the shared
        /// name stem.
        /// </summary>
        BulletGreen24,
        BulletYellow24,
        BulletRed24,
        Accept,
        AppIcon,
        BulletGreen,
        BulletRed,
        BulletSquareBlue,
        BulletYellow,
        CDPause,
        CDRun,
        CDStop,
        Cancel,
        Clean,
        Clear,
        Clock,
        ClockRun,
        ClockStop,
        Close,
        Component_Error,
        Component_Succeed,
        DataElementWizard,
        DataItem,
        DataRecorder,
        DeleteAll,
        DeleteScroll,
        Delivery,
        DialogImportExport,
        Document,
        Document_Gear,
        Document_Small,
        DownloadFromServer,
        ECUConfiguration,
        Edit_2,
        GearAdd,
        GearDelete,
        GearRefresh,
        GearReplace,
        GearRun,
        GearStop,
        HelpIndex,
        Link,
        LinkAdd,
        LinkAdd_2,
        LinkDelete,
        LinkEdit,
        NewCD,
        NewRow,
        OK,
        ObjectModuleDefWizard,
        ObjectTransform,
        ObjectTransform_2,
        PadlockLarge,
        Power,
        Printer,
        ProcessDataElementWizard,
        Publish,
        RefreshView,
        Scroll,
        ShieldLarge,
        TrafficLightGreen,
        TrafficLightOff,
        TrafficLightRed,
        TrafficLightRedYellow,
        TrafficLightYellow,
        Treeview_User,
        UserEditor,
        /// <summary>
        /// UserViewer is last at 146, so a key appended after it gets 147 without shifting any
        /// existing value.
        /// </summary>
        UserViewer
    }
}
