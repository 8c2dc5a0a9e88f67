/*
 * A user control that lets the user choose how a connection gets its credentials: inherited from
 * the parent folder, a default credential, or a personal one. The default and personal credentials
 * are each picked from a drop-down tree. Both trees are filled from copies of the credentials tree
 * held by the TreeNodeHelper, and the default tree has its private-credential nodes stripped. The
 * two selected ids live in m_SelectedIdDefault and m_SelectedIdPersonal. The tree handlers, the
 * New/Edit buttons and FillCredLists all share these ids, and refilling the lists re-selects them.
 * The Params property loads these choices into the radio buttons and trees, and writes them back
 * into the same ConnectionSecurityParams object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace prileno.jalraLiaCommonLib.Controls
{
  using prileno.vCCAPI;
  using prileno.vCCCommonLib.Configuration;
  using prileno.vCCCommonLib.Factory;
  using prileno.vCCCommonLib.Helper;
  using prileno.vCCCommonLib.ModuleAccess;
  using prileno.vCCCommonLib.User;
  using prileno.jalraLiaCommonLib.Params;
  using prileno.jalraLiaCommonLib.Properties;

	/// <summary>
	/// Summary description for ConnectionSecurityPropertiesControl.
	/// </summary>
	public partial class ConnectionSecurityPropertiesControl : System.Windows.Forms.UserControl
	{
		private event ConnectionProperties.Credentials.ConnectionControlNew_CredentialDelegate m_New_Credential;
		private event ConnectionProperties.Credentials.ConnectionControlEdit_CredentialDelegate m_Edit_Credential;
    private ConnectionSecurityParams m_Params;
    private TreeNodeHelper m_TreeNodeHelper;
    private TreeNodeCollection credTreeNodesDefault;
    private TreeNodeCollection credTreeNodesPersonal;
    private int m_SelectedIdDefault;
    private int m_SelectedIdPersonal;
    /// <summary>
    /// Starts true, but every selection path that calls SetCredButtons overwrites it first.
    /// </summary>
    private bool m_SelectedPersonalPrivate = true;
    /// <summary>
    /// Set by SetReadOnlyForDefaultConnection and read only when the default radio button becomes
    /// checked, so it must be set before that happens to take effect.
    /// </summary>
    private bool m_ReadOnlyForDefaultConnection;

    public ConnectionSecurityPropertiesControl( TreeNodeHelper treeNodeHelper )
		{
			m_TreeNodeHelper = treeNodeHelper;
      
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent so the resource texts replace the designer texts.
			LoadResources();

      this.m_Params = new ConnectionSecurityParams();

      // In offline mode the default-credentials option and its picker are hidden, leaving only
      // inherit and personal.
      if ( GetXmlConfiguration.OfflineMode )
      {
        radioButtonDefault.Visible = false;
        panelDefaultCredentials.Visible = false;
      }

      // Both trees are filled here, while both selected ids are still 0, so nothing is
      // pre-selected yet.
      FillCredLists();
      

      treeView1.KeyDown    += new KeyEventHandler(treeView1_KeyDown);
      treeView1.DoubleClick += new EventHandler(treeView1_DoubleClick);

      treeView2.KeyDown    += new KeyEventHandler(treeView2_KeyDown);
      treeView2.DoubleClick += new EventHandler(treeView2_DoubleClick);

		}


    /// <summary>
    /// Rebuilds both drop-down trees, each starting with a "none" node that has no Tag. It then
    /// re-selects the current ids, so a credential that no longer exists falls back to none.
    /// </summary>
    private void FillCredLists()
    {
      NodeObjectTypeCollection nodeObjTypeCol = ModuleAccessor.GetNodeObjectTypeCollection( TopicTypes.RemoteDesktop );
      int imageIndex = nodeObjTypeCol.GetItem( ObjectTypes.jalraLia_Credentials_Root ).ImageIndex;

      // default credentials

      treeView1.Nodes.Clear();
      treeView1.Nodes.Add( new TreeNode( Resources.ComboBox_None_Text, imageIndex, imageIndex ) );

      // Asks the helper for a copy rooted at the credentials root type; a null result leaves the
      // tree with only the none node, and the stored node collection is not replaced.
      TreeNode virtualTopicNode = m_TreeNodeHelper.GetTreeNodeCopyFromInternalTree( 0, ObjectTypes.jalraLia_Credentials_Root );
      

      if( virtualTopicNode != null )
      {
        credTreeNodesDefault = virtualTopicNode.Nodes;
        // Private credentials are removed from the default list only; the personal list below
        // keeps them.
        RemovePrivateCreds( credTreeNodesDefault );
        foreach( TreeNode node in credTreeNodesDefault )
        {
          treeView1.Nodes.Add( node );  
        }
      }

      

      treeView1.ImageList = nodeObjTypeCol.Images;
      treeView1.ExpandAll();


      // Uses the id kept from an earlier selection, for example after New or Edit refilled the
      // lists.
      if ( m_SelectedIdDefault > 0 )
      {
        SelectItemInTreeView( m_SelectedIdDefault );
      }

      // personal credentials

      treeView2.Nodes.Clear();
      treeView2.Nodes.Add( new TreeNode( Resources.ComboBox_None_Text, imageIndex, imageIndex ) );
      virtualTopicNode = m_TreeNodeHelper.GetTreeNodeCopyFromInternalTree( 0, ObjectTypes.jalraLia_Credentials_Root );

      if( virtualTopicNode != null )
      {
        credTreeNodesPersonal = virtualTopicNode.Nodes;
        foreach( TreeNode node in credTreeNodesPersonal )
        {
          treeView2.Nodes.Add( node );
        }
      }

      
      treeView2.ImageList = nodeObjTypeCol.Images;
      treeView2.ExpandAll();


      if ( m_SelectedIdPersonal > 0 )
      {
        SelectItemInTreeViewPersonal( m_SelectedIdPersonal );
      }
    }


    /// <summary>
    /// Collects matches first and removes them afterwards, because removing from a collection while
    /// it is being enumerated by foreach throws. A private node is removed with its whole subtree,
    /// so recursion only descends into nodes that are kept.
    /// </summary>
    private void RemovePrivateCreds( TreeNodeCollection nodes )
    {
      List<TreeNode> remove = new List<TreeNode>();

      foreach( TreeNode node in nodes )
      {
        if( node.Tag is ITreeNodeItem && ((ITreeNodeItem)node.Tag).ObjectType == ObjectTypes.jalraLia_CredentialsPrivate )
        {
          remove.Add( node );
        }
        else if( node.Nodes != null && node.Nodes.Count > 0 )
        {
          RemovePrivateCreds( node.Nodes );
        }
      }      

      foreach( TreeNode node in remove )
      {
        nodes.Remove( node );
      }
    }

    private void treeView1_KeyDown( object sender, KeyEventArgs e )
    {
      // KeyValue 13 is Enter and 32 is Space; both confirm the highlighted node just as a
      // double-click does.
      if ( e.KeyValue == 13 )
      {
        treeView1_DoubleClick( null, null );
      }
      else if ( e.KeyValue == 32 )
      {
        treeView1_DoubleClick( null, null );
      }
    }

    /// <summary>
    /// Takes the highlighted node as the default credential and closes the drop-down. Only nodes
    /// typed as credentials root are accepted, so folders or other items do nothing. The none node
    /// is recognised by its text because it has no Tag.
    /// </summary>
    private void treeView1_DoubleClick( object sender, EventArgs e )
    {
      if ( treeView1.SelectedNode == null )
      {
        return;
      }
      if ( treeView1.SelectedNode.Tag is ITreeNodeItem )
      {
        ITreeNodeItem item = (ITreeNodeItem)treeView1.SelectedNode.Tag;

        if ( item.ObjectType == ObjectTypes.jalraLia_Credentials_Root )
        {
          winTextBox1.TextBoxArea.Text = item.Text;
          winTextBox1.DroppedDown = false;
          m_SelectedIdDefault = item.Id;
        }
      }
      else if ( treeView1.SelectedNode.Text == Resources.ComboBox_None_Text )
      {
        winTextBox1.TextBoxArea.Text = Resources.ComboBox_None_Text;
        winTextBox1.DroppedDown = false;
        m_SelectedIdDefault = 0;
      }
    }
    /// <summary>
    /// Selects the CredentialNode corresponding to th id passed in.
    /// </summary>
    private void SelectItemInTreeView( int id )
    {
      TreeNode treeNode = null;

      if ( id > 0 )
      {
        treeNode = TreeNodeHelper.FindTreeNodeItem( credTreeNodesDefault, id );
      }
      
      if ( treeNode == null )
      {
        winTextBox1.TextBoxArea.Text = Resources.ComboBox_None_Text;
        m_SelectedIdDefault = 0;
      }
      else
      {
        winTextBox1.TextBoxArea.Text = treeNode.Text;
        treeView1.SelectedNode = treeNode;
        // The cast assumes every node that FindTreeNodeItem returns carries an ITreeNodeItem Tag.
        m_SelectedIdDefault = ((ITreeNodeItem)treeNode.Tag).Id;
      }
    }

    private void treeView2_KeyDown( object sender, KeyEventArgs e )
    {
      if ( e.KeyValue == 13 )
      {
        treeView2_DoubleClick( null, null );
      }
      else if ( e.KeyValue == 32 )
      {
        treeView2_DoubleClick( null, null );
      }
    }

    /// <summary>
    /// Like treeView1_DoubleClick, but it also accepts private credentials and records whether the
    /// pick was private, because that decides which role permission SetCredButtons checks.
    /// </summary>
    private void treeView2_DoubleClick( object sender, EventArgs e )
    {
      if ( treeView2.SelectedNode == null )
      {
        return;
      }
      if ( treeView2.SelectedNode.Tag is ITreeNodeItem )
      {
        ITreeNodeItem item = (ITreeNodeItem)treeView2.SelectedNode.Tag;

        if ( item.ObjectType == ObjectTypes.jalraLia_Credentials_Root || item.ObjectType == ObjectTypes.jalraLia_CredentialsPrivate )
        {
          winTextBox2.TextBoxArea.Text = item.Text;
          winTextBox2.DroppedDown = false;
          m_SelectedIdPersonal = item.Id;
          m_SelectedPersonalPrivate = item.ObjectType == ObjectTypes.jalraLia_CredentialsPrivate;
          SetCredButtons();
        }
      }
      else if ( treeView2.SelectedNode.Text == Resources.ComboBox_None_Text )
      {
        winTextBox2.TextBoxArea.Text = Resources.ComboBox_None_Text;
        winTextBox2.DroppedDown = false;
        m_SelectedIdPersonal = 0;
        m_SelectedPersonalPrivate = false;
        SetCredButtons();
      }
    }   
    
    /// <summary>
    /// Selects the CredentialNode corresponding to th id passed in.
    /// </summary>
    private void SelectItemInTreeViewPersonal( int id )
    {
      TreeNode treeNode = null;

      if ( id > 0 )
      {
        treeNode = TreeNodeHelper.FindTreeNodeItem( credTreeNodesPersonal, id );
      }

      if ( treeNode == null )
      {
        winTextBox2.TextBoxArea.Text = Resources.ComboBox_None_Text;
        m_SelectedIdPersonal = 0;
        m_SelectedPersonalPrivate = false;
        SetCredButtons();
      }
      else
      {
        winTextBox2.TextBoxArea.Text = treeNode.Text;
        treeView2.SelectedNode = treeNode;
        m_SelectedIdPersonal = ((ITreeNodeItem)treeNode.Tag).Id;
        m_SelectedPersonalPrivate = ((ITreeNodeItem)treeNode.Tag).ObjectType == ObjectTypes.jalraLia_CredentialsPrivate;
        SetCredButtons();
      }
    }

    /// <summary>
    /// Edit is enabled only when a personal credential is selected and the current role has FULL
    /// rights on that credential's type. For example, a private credential with id 7 needs FULL on
    /// the private type, and id 0 always disables Edit.
    /// </summary>
    private void SetCredButtons()
    {
      if ( m_SelectedIdPersonal > 0 )
      {
        if ( m_SelectedPersonalPrivate )
        {
          // Assumes Thread.CurrentPrincipal is a vCCPrincipal; otherwise the cast throws.
          this.m_bEdit.Enabled = ( ( vCCPrincipal ) System.Threading.Thread.CurrentPrincipal ).CurrentRole.GetTabPageRestrictionForObjectType( ObjectTypes.jalraLia_CredentialsPrivate ) == prileno.vCCAPI.TabPage.TabPageSecurityTypes.FULL;
        }
        else
        {
          this.m_bEdit.Enabled = ( ( vCCPrincipal ) System.Threading.Thread.CurrentPrincipal ).CurrentRole.GetTabPageRestrictionForObjectType( ObjectTypes.jalraLia_Credentials_Root ) == prileno.vCCAPI.TabPage.TabPageSecurityTypes.FULL;
        }
      }
      else
      {
        this.m_bEdit.Enabled = false;
      }
    }



    private void LoadResources()
    {
      this.groupBoxCredentials.Text	    = Resources.ConnectionSecurityProperties_GroupBoxCredentials_Text;
      this.radioButtonInherit.Text	    = Resources.ConnectionSecurityProperties_InheritCredentials_Text;
      this.radioButtonPersonal.Text	    = Resources.ConnectionSecurityProperties_LabelPersonalCreds_Text;
      this.radioButtonDefault.Text	    = Resources.ConnectionSecurityProperties_LabelDefaultCreds_Text;
      this.m_bNew.Text				        = Resources.ConnectionSecurityProperties_ButtonNew_Text;
      this.m_bEdit.Text				        = Resources.ConnectionSecurityProperties_ButtonEdit_Text;
      // The label stays empty until ParentFolderId is set.
      this.labelUsedCred.Text			    = "";
    }


    #region Property Accessors
    public ConnectionProperties.Credentials.ConnectionControlNew_CredentialDelegate New_Credential
    {
      get { return m_New_Credential; }
      set { m_New_Credential = value; }
    }

    public ConnectionProperties.Credentials.ConnectionControlEdit_CredentialDelegate Edit_Credential
    {
      get { return m_Edit_Credential; }
      set { m_Edit_Credential = value; }
    }

    /// <summary>
    /// Write-only; -1 leaves the label unchanged. Any other value looks up the host's credentials
    /// and shows their name, or the none text when none are found.
    /// </summary>
    public int ParentFolderId
    {
      set
      {

        if ( value != -1 )
        {
          prileno.jalraLiaCommonLib.Params.CredentialsParams cred = StoreManager.GetCredentialsFromHost( value, false );
          labelUsedCred.Text = cred != null ? cred.Name : Resources.ComboBox_None_Text;
        }
      }
    }

    /// <summary>
    /// The getter writes into and returns the same object that the setter stored, so callers share
    /// it with the control. If no radio button is checked, the previous usage is kept.
    /// </summary>
    public ConnectionSecurityParams Params
    {
      get
      {
        if ( radioButtonInherit.Checked )
        {
          m_Params.CredentialsUsage = CredentialsUsage.Inherit;
        }
        else if ( radioButtonDefault.Checked )
        {
          m_Params.CredentialsUsage = CredentialsUsage.Default;
        }
        else if ( radioButtonPersonal.Checked )
        {
          m_Params.CredentialsUsage = CredentialsUsage.Personal;
        }

        m_Params.DefaultCredId    = m_SelectedIdDefault;
        m_Params.CredentialsId    = m_SelectedIdPersonal;

        return m_Params;
      }
      set
      {
        m_Params = value;
        
        // A usage of None matches no branch here and is resolved after both trees have been
        // updated.
        if ( value.CredentialsUsage == CredentialsUsage.Inherit )
        {
          radioButtonInherit.Checked = true;
        }
        else if ( value.CredentialsUsage == CredentialsUsage.Default )
        {
          radioButtonDefault.Checked = true;
        }
        else if ( value.CredentialsUsage == CredentialsUsage.Personal )
        {
          radioButtonPersonal.Checked = true;
        }

        // These calls may reset an id to 0 when it is not in the lists, but the None fallback
        // below still tests the ids from value.
        SelectItemInTreeView( value.DefaultCredId );
        SelectItemInTreeViewPersonal( value.CredentialsId );

        // Picks the first option that has data, in this order: personal id, then default id, then
        // inherit.
        if ( m_Params.CredentialsUsage == CredentialsUsage.None )
        {
          if ( value.CredentialsId > 0 )
          {
            radioButtonPersonal.Checked = true;
            return;
          }
          if ( value.DefaultCredId > 0 )
          {
            radioButtonDefault.Checked = true;
            return;
          }
          radioButtonInherit.Checked = true;
        }
      }
    }
    #endregion

    #region Event Handlers
    private void m_bNew_Click( object sender, EventArgs e )
    {
      if ( m_New_Credential != null )
      {
        // The delegate returns the new credential's id, or 0 when nothing was created.
        int newID = m_New_Credential( true );
        if ( newID != 0 )
        {
          // Set before FillCredLists so that the refill selects the new credential in the personal
          // tree.
          m_SelectedIdPersonal = newID;
          {
            // The helper's internal tree is rebuilt with both credential types, so the new
            // credential is in the copies that FillCredLists takes.
            m_TreeNodeHelper.InitializeTreeForCopy( new List<ObjectTypes> { ObjectTypes.jalraLia_Credentials_Root, ObjectTypes.jalraLia_CredentialsPrivate } );
          }
          FillCredLists();
        }
      }
    }

    private void m_bEdit_Click( object sender, EventArgs e )
    {
      if ( m_Edit_Credential != null )
      {
        // A true result means the credential changed; refilling updates its displayed name and
        // keeps the current selection.
        if ( m_Edit_Credential( m_SelectedIdPersonal ) )
        {
          FillCredLists();
        }
      }
    }

    /// <summary>
    /// Each radio button sits alone in its own parent container, so WinForms does not uncheck the
    /// others automatically; each handler unchecks its siblings itself.
    /// </summary>
    private void radioButtonInherit_CheckedChanged( object sender, EventArgs e )
    {
      if ( radioButtonInherit.Checked )
      {
        radioButtonDefault.Checked = false;
        radioButtonPersonal.Checked = false;
        winTextBox2.Enabled = false;
        winTextBox1.Enabled = false;
        // Called directly so New/Edit are disabled even if the personal button was already
        // unchecked and fired no event.
        radioButtonPersonal_CheckedChanged( null, null );
      }
    }

    private void radioButtonDefault_CheckedChanged( object sender, EventArgs e )
    {
      if ( radioButtonDefault.Checked )
      {
        radioButtonPersonal.Checked = false;
        radioButtonInherit.Checked = false;
        winTextBox2.Enabled = false;

        // The default picker is editable only for a super admin on a connection that is not marked
        // read-only.
        if (m_ReadOnlyForDefaultConnection ||  ! ((vCCPrincipal)System.Threading.Thread.CurrentPrincipal).CurrentRole.IsSuperAdmin )
        {
          winTextBox1.Enabled = false;
        }
        else
        {
          winTextBox1.Enabled = true;
        }
        radioButtonPersonal_CheckedChanged( null, null );
      }
    }

    private void radioButtonPersonal_CheckedChanged( object sender, EventArgs e )
    {
      if ( radioButtonPersonal.Checked )
      {
        radioButtonDefault.Checked = false;
        radioButtonInherit.Checked = false;
        winTextBox2.Enabled = true;
        winTextBox1.Enabled = false;
        // New and Edit need FULL rights on the credentials root type; SetCredButtons then narrows
        // Edit to the selected credential's own type.
        if ( ( ( vCCPrincipal ) System.Threading.Thread.CurrentPrincipal ).CurrentRole.GetTabPageRestrictionForObjectType( ObjectTypes.jalraLia_Credentials_Root ) == prileno.vCCAPI.TabPage.TabPageSecurityTypes.FULL )
        {
          this.m_bNew.Enabled = true;
          this.m_bEdit.Enabled = true;
        }
      }
      else
      {
        this.m_bNew.Enabled = false;
        this.m_bEdit.Enabled = false;
      }
      // Runs in both branches, so Edit always ends up matching the current personal selection and
      // the role's rights.
      SetCredButtons();
    }     
		#endregion


    /// <summary>
    /// Only affects the default picker the next time the default radio button becomes checked.
    /// </summary>
    internal void SetReadOnlyForDefaultConnection()
    {
      this.m_ReadOnlyForDefaultConnection = true;
    }
  } 
}
