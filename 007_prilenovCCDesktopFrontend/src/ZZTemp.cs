namespace prileno.vCCDesktopFrontend.Controls { public class TimeFrames : System.Windows.Forms.Form {} }
namespace prileno.vCCDesktopFrontend.Dialogs {
 public class DialogLocalAccountInfo : System.Windows.Forms.Form { public DialogLocalAccountInfo(bool b){} }
 public class DialogUsersAndGroups : System.Windows.Forms.Form { }
 public class DialogSecurityDataItem : System.Windows.Forms.Form { }
}
