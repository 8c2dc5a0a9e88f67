/*
 * Declares a contract for a type that supplies an Icon for floating windows.
 */
using System.Drawing;

namespace prileno.jalraLiaControls.DockControls
{
     interface IFloatExtension
     {
          Icon FloatWindowIcon { get; }
     }
}
