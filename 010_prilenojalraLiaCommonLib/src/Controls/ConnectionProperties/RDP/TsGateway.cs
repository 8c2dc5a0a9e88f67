/*
 * Lets the user edit the TS Gateway part of a ConnectionRDPAdvancedParams object. The constructor
 * builds and localizes the controls and fills the credentials combo tree: a "none" node, a
 * shared-credentials node with Id -1, then copies of the stored credential nodes. The Params
 * setter pushes a params object into the controls and refreshes which controls are enabled. The
 * getter copies the control state back into that same object and returns it. Every nested
 * control's LostFocus triggers that getter, so the held object is updated whenever focus leaves a
 * field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using prileno.vCCAPI;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.jalraLiaCommonLib.Params;
using SD = System.Drawing;

namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.RDP
{
    /// <summary>
    /// User-Control fuer die erweiterten Einstellungen
    /// </summary>
    public partial class TsGateway : UserControl
    {
        /// <summary>
        /// After the setter runs, this is the caller's own instance, so the getter and the focus
        /// handler write into the caller's object rather than a copy.
        /// </summary>
        private ConnectionRDPAdvancedParams m_params;
        /// <summary>
        /// Set to the children of the copied credentials root in FillCredLists; stays null when no
        /// root is found.
        /// </summary>
        private TreeNodeCollection credTreeNodes = null;
        private TreeNodeHelper m_TreeNodeHelper;

        public TsGateway(TreeNodeHelper treeNodeHelper)
        {
            m_TreeNodeHelper = treeNodeHelper;
            // InitializeComponent must run first, since LoadResources and FillCredLists write into
            // the controls it creates.
            this.InitializeComponent();
            this.LoadResources();
            // m_params must exist before FillCredLists, which reads its TSGCredentialsId to
            // preselect a node.
            m_params = new ConnectionRDPAdvancedParams();

            FillCredLists();

            // Hooked after the layout is built so every nested control, including the table
            // layout's children, is registered.
            RegisterFocusLostHandlers(this.Controls);
            comboTreeCredentials.SelectionChanging += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(comboTree_SelectionChanging);
        }

        private void comboTree_SelectionChanging(object sender, DevComponents.AdvTree.AdvTreeNodeCancelEventArgs e)
        {
            if (e.Node != null)
            {
                // Nodes tagged as jalraLiaCredential items cannot be chosen. The "none" entry, the
                // shared entry and all other nodes stay selectable.
                if (e.Node.Tag is ITreeNodeItem && ((ITreeNodeItem)e.Node.Tag).ObjectType == ObjectTypes.jalraLia_CredentialsPublic)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Walks the tree depth first, recursing into each child's own controls before hooking the
        /// child itself.
        /// </summary>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control child in controls)
            {
                this.RegisterFocusLostHandlers(child.Controls);
                child.LostFocus += new EventHandler(ValueChanged);
            }
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            // Read only for its side effect: the getter copies the current control values into
            // m_params.
            ConnectionRDPAdvancedParams p = this.Params;
        }


        private void LoadResources()
        {
            lblTsGateway.Text = Properties.Resources.ConnectionRDPAdvancedProperties_GroupBoxTSGateway_Text;
            m_rbAutoDetectTSG.Text = Properties.Resources.ConnectionRDPAdvancedProperties_RadioButtonAutoDetectTSG_Text;
            m_rbUseTheseTSG.Text = Properties.Resources.ConnectionRDPAdvancedProperties_RadioButtonUseTheseTSG_Text;
            m_rbDoNotUseTSG.Text = Properties.Resources.ConnectionRDPAdvancedProperties_RadioButtonDoNotUseTSG_Text;
            labelServerName.Text = Properties.Resources.ConnectionRDPAdvancedProperties_LabelServerName_Text;
            m_cbBypassTSG.Text = Properties.Resources.ConnectionRDPAdvancedProperties_CheckBoxBypassTSG_Text;
            labelCredsForTSGateway.Text = Properties.Resources.ConnectionRDPAdvancedProperties_TSGCredentials_Text;
            labelLogonMethod.Text = Properties.Resources.ConnectionRDPAdvancedProperties_LabelLogonMethod_Text;
            // The order Auto, NTLM, SmartCard fixes indexes 0, 1 and 2, which both switch
            // statements in Params rely on.
            m_cbLogonMethod.Items.Add(Properties.Resources.ConnectionRDPAdvancedProperties_LogonMethod_Auto);
            m_cbLogonMethod.Items.Add(Properties.Resources.ConnectionRDPAdvancedProperties_LogonMethod_Ntlm);
            m_cbLogonMethod.Items.Add(Properties.Resources.ConnectionRDPAdvancedProperties_LogonMethod_SmartCard);
        }

        public ConnectionRDPAdvancedParams Params
        {
            get
            {
                // If no radio button is checked, TSGUsageMethod keeps its earlier value.
                if (m_rbAutoDetectTSG.Checked)
                {
                    m_params.TSGUsageMethod = TSGUsageMethod.AutoDetect;
                }
                else if (m_rbUseTheseTSG.Checked)
                {
                    m_params.TSGUsageMethod = TSGUsageMethod.UseThese;
                }
                else if (m_rbDoNotUseTSG.Checked)
                {
                    m_params.TSGUsageMethod = TSGUsageMethod.DoNotUse;
                }

                m_params.TSGServerName = m_tbServerName.Text;
                m_params.TSGBypass = m_cbBypassTSG.Checked;

                // Expects a selected node whose Tag is an ITreeNodeItem; every node added in
                // FillCredLists carries one. The shared entry yields -1, and the "none" entry
                // yields the default Id of a new TreeNodeItem.
                m_params.TSGCredentialsId = ((ITreeNodeItem)comboTreeCredentials.SelectedNode.Tag).Id;

                // SelectedIndex -1, meaning no logon method is chosen, matches no case and leaves
                // TSGCredMode unchanged.
                switch (m_cbLogonMethod.SelectedIndex)
                {
                    case 0:
                        m_params.TSGCredMode = TSGCredMode.Auto;
                        break;
                    case 1:
                        m_params.TSGCredMode = TSGCredMode.UserPass;
                        break;
                    case 2:
                        m_params.TSGCredMode = TSGCredMode.SmartCard;
                        break;
                }
                return m_params;
            }
            set
            {
                m_params = value;

                if (value.TSGUsageMethod == TSGUsageMethod.AutoDetect)
                {
                    m_rbAutoDetectTSG.Checked = true;
                }
                else if (value.TSGUsageMethod == TSGUsageMethod.UseThese)
                {
                    m_rbUseTheseTSG.Checked = true;
                }
                else if (value.TSGUsageMethod == TSGUsageMethod.DoNotUse)
                {
                    m_rbDoNotUseTSG.Checked = true;
                }

                m_tbServerName.Text = value.TSGServerName;
                m_cbBypassTSG.Checked = value.TSGBypass;

                DotNetBarTreeNodeHelper.SelectItemInComboTree(value.TSGCredentialsId, comboTreeCredentials, true);

                // A mode outside these three leaves the combo box selection as it was.
                switch (value.TSGCredMode)
                {
                    case TSGCredMode.Auto:
                        m_cbLogonMethod.SelectedIndex = 0;
                        break;
                    case TSGCredMode.UserPass:
                        m_cbLogonMethod.SelectedIndex = 1;
                        break;
                    case TSGCredMode.SmartCard:
                        m_cbLogonMethod.SelectedIndex = 2;
                        break;
                }
                // Setting Checked in code raises no Click event, so the enabled states are
                // refreshed by hand here.
                rbCommon_Click(null, null);
            }
        }

        private void FillCredLists()
        {
            NodeObjectTypeCollection objectTypes = ModuleAccessor.GetNodeObjectTypeCollection(TopicTypes.RemoteDesktop);
            // The credentials root's image is reused for the two fixed entries added below.
            int credImageIndex = objectTypes.GetItem(ObjectTypes.jalraLia_Credentials_Root).ImageIndex;

            TreeNodeHelper credTreeLoader = new TreeNodeHelper(TopicTypes.RemoteDesktop);
            credTreeLoader.InitializeTreeForCopy(new List<ObjectTypes>() { ObjectTypes.jalraLia_Credentials_Root });

            // Clearing first fixes the top-level order: none, shared, then the stored credentials.
            comboTreeCredentials.Nodes.Clear();

            comboTreeCredentials.ImageList = objectTypes.Images;

            DevComponents.AdvTree.Node emptyNode = new DevComponents.AdvTree.Node(Properties.Resources.ComboBox_None_Text);
            emptyNode.ImageIndex = credImageIndex;
            emptyNode.Tag = new TreeNodeItem();
            comboTreeCredentials.Nodes.Add(emptyNode);

            DevComponents.AdvTree.Node shareCredsNode = new DevComponents.AdvTree.Node(Properties.Resources.Connection_TSGateway_ShareCreds_Text);
            shareCredsNode.ImageIndex = credImageIndex;
            TreeNodeItem tni = new TreeNodeItem();
            // -1 is the Id that marks the shared-credentials choice in TSGCredentialsId.
            tni.Id = -1;
            shareCredsNode.Tag = tni;
            comboTreeCredentials.Nodes.Add(shareCredsNode);


            // When no credentials root is found, only the two fixed entries are offered.
            TreeNode credNodeRoot = credTreeLoader.GetTreeNodeCopyFromInternalTree(0, ObjectTypes.jalraLia_Credentials_Root);
            if (credNodeRoot != null)
            {
                credTreeNodes = credNodeRoot.Nodes;
                DevComponents.AdvTree.NodeCollection dotNetCredNodes = DotNetBarTreeNodeHelper.ConvertFromTreeNodeCollection(credTreeNodes);
                // Each converted top-level node is added directly under the combo tree root.
                foreach (DevComponents.AdvTree.Node node in dotNetCredNodes)
                {
                    comboTreeCredentials.Nodes.Add(node);
                }
            }

            // During construction m_params is still new, so this selects the node matching its
            // initial TSGCredentialsId.
            DotNetBarTreeNodeHelper.SelectItemInComboTree(m_params.TSGCredentialsId, comboTreeCredentials);

        }

        /// <summary>
        /// For example, with "Automatically detect" checked, the server name, bypass and logon
        /// method controls are disabled and the credentials picker stays enabled. With "Do not use"
        /// checked, all of them are disabled.
        /// </summary>
        private void rbCommon_Click(object sender, EventArgs e)
        {
            labelServerName.Enabled = m_rbUseTheseTSG.Checked;
            m_tbServerName.Enabled = m_rbUseTheseTSG.Checked;
            m_cbBypassTSG.Enabled = m_rbUseTheseTSG.Checked;

            labelLogonMethod.Enabled = m_rbUseTheseTSG.Checked;
            m_cbLogonMethod.Enabled = m_rbUseTheseTSG.Checked;

            labelCredsForTSGateway.Enabled = !m_rbDoNotUseTSG.Checked;
            comboTreeCredentials.Enabled = !m_rbDoNotUseTSG.Checked;
        }
    }
}
