namespace prileno.vCCCommonLib.Helper.DifferenceHelper
{
    using System;

    /// <summary>
    /// One line of a text compared by the difference engine; two lines match when their text is
    /// the same.
    /// </summary>
    public class TextLine : IComparable
    {
        public string Line;

        public TextLine(string line)
        {
            Line = line;
        }

        /// <summary>
        /// 0 for the same text; any other result only means "different" to the engine.
        /// </summary>
        public int CompareTo(object obj)
        {
            return string.CompareOrdinal(Line, ((TextLine)obj).Line);
        }
    }
}
