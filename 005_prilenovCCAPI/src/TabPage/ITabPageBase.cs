/*
 * Declares what a tab page gives its host: its data and UserControl, loading and showing, and
 * reactions when its tree node is left, saved or changed.
 */
using System.Windows.Forms;

namespace prileno.vCCAPI.TabPage
{
    public interface ITabPageBase
    {
        ITabPageData TabPageData
        {
            get;
            set;
        }

        System.Windows.Forms.UserControl TabPageUserControl
        {
            get;
        }

        void TreeNodeItemLeft();
        bool TreeNodeItemSave();
        SaveValidateResults TreeNodeItemChanged();

        void TabPageLoadData();

        /// <summary>
        /// keine aktion des users nötig
        /// </summary>
        void TabPageShow();
    }
}
