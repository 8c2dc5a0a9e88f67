/*
 * Declares the connect modes, with Default as the zero value.
 */
namespace prileno.jalraLiaCommonLib
{
#region ConnectMode

   public enum ConnectMode
   {
      Default,
      Console,
      FullScreen,
      SeparateWindow,
      TabView,
   }
#endregion
}
