/*
 * Bundles the items to delete with a Hashtable of options, so both travel as one argument. Both
 * start null until they are set.
 */
using System.Collections; 
using System.Collections.Generic; 
using prileno.vCCAPI;

namespace prileno.vCCDesktopFrontend.Controls
{
    internal class DeleteItemsParameter
    {
        private Hashtable m_DeleteOptions;
        private List<ITreeNodeItem> m_DeleteList;

        public List<ITreeNodeItem> DeleteList
        {
            get { return m_DeleteList; }
            set { m_DeleteList = value; }
        }

        public Hashtable DeleteOptions
        {
            get { return m_DeleteOptions; }
            set { m_DeleteOptions = value; }
        }
    }
}
