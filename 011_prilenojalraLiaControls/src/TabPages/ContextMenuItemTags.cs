/*
 * Gives fixed integer values 0 to 6 to connection actions, which can serve as context menu item
 * tags.
 */
namespace prileno.jalraLiaControls.TabPages
{
     public enum ContextMenuItemTags : int
     {
          Connect = 0,
          ConnectRoot = 1,
          ConnectWithProtocolsRoot = 2,
          ConnectAsRoot = 3,
          Disconnect = 4,
          WakeOnLan = 5,
          Reconnect = 6,
     };
}
