using System.Collections.Generic;
using System.Windows.Forms;

using prileno.vCCAPI.TabPage;

namespace prileno.vCCDesktopFrontend.Controls
{
    /// <summary>
    /// An import/export feature of a tab page together with its place in the wizard: its own
    /// page, the pages of its extended controls and the tab page that published it.
    /// </summary>
    public class ImportExportDataExtended : ImportExportData
    {
        private int m_Page;
        private List<int> m_ExtendedPages;
        private ITabPageType m_PublishedByTabPage;

        public ImportExportDataExtended(string featureName, UserControl featureUserControl, bool executeOnAllTabPages)
            : base(featureName, featureUserControl, executeOnAllTabPages)
        {
        }

        /// <summary>
        /// The wizard page of FeatureUserControl.
        /// </summary>
        public int Page
        {
            get { return m_Page; }
            set { m_Page = value; }
        }

        /// <summary>
        /// The wizard pages of FeatureExtendedUserControls; null when there are none.
        /// </summary>
        public List<int> ExtendedPages
        {
            get { return m_ExtendedPages; }
            set { m_ExtendedPages = value; }
        }

        public ITabPageType PublishedByTabPage
        {
            get { return m_PublishedByTabPage; }
            set { m_PublishedByTabPage = value; }
        }
    }
}
