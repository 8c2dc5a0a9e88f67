using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.AdvTree;
using prileno.vCCAPI;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.ExtApp
{
    /// <summary>
    /// Class for the external application connection parameters (Connection tab): the external
    /// application to start and the port handed to it.
    /// </summary>
    public partial class Connection : UserControl
    {
        /// <summary>
        /// The getter writes the current control values into this instance before returning it, and
        /// the setter replaces it.
        /// </summary>
        private ConnectionExtAppParams m_Params;
        private TreeNodeHelper m_TreeNodeHelper;

        /// <summary>
        /// Last port text that passed the range check, used to undo rejected input.
        /// </summary>
        private string m_previousPort;

        /// <summary>
        /// Constructor
        /// </summary>
        public Connection(TreeNodeHelper treeNodeHelper)
        {
            m_TreeNodeHelper = treeNodeHelper;

            InitializeComponent();
            LoadResources();
            m_Params = new ConnectionExtAppParams();
            FillAppList();
            RegisterFocusLostHandlers(Controls);

            comboTreeExtApp.SelectionChanging += new AdvTreeNodeCancelEventHandler(comboTreeExtApp_SelectionChanging);
        }

        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                RegisterFocusLostHandlers(control.Controls);
                control.LostFocus += ValueChanged;
            }
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            // Reading Params copies every control value into m_Params.
            var p = Params;
        }

        /// <summary>
        /// Loading resource
        /// </summary>
        private void LoadResources()
        {
            lblGeneral.Text = Properties.Resources.ConnectionProperties_LabelGeneral_Text;
            lblExtApp.Text = Properties.Resources.ConnectionExtAppProperties_LabelExtApp_Text;
            lblPort.Text = Properties.Resources.ConnectionExtAppProperties_LabelPort_Text;
        }

        /// <summary>
        /// Fills the drop down tree with "none" and the external applications of the module.
        /// </summary>
        private void FillAppList()
        {
            NodeObjectTypeCollection ntc = ModuleAccessor.GetNodeObjectTypeCollection(TopicTypes.RemoteDesktop);

            // The page's helper holds only the connections, so the applications are copied from a
            // helper of their own.
            TreeNodeHelper treeNodeHelper = new TreeNodeHelper(TopicTypes.RemoteDesktop);
            treeNodeHelper.InitializeTreeForCopy(new List<ObjectTypes>() { ObjectTypes.jalraLia_ExternalApplications_Root });

            comboTreeExtApp.Nodes.Clear();
            comboTreeExtApp.ImageList = ntc.Images;

            // The getter reads the Id of the selected node's item, so "none" carries an item too
            // (Id 0 means no application).
            Node noneNode = new Node(Properties.Resources.ComboBox_None_Text);
            noneNode.ImageIndex = ntc.GetItem(ObjectTypes.jalraLia_ExternalApplications_Root).ImageIndex;
            noneNode.Tag = new TreeNodeItem();
            comboTreeExtApp.Nodes.Add(noneNode);

            System.Windows.Forms.TreeNode rootNode = treeNodeHelper.GetTreeNodeCopyFromInternalTree(0, ObjectTypes.jalraLia_ExternalApplications_Root);
            if (rootNode != null)
            {
                foreach (Node node in DotNetBarTreeNodeHelper.ConvertFromTreeNodeCollection(rootNode.Nodes))
                {
                    comboTreeExtApp.Nodes.Add(node);
                }
            }

            DotNetBarTreeNodeHelper.SelectItemInComboTree(m_Params.ExternalAppId, comboTreeExtApp);
        }

        /// <summary>
        /// Application folders cannot be picked.
        /// </summary>
        private void comboTreeExtApp_SelectionChanging(object sender, AdvTreeNodeCancelEventArgs e)
        {
            if (e.Node != null && e.Node.Tag is ITreeNodeItem && ((ITreeNodeItem)e.Node.Tag).ObjectType == ObjectTypes.jalraLia_ExternalApplicationsFolder)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Property for the external application params
        /// </summary>
        public ConnectionExtAppParams Params
        {
            get
            {
                if (comboTreeExtApp.SelectedNode != null)
                {
                    m_Params.ExternalAppId = ((ITreeNodeItem)comboTreeExtApp.SelectedNode.Tag).Id;
                }
                try
                {
                    m_Params.Port = Convert.ToInt32(txtPort.Text);
                }
                catch (Exception)
                {
                    // An empty port box stands for port 0.
                    m_Params.Port = 0;
                }
                return m_Params;
            }
            set
            {
                m_Params = value;
                DotNetBarTreeNodeHelper.SelectItemInComboTree(value.ExternalAppId, comboTreeExtApp);
                txtPort.Text = value.Port.ToString();
                m_previousPort = txtPort.Text;
            }
        }

        /// <summary>
        /// Reverts any text that is not a port in 1..65535 to the last accepted text. An empty box
        /// is allowed.
        /// </summary>
        private void txtPort_TextChanged(object sender, EventArgs e)
        {
            if (txtPort.Text == null || txtPort.Text == string.Empty)
            {
                return;
            }
            int port = 0;
            try
            {
                port = Convert.ToInt32(txtPort.Text);
            }
            catch (Exception)
            {
                txtPort.Text = m_previousPort;
                return;
            }
            if (port > 65535 || port < 1)
            {
                txtPort.Text = m_previousPort;
                return;
            }
            m_previousPort = txtPort.Text;
        }

        private void txtPort_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                e.SuppressKeyPress = true;
            }
        }
    }
}
