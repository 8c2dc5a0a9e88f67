using System;

namespace prileno.jalraLiaCommonLib.Params
{
    public enum TabColorStyle
    {
        /// <summary>
        /// Inherit is 0, so a zero default takes the parent's color.
        /// </summary>
        Inherit = 0, Custom = 1, Random = 2
    }
}
