/*
 * Shows a quick-connect dialog and, only when it returns OK, starts a connection marked as a quick
 * connect through ConnectionManager. Parameters supplied by the dialog are used as they are;
 * otherwise they are built from its server name and protocol, placed in the tab view.
 */
using System.Drawing;
using System.Windows.Forms;

using prileno.jalraLiaCommonLib;
using prileno.jalraLiaCommonLib.Params;
using static prileno.jalraLiaCommonLib.StoreManager;

using static prileno.jalraLiaControls.TabPages.MenuHandler;

namespace prileno.jalraLiaControls.Dialogs
{
    public class QuickConnectStart
    {
        public void QuickConnect(Icon icon)
        {
            QuickConnectDialog quickDialog = new QuickConnectDialog();

            if (quickDialog.ShowDialog() == DialogResult.OK)
            {

                // A ready parameter set from the dialog takes precedence, and only the quick flag
                // is added to it.
                if (quickDialog.ConnParams != null)
                {
                    quickDialog.ConnParams.QuickConnect = true;
                    ConnectionManager.Connect(quickDialog.ConnParams);
                }
                else
                {
                    ConnectionParams connParams = new ConnectionParams();

                    connParams.GeneralParams.ServerName = quickDialog.ServerName;
                    // The server name also serves as the connection name, as no separate name is
                    // read from the dialog.
                    connParams.GeneralParams.ConnectionName = quickDialog.ServerName;

                    connParams.ConnProtocol = quickDialog.Protocol;
                    
                    connParams.GeneralParams.ConnectionPlace = ConnectionPlace.TabView;
                    connParams.QuickConnect = true;

                    // An id of zero or below means no stored credentials were picked, so the store
                    // is never opened.
                    if (quickDialog.SelectedCredId > 0)
                    {
                        // The store is opened just for this lookup and closed right after it.
                        StoreProvider.OpenConnection();
                        connParams.Credentials = StoreProvider.GetCredentials(quickDialog.SelectedCredId);
                        StoreProvider.CloseConnection();
                    }
                    else
                    {
                        connParams.Credentials = null;
                    }

                    ConnectionManager.Connect(connParams);
                }
            }
        }
    }
}
