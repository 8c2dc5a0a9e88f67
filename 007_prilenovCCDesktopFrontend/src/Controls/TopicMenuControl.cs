/*
 * Wraps a TopicMenuItemSelect delegate so a topic name can be forwarded to it later. The
 * constructor stores the delegate, and each call to TopicMenuItemSelected passes the name straight
 * through to it.
 */
#region Using directives

using System.Windows.Forms;

using prileno.vCCAPI.Resources;
using prileno.vCCAPI.Modules;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.Configuration;



#endregion // Using directives

namespace prileno.vCCDesktopFrontend.Controls
{
    #region Class TopicMenuItemCaller

    public class TopicMenuItemCaller
    {
        private TopicMenuItemSelect m_TopicMenuItemSelected;

        /// <summary>
        /// The stored delegate is invoked without a null check, so select must be non-null or each
        /// later call throws a NullReferenceException.
        /// </summary>
        public TopicMenuItemCaller(TopicMenuItemSelect select)
        {
            m_TopicMenuItemSelected = select;
        }

        /// <summary>
        /// Calls the stored delegate once with the name unchanged. Any handlers chained onto a
        /// multicast delegate all run in order.
        /// </summary>
        public void TopicMenuItemSelected(string name)
        {
            m_TopicMenuItemSelected(name);
        }
    }

    #endregion // Class TopicMenuItemCaller

    #region Define Callback "TopicMenuItemSelect"

    /// <summary>
    /// Die delegate-Funktion "TopicMenuItemSelect" übergibt den Namen des gewählten MenuItems Themas.
    /// </summary>
    /// <param name="name">Der Name des gewählten Themas.</param>
    public delegate void TopicMenuItemSelect(string name);

    #endregion // Define Callback "TopicMenuItemSelect"
}
