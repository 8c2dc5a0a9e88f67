/*
 * Declares a callback type that takes no arguments and returns nothing.
 */
namespace prileno.jalraLiaCommonLib.Controls
{
   public delegate void HistoryControlSelChangedDelegate();
}
