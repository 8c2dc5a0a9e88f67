/*
 * Declares a contract for a type that exposes its own ContextMenuStrip.
 */
using System.Windows.Forms;

namespace prileno.jalraLiaControls.DockControls
{
     interface IDockContextMenu
     {
          ContextMenuStrip ContextMenuStrip { get; }
     }
}
