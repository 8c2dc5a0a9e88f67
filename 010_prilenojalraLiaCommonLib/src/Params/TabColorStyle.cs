using System;

namespace prileno.jalraLiaCommonLib.Params
{
    public enum TabColorStyle
    {
        /// <summary>
        /// Inherit is 0, so a zero default takes the parent's color.
        /// </summary>
        Inherit = 0, Custom = 1, Random = 2,
        /// <summary>
        /// Other names used by callers: Default and AssignedTabcolor take the inherited color,
        /// Automatic a random one.
        /// </summary>
        Default = Inherit, AssignedTabcolor = Inherit, Automatic = Random
    }
}
