/*
 * Implements ITabPageBase with members that do no work: it only keeps the tab page data it is
 * given, reports a successful save and no changes, and supplies no user control.
 */
namespace prileno.vCCDesktopFrontend.Controls
{
    using System.Windows.Forms;
    using prileno.vCCAPI.TabPage;

    public class GroupedTabPageObject : ITabPageBase
    {
        private ITabPageData m_TabPageData;

        public GroupedTabPageObject()
        {
        }

        public ITabPageData TabPageData
        {
            get
            {
                return this.m_TabPageData;
            }
            set
            {
                this.m_TabPageData = value;
            }
        }

        public UserControl TabPageUserControl
        {
            get
            {
                // Returns null, so no control is available to display for this page.
                return null;
            }
        }

        public void TreeNodeItemLeft()
        {
        }

        public bool TreeNodeItemSave()
        {
            return true;
        }

        /// <summary>
        /// Returns NoChanges whatever happened, so nothing is reported as pending validation or
        /// save.
        /// </summary>
        public SaveValidateResults TreeNodeItemChanged()
        {
            return SaveValidateResults.NoChanges;
        }

        public void TabPageLoadData()
        {
        }

        public void TabPageShow()
        {
        }
    }
}
