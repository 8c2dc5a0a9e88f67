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
      Top
   }

#endregion
}
