namespace prileno.vCCDesktopFrontend.Controls {
 public class ToolbarCaller { public ToolbarCaller(System.Action<ToolbarItems,bool,object> a){} }
 public class DetailFormObject {}
 public class CreateItemsParameter {}
 namespace USB { public class UsbOptions {} }
}
