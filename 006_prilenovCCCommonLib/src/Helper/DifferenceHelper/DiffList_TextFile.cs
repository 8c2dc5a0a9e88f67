/*
 * Exposes a list of strings to the difference code through IDiffList, counting its lines and
 * wrapping the line at a given index in a new TextLine as the comparable item.
 */
namespace prileno.vCCCommonLib.Helper.DifferenceHelper
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Summary description for DiffList_TextFile.
    /// </summary>
    public class DiffList_TextFile : IDiffList
    {
        private const int MaxLineLength = 1024;

        private List<string> _lines;

        public DiffList_TextFile(List<string> ListOfStrings)
        {
            // Stores the caller's list reference, so later changes to that list show up in Count
            // and GetByIndex.
            _lines = ListOfStrings;
        }

        public int Count()
        {
            return _lines.Count;
        }

        public IComparable GetByIndex(int index)
        {
            return new TextLine(_lines[index]);
        }
    }
}
