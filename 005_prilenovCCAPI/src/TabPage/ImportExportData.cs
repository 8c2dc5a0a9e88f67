/*
 * Carries one import/export feature: its name, the UserControl that implements it, optional extra
 * controls, whether it runs on all tab pages, and an enabled flag.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace prileno.vCCAPI.TabPage
{
    public class ImportExportData
    {
        #region private members
        private string m_FeatureName;
        private UserControl m_FeatureUserControl;
        /// <summary>
        /// Stays null unless assigned; no constructor creates this list, so callers must check for
        /// null before iterating.
        /// </summary>
        private List<UserControl> m_FeatureExtendedUserControls;
        private bool m_ExecuteOnAllTabPages;
        /// <summary>
        /// Defaults to true, so a new instance is enabled until a caller sets it false.
        /// </summary>
        private bool m_Enabled = true;
        #endregion

        #region public constructors
        /// <summary>
        /// Same as the three-argument constructor with executeOnAllTabPages set to false.
        /// </summary>
        public ImportExportData (string featureName, UserControl featureUserControl)
        {
            m_FeatureName = featureName;
            m_FeatureUserControl = featureUserControl;
            m_ExecuteOnAllTabPages = false;
        }

        /// <summary>
        /// Neither constructor checks its arguments, so a null name or control is stored as given.
        /// </summary>
        public ImportExportData(string featureName, UserControl featureUserControl, bool executeOnAllTabPages)
        {
            m_FeatureName = featureName;
            m_FeatureUserControl = featureUserControl;
            m_ExecuteOnAllTabPages = executeOnAllTabPages;
        }
        #endregion

        #region public members
        public string FeatureName
        {
            get { return m_FeatureName; }
            set { m_FeatureName = value; }
        }

        public UserControl FeatureUserControl
        {
            get { return m_FeatureUserControl; }
            set { m_FeatureUserControl = value; }
        }

        public List<UserControl> FeatureExtendedUserControls
        {
            get { return m_FeatureExtendedUserControls; }
            set { m_FeatureExtendedUserControls = value; }
        }

        public bool ExecuteOnAllTabPages
        {
            get { return m_ExecuteOnAllTabPages; }
            set { m_ExecuteOnAllTabPages = value; }
        }

        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }
        #endregion
    }
}
