using System;
using System.Collections;
using System.Collections.Generic;

namespace prileno.vCCCommonLib.Factory
{
    /// <summary>
    /// Stellt Eigenschaften eines Array, das TabPages enthält dar
    /// </summary>
    [Serializable]
    public class TabPagesInternalData
    {
        /// <summary>
        /// The three lists are set and read as a group; nothing here enforces matching lengths
        /// between pages, states and types.
        /// </summary>
        private ArrayList m_TabPages;
        private List<TabPageStatus> m_TabPagesStatus;
        private ArrayList m_TabPagesTypes;

        /// <summary>
        /// Die Liste mit persistenten TabPages
        /// </summary>
        public ArrayList TabPages
        {
            // Returns the stored list itself, so callers that change it change this object's data.
            get { return m_TabPages; }
            set { m_TabPages = value; }
        }

        /// <summary>
        /// Die Liste mit persistenten Status der TabPages
        /// </summary>
        public List<TabPageStatus> TabPagesStatus
        {
            get { return m_TabPagesStatus; }
            set { m_TabPagesStatus = value; }
        }

        /// <summary>
        /// Die Liste mit persistenten Typen von TabPages
        /// </summary>
        public ArrayList TabPagesTypes
        {
            get { return m_TabPagesTypes; }
            set { m_TabPagesTypes = value; }
        }
    }
}
