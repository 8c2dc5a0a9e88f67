namespace prileno.jalraLiaCommonLib
{
#region ToolbarPosition

   /// <summary>
   /// None is zero, so an uninitialised value means no toolbar.
   /// </summary>
   public enum ToolbarPosition
   {
      None,
      Bottom,
      Top,
      /// <summary>
      /// Other names of None used by the document windows.
      /// </summary>
      Hidden = None,
      Off = None
   }

#endregion
}
