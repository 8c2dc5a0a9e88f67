/*
 * A dockable search panel that lists nodes from a topic tree view in a sortable grid. It looks at
 * three root branches: credentials, connections and external applications. Every edit of the
 * search text, the attribute combo or the type combo reruns StartSearch. StartSearch finds the
 * branch roots among the tree view's root nodes, collects their children through TreeNodeHelper,
 * keeps the ones whose name and/or description contain the text (ignoring case), wraps them as
 * FindItem rows and rebinds the grid. Each selection change rebuilds the context menu and shows or
 * hides the Goto, Connect and Start buttons. Those buttons and a double click then act on the
 * selected rows by Id, through the tree view or the MenuHandler managers.
 */
#region --- Using ---

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;

using prileno.CommonLib.Helper;
using prileno.vCCAPI;
using prileno.vCCAPI.Modules;
using static prileno.vCCAPI.Common.DesktopAccessor;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.jalraLiaControls.TabPages;
using static prileno.jalraLiaControls.TabPages.MenuHandler;

#endregion


namespace prileno.jalraLiaControls.DockControls
{

  public class FindInTreeViewControl : UserControl, IFloatExtension
  {
    #region ++++++++++ Private Fields ++++++++++


    private System.ComponentModel.IContainer components;
    private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX1;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private DevComponents.DotNetBar.Bar bar1;
    private DevComponents.DotNetBar.LabelItem labelItemFindWhat;
    private DevComponents.DotNetBar.TextBoxItem textBoxItemFindWhat;
    private DevComponents.DotNetBar.LabelItem labelItemType;
    private DevComponents.DotNetBar.ComboBoxItem comboBoxItem1;
    private DevComponents.DotNetBar.ButtonItem buttonItemClear;
    private DevComponents.DotNetBar.ButtonItem buttonItemGoto;
    private DevComponents.DotNetBar.ButtonItem buttonItemConnect;
    private DevComponents.DotNetBar.ButtonItem buttonItemStart;
    private System.Windows.Forms.DataGridViewTextBoxColumn Id;
    private System.Windows.Forms.DataGridViewTextBoxColumn ObjectType;
    private System.Windows.Forms.DataGridViewImageColumn TypeImage;
    private System.Windows.Forms.DataGridViewTextBoxColumn ItemText;
    private System.Windows.Forms.DataGridViewTextBoxColumn ItemDescription;
    private System.Windows.Forms.DataGridViewTextBoxColumn TypeText;
    private System.Windows.Forms.DataGridViewTextBoxColumn ItemPath;
    private System.Windows.Forms.DataGridViewTextBoxColumn TreeNodeItem;
    private DevComponents.DotNetBar.LabelItem labelItemFields;
    private DevComponents.DotNetBar.ComboBoxItem comboBoxItemAttribute;

    /// <summary>
    /// Supplies the root nodes that StartSearch scans and is the target of Goto. It is only ever
    /// set through TopicTreeViewControl, so it must be assigned before the first search.
    /// </summary>
    private ITopicTreeView m_TopicTreeViewControl;
    /// <summary>
    /// Source of the type-specific context menu items and the Properties item. It is dereferenced
    /// as soon as a row is selected.
    /// </summary>
    private Connection m_Connection;
    /// <summary>
    /// Maps each node's ObjectType to the type text and image index shown in the grid. Every type
    /// that can appear in a result needs an entry here.
    /// </summary>
    private NodeObjectTypeCollection m_NodeTypes;
    private Icon m_Icon;
    /// <summary>
    /// While true, StartSearch returns at once, so that buttonItemClear_Click can reset several
    /// controls without one search per reset.
    /// </summary>
    private bool m_DoNotRefresh;
    /// <summary>
    /// Built in the constructor rather than by the designer, and re-added each time the context
    /// menu is rebuilt.
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGoto;
    /// <summary>
    /// Compared with the type of a single selected node; when they are equal, the selection handler
    /// leaves the menu and buttons as they were.
    /// </summary>
    private ObjectTypes m_LastSelectedObjectType = ObjectTypes.None;

    #endregion ++++++++++ Private Fields ++++++++++


    #region --- Protected Methods ---

    /// <summary>
    /// Releases the designer's component container, which owns the context menu strip, before the
    /// base control disposes.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion --- Protected Methods ---


    #region --- Component Designer generated code ---

    /// <summary>
    /// Designer-built layout: a toolbar docked on top and a read-only, full-row-select grid filling
    /// the rest. Columns bind to FindItem properties by DataPropertyName, and the Id, ObjectType
    /// and TreeNodeItem columns stay hidden.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      this.dataGridViewX1 = new DevComponents.DotNetBar.Controls.DataGridViewX();
      this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ObjectType = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.TypeImage = new System.Windows.Forms.DataGridViewImageColumn();
      this.ItemText = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ItemDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.TypeText = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ItemPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.TreeNodeItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.bar1 = new DevComponents.DotNetBar.Bar();
      this.labelItemFindWhat = new DevComponents.DotNetBar.LabelItem();
      this.textBoxItemFindWhat = new DevComponents.DotNetBar.TextBoxItem();
      this.labelItemFields = new DevComponents.DotNetBar.LabelItem();
      this.comboBoxItemAttribute = new DevComponents.DotNetBar.ComboBoxItem();
      this.labelItemType = new DevComponents.DotNetBar.LabelItem();
      this.comboBoxItem1 = new DevComponents.DotNetBar.ComboBoxItem();
      this.buttonItemClear = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemGoto = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemConnect = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemStart = new DevComponents.DotNetBar.ButtonItem();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
      this.SuspendLayout();
      // 
      // dataGridViewX1
      // 
      this.dataGridViewX1.AllowUserToAddRows = false;
      this.dataGridViewX1.AllowUserToDeleteRows = false;
      this.dataGridViewX1.AllowUserToOrderColumns = true;
      this.dataGridViewX1.AllowUserToResizeRows = false;
      this.dataGridViewX1.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.dataGridViewX1.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
      this.dataGridViewX1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridViewX1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Id,
            this.ObjectType,
            this.TypeImage,
            this.ItemText,
            this.ItemDescription,
            this.TypeText,
            this.ItemPath,
            this.TreeNodeItem});
      this.dataGridViewX1.ContextMenuStrip = this.contextMenuStrip1;
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dataGridViewX1.DefaultCellStyle = dataGridViewCellStyle2;
      this.dataGridViewX1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dataGridViewX1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
      this.dataGridViewX1.HighlightSelectedColumnHeaders = false;
      this.dataGridViewX1.Location = new System.Drawing.Point(0, 28);
      this.dataGridViewX1.Name = "dataGridViewX1";
      this.dataGridViewX1.ReadOnly = true;
      this.dataGridViewX1.RowHeadersWidth = 20;
      this.dataGridViewX1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataGridViewX1.Size = new System.Drawing.Size(753, 227);
      this.dataGridViewX1.TabIndex = 15;
      this.dataGridViewX1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewX1_CellDoubleClick);
      // 
      // Id
      // 
      this.Id.DataPropertyName = "Id";
      this.Id.HeaderText = "Id";
      this.Id.Name = "Id";
      this.Id.ReadOnly = true;
      this.Id.Visible = false;
      // 
      // ObjectType
      // 
      this.ObjectType.DataPropertyName = "ObjectType";
      this.ObjectType.HeaderText = "ObjectType";
      this.ObjectType.Name = "ObjectType";
      this.ObjectType.ReadOnly = true;
      this.ObjectType.Visible = false;
      // 
      // TypeImage
      // 
      this.TypeImage.DataPropertyName = "TypeImage";
      this.TypeImage.HeaderText = "";
      this.TypeImage.MinimumWidth = 30;
      this.TypeImage.Name = "TypeImage";
      this.TypeImage.ReadOnly = true;
      this.TypeImage.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.TypeImage.Width = 30;
      // 
      // ItemText
      // 
      this.ItemText.DataPropertyName = "DisplayName";
      this.ItemText.HeaderText = "Name";
      this.ItemText.MinimumWidth = 100;
      this.ItemText.Name = "ItemText";
      this.ItemText.ReadOnly = true;
      this.ItemText.Width = 180;
      // 
      // ItemDescription
      // 
      this.ItemDescription.DataPropertyName = "Description";
      this.ItemDescription.HeaderText = "Description";
      this.ItemDescription.MinimumWidth = 120;
      this.ItemDescription.Name = "ItemDescription";
      this.ItemDescription.ReadOnly = true;
      this.ItemDescription.Width = 200;
      // 
      // TypeText
      // 
      this.TypeText.DataPropertyName = "TypeText";
      this.TypeText.HeaderText = "Type";
      this.TypeText.Name = "TypeText";
      this.TypeText.ReadOnly = true;
      this.TypeText.Width = 160;
      // 
      // ItemPath
      // 
      this.ItemPath.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.ItemPath.DataPropertyName = "DisplayPath";
      this.ItemPath.HeaderText = "Path";
      this.ItemPath.Name = "ItemPath";
      this.ItemPath.ReadOnly = true;
      // 
      // TreeNodeItem
      // 
      this.TreeNodeItem.DataPropertyName = "TreeNodeItem";
      this.TreeNodeItem.HeaderText = "TreeNodeItem";
      this.TreeNodeItem.Name = "TreeNodeItem";
      this.TreeNodeItem.ReadOnly = true;
      this.TreeNodeItem.Visible = false;
      // 
      // contextMenuStrip1
      // 
      this.contextMenuStrip1.Name = "contextMenuStrip1";
      this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
      // 
      // bar1
      // 
      this.bar1.AccessibleDescription = "bar1 (bar1)";
      this.bar1.AccessibleName = "bar1";
      this.bar1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
      this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
      this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItemFindWhat,
            this.textBoxItemFindWhat,
            this.labelItemFields,
            this.comboBoxItemAttribute,
            this.labelItemType,
            this.comboBoxItem1,
            this.buttonItemClear,
            this.buttonItemGoto,
            this.buttonItemConnect,
            this.buttonItemStart});
      this.bar1.Location = new System.Drawing.Point(0, 0);
      this.bar1.Name = "bar1";
      this.bar1.Size = new System.Drawing.Size(753, 28);
      this.bar1.Stretch = true;
      this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.bar1.TabIndex = 16;
      this.bar1.TabStop = false;
      this.bar1.Text = "bar1";
      // 
      // labelItemFindWhat
      // 
      this.labelItemFindWhat.ForeColor = System.Drawing.Color.Black;
      this.labelItemFindWhat.Name = "labelItemFindWhat";
      this.labelItemFindWhat.PaddingLeft = 8;
      this.labelItemFindWhat.Text = "Find";
      // 
      // textBoxItemFindWhat
      // 
      this.textBoxItemFindWhat.Name = "textBoxItemFindWhat";
      this.textBoxItemFindWhat.TextBoxWidth = 150;
      this.textBoxItemFindWhat.WatermarkColor = System.Drawing.SystemColors.GrayText;
      // 
      // labelItemFields
      // 
      this.labelItemFields.ForeColor = System.Drawing.Color.Black;
      this.labelItemFields.Name = "labelItemFields";
      this.labelItemFields.Text = "Attribute";
      // 
      // comboBoxItemAttribute
      // 
      this.comboBoxItemAttribute.ComboWidth = 150;
      this.comboBoxItemAttribute.DropDownHeight = 106;
      this.comboBoxItemAttribute.ItemHeight = 17;
      this.comboBoxItemAttribute.Name = "comboBoxItemAttribute";
      // 
      // labelItemType
      // 
      this.labelItemType.ForeColor = System.Drawing.Color.Black;
      this.labelItemType.Name = "labelItemType";
      this.labelItemType.Text = "Type";
      // 
      // comboBoxItem1
      // 
      this.comboBoxItem1.ComboWidth = 150;
      this.comboBoxItem1.DropDownHeight = 106;
      this.comboBoxItem1.ItemHeight = 17;
      this.comboBoxItem1.Name = "comboBoxItem1";
      // 
      // buttonItemClear
      // 
      this.buttonItemClear.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemClear.ForeColor = System.Drawing.Color.Black;
      this.buttonItemClear.Name = "buttonItemClear";
      this.buttonItemClear.Text = "Clear";
      this.buttonItemClear.Click += new System.EventHandler(this.buttonItemClear_Click);
      // 
      // buttonItemGoto
      // 
      this.buttonItemGoto.BeginGroup = true;
      this.buttonItemGoto.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemGoto.ForeColor = System.Drawing.Color.Black;
      this.buttonItemGoto.Name = "buttonItemGoto";
      this.buttonItemGoto.Text = "Goto";
      this.buttonItemGoto.Click += new System.EventHandler(this.buttonItemGoto_Click);
      // 
      // buttonItemConnect
      // 
      this.buttonItemConnect.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemConnect.ForeColor = System.Drawing.Color.Black;
      this.buttonItemConnect.Name = "buttonItemConnect";
      this.buttonItemConnect.Text = "Connect";
      this.buttonItemConnect.Click += new System.EventHandler(this.buttonItemConnect_Click);
      // 
      // buttonItemStart
      // 
      this.buttonItemStart.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemStart.ForeColor = System.Drawing.Color.Black;
      this.buttonItemStart.Name = "buttonItemStart";
      this.buttonItemStart.Text = "Start";
      this.buttonItemStart.Click += new System.EventHandler(this.buttonItemStart_Click);
      // 
      // FindInTreeViewControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.dataGridViewX1);
      this.Controls.Add(this.bar1);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.Name = "FindInTreeViewControl";
      this.Size = new System.Drawing.Size(753, 255);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion --- Component Designer generated code ---


    #region ++++++++++ Constructors and Destructors ++++++++++


    /// <summary>
    /// Initializes a new instance of the <see cref="FindInTreeViewControl"/> class.
    /// </summary>
    public FindInTreeViewControl()
    {
      InitializeComponent();

      // Must exist before LoadResources runs, because LoadResources sets its text.
      toolStripMenuItemGoto = new ToolStripMenuItem();
      toolStripMenuItemGoto.Click += new EventHandler(toolStripMenuItemGoto_Click);

      // Loaded before any search because TreeViewItemInFindItem reads type texts and images from
      // it.
      m_NodeTypes = ModuleAccessor.GetNodeObjectTypeCollection(TopicTypes.RemoteDesktop);

      LoadResources();

      //Wire Events
      dataGridViewX1.SelectionChanged += new EventHandler(dataGridViewX1_SelectionChanged);
      dataGridViewX1.MouseDown += new MouseEventHandler(dataGridViewX1_MouseDown);
      textBoxItemFindWhat.TextChanged += new EventHandler(textBoxItemFindWhat_TextChanged);

      // With no rows bound yet this takes the empty-selection branch: Goto is disabled and Connect
      // and Start are hidden, without touching m_Connection.
      dataGridViewX1_SelectionChanged(null, null);

      // Wired only after LoadResources has set the initial SelectedIndex values, so building the
      // control does not start a search before the tree view is assigned.
      this.comboBoxItem1.SelectedIndexChanged += new EventHandler(comboBoxItem1_SelectedIndexChanged);
      this.comboBoxItemAttribute.SelectedIndexChanged += new EventHandler(comboBoxItemAttribute_SelectedIndexChanged);

      this.HelpRequested += new HelpEventHandler(FindInTreeViewControl_HelpRequested);
    }

    #endregion ++++++++++ Constructors and Destructors ++++++++++


    #region ++++++++++ Public Methods ++++++++++


    public void FocusSearchField()
    {
      textBoxItemFindWhat.Focus();
    }

    #endregion ++++++++++ Public Methods ++++++++++


    #region ++++++++++ Private Eventhandlers ++++++++++


    private void toolStripMenuItemGoto_Click(object sender, EventArgs e)
    {
      // The context menu's Goto shares the toolbar button's behaviour.
      buttonItemGoto_Click(null, null);
    }


    /// <summary>
    /// A right click moves a single selection to the row under the cursor, so the context menu then
    /// acts on that row. For example, with row 2 selected, a right click on row 5 deselects 2 and
    /// selects 5, and SelectionChanged rebuilds the menu for row 5. With zero or several rows
    /// selected, or a click outside any row (RowIndex -1), nothing changes.
    /// </summary>
    private void dataGridViewX1_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
      {
        if (dataGridViewX1.SelectedRows.Count != 1)
        {
          return;
        }
        DataGridView.HitTestInfo hi = dataGridViewX1.HitTest(e.X, e.Y);
        if (dataGridViewX1.SelectedRows[0].Index != hi.RowIndex && hi.RowIndex > -1)
        {
          dataGridViewX1.Rows[dataGridViewX1.SelectedRows[0].Index].Selected = false;
          dataGridViewX1.Rows[hi.RowIndex].Selected = true;
        }
      }
    }

    private void FindInTreeViewControl_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      HelpFileCaller.OpenHelpTopic((int)HelpTopics.JALRALIA_FIND);
    }

    #region - Eventhandlers for the Combo- Text- and Buttonitems -


    private void comboBoxItem1_SelectedIndexChanged(object sender, EventArgs e)
    { StartSearch(); }


    private void comboBoxItemAttribute_SelectedIndexChanged(object sender, EventArgs e)
    { StartSearch(); }

    /// <summary>
    /// It occurs when the user click on a row
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void dataGridViewX1_SelectionChanged(object sender, EventArgs e)
    {
      // With nothing selected the menu is emptied, Goto is disabled and both action buttons are
      // hidden.
      if (dataGridViewX1.SelectedRows.Count == 0)
      {
        contextMenuStrip1.Items.Clear();
        buttonItemGoto.Enabled = false;
        buttonItemConnect.Visible = false;
        buttonItemStart.Visible = false;
        return;
      }

      buttonItemGoto.Enabled = true;


      if (dataGridViewX1.SelectedRows.Count == 1)
      {
        DataGridViewRow gridRow = dataGridViewX1.SelectedRows[0];
        FindItem item = (FindItem)gridRow.DataBoundItem;

        // Returns before the menu is rebuilt when the node's type equals m_LastSelectedObjectType.
        if (item.TreeNodeItem.ObjectType == m_LastSelectedObjectType) return;

        contextMenuStrip1.Items.Clear();
        buttonItemGoto.Visible = true;

        // Only connections and external applications get type-specific items; for other types the
        // list stays null and the menu starts empty.
        List<ToolStripMenuItem> list = null;
        if (item.TreeNodeItem.ObjectType == ObjectTypes.jalraLia_Connection)
        {
          list = m_Connection.GetToolStripItemsForConnection(item.TreeNodeItem);
        }
        if (item.ObjectType == ObjectTypes.jalraLia_ExternalApplications)
        {
          list = m_Connection.GetToolStripItemsForExtApp(item.TreeNodeItem);
        }
        if (list != null)
        {
          foreach (ToolStripMenuItem menuItem in list)
          {
            contextMenuStrip1.Items.Add(menuItem);
          }
        }

        // Folders and the external-application and credential roots get no Goto or Properties
        // entries. The separator is added only when type-specific items sit above it.
        if (item.TreeNodeItem.ObjectType != ObjectTypes.jalraLia_Folder &&
            item.TreeNodeItem.ObjectType != ObjectTypes.jalraLia_ExternalApplications_Root &&
            item.TreeNodeItem.ObjectType != ObjectTypes.jalraLia_Credentials_Root)
        {
          //Add Seperator
          if (contextMenuStrip1.Items.Count > 0)
          {
            contextMenuStrip1.Items.Add(new ToolStripSeparator());
          }

          contextMenuStrip1.Items.Add(toolStripMenuItemGoto);
          contextMenuStrip1.Items.Add(m_Connection.GetToolStripItemForProperties());
        }


        // Start shows only for an external application and Connect only for a connection, so at
        // most one of them is visible.
        if (item.ObjectType == ObjectTypes.jalraLia_ExternalApplications)
        {
          buttonItemStart.Visible = true;
        }
        else
        {
          buttonItemStart.Visible = false;
        }

        if (item.ObjectType == ObjectTypes.jalraLia_Connection)
        {
          buttonItemConnect.Visible = true;
        }
        else
        {
          buttonItemConnect.Visible = false;
        }
        bar1.Refresh();
      }
      else if (dataGridViewX1.SelectedRows.Count > 1)
      {
        // Each flag starts true and is cleared by any row of another type. If every row is a
        // connection, the connection menu is built from the first selected row. With mixed types
        // both flags end false: the menu stays empty and Start and Connect are hidden. Goto is
        // hidden because it acts on one row only.
        bool multiConnection = true;
        bool multiExtApp = true;
        buttonItemGoto.Visible = false;

        foreach (DataGridViewRow gridRow in dataGridViewX1.SelectedRows)
        {
          FindItem item = (FindItem)gridRow.DataBoundItem;
          if (item.ObjectType != ObjectTypes.jalraLia_ExternalApplications)
          {
            multiExtApp = false;
          }
          if (item.ObjectType != ObjectTypes.jalraLia_Connection)
          {
            multiConnection = false;
          }
        }

        contextMenuStrip1.Items.Clear();
        List<ToolStripMenuItem> list = null;
        if (multiConnection)
        {
          list = m_Connection.GetToolStripItemsForConnection(((FindItem)dataGridViewX1.SelectedRows[0].DataBoundItem).TreeNodeItem);
        }
        else if (multiExtApp)
        {
          list = m_Connection.GetToolStripItemsForExtApp(((FindItem)dataGridViewX1.SelectedRows[0].DataBoundItem).TreeNodeItem);
        }

        if (list != null)
        {
          foreach (ToolStripMenuItem menuItem in list)
          {
            contextMenuStrip1.Items.Add(menuItem);
          }
        }

        buttonItemStart.Visible = multiExtApp;
        buttonItemConnect.Visible = multiConnection;
        bar1.Refresh();
      }
    }


    #endregion - Eventhandlers for the Combo- Text- and Buttonitems -


    #endregion ++++++++++ Private Eventhandlers ++++++++++


    #region ++++++++++ Private Methods ++++++++++

    /// <summary>
    /// Fills in images, localized texts, the two combo lists and the grid headers. The "&amp;"
    /// mnemonic markers are stripped from texts shown on toolbar items and menu items.
    /// </summary>
    private void LoadResources()
    {
      //Resources
      buttonItemGoto.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.arrow_right_blue.png");
      buttonItemConnect.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.server_to_client.ico");
      buttonItemStart.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.application_run.ico");
      buttonItemClear.Image = ResourcesAccessor.StandardImages.GetStandardImage16(StandardImageTypes.Clean);

      buttonItemGoto.Text = Properties.Resources.HistoryDialog_Goto_Text.Replace("&", string.Empty);
      buttonItemConnect.Text = Properties.Resources.HistoryDialog_Connect_Text.Replace("&", string.Empty);
      buttonItemStart.Text = Properties.Resources.HistoryDialog_Start_Text.Replace("&", string.Empty);
      buttonItemClear.Text = Properties.Resources.HistoryDialog_Clear_Text;
      toolStripMenuItemGoto.Text = Properties.Resources.HistoryDialog_Goto_Text.Replace("&", string.Empty);

      // The labels for the three branch roots come from the resources of a separately loaded
      // assembly.
      ResourceManager res = new ResourceManager("prileno.jalraLiaResources.ModulResources", System.Reflection.Assembly.Load("jalraLiaResources"));

      //TypeComboItem
      this.comboBoxItem1.DisplayMember = "Text";
      // Id 0 stands for all branches; every other Id is the ObjectTypes value of a branch root,
      // and StartSearch compares against exactly those values.
      List<ListOfValues> listItems = new List<ListOfValues>();
      listItems.Add(new ListOfValues(0, Properties.Resources.DialogFind_Type_All));
      listItems.Add(new ListOfValues((int)ObjectTypes.jalraLia_Connections_Root, res.GetString("RemoteDesktop.Connections.Text")));
      listItems.Add(new ListOfValues((int)ObjectTypes.jalraLia_ExternalApplications_Root, res.GetString("RemoteDesktop.ExternalApps.Text")));
      listItems.Add(new ListOfValues((int)ObjectTypes.jalraLia_Credentials_Root, res.GetString("RemoteDesktop.Credentials.Text")));
      listItems.Sort();
      this.comboBoxItem1.Items.AddRange(listItems.ToArray());
      this.comboBoxItem1.SelectedIndex = 0;

      //Attribute Combo
      this.comboBoxItemAttribute.DisplayMember = "Text";
      // The Ids 0, 1 and 2 are the values CheckMatchingCriteria tests: name only, description
      // only, or both. Index 2 selects the third entry after sorting.
      List<ListOfValues> listItems1 = new List<ListOfValues>();
      listItems1.Add(new ListOfValues(0, Properties.Resources.FindInTreeView_OnlyName));
      listItems1.Add(new ListOfValues(1, Properties.Resources.FindInTreeView_OnlyDescription));
      listItems1.Add(new ListOfValues(2, Properties.Resources.FindInTreeView_NameAndDescription));
      listItems1.Sort();
      this.comboBoxItemAttribute.Items.AddRange(listItems1.ToArray());
      this.comboBoxItemAttribute.SelectedIndex = 2;

      //Labels
      this.labelItemFindWhat.Text = Properties.Resources.Find_Label_FindWhat.Replace("&", string.Empty);
      this.labelItemType.Text = Properties.Resources.Find_Label_Type.Replace("&", string.Empty);
      this.labelItemFields.Text = Properties.Resources.FindInTreeView_Field;

      //Grid
      dataGridViewX1.Columns["ItemText"].HeaderText = Properties.Resources.Find_DataGridColumn_Name;
      dataGridViewX1.Columns["TypeText"].HeaderText = Properties.Resources.Find_DataGridColumn_Type;
      dataGridViewX1.Columns["ItemDescription"].HeaderText = Properties.Resources.Find_DataGridColumn_Description;
      dataGridViewX1.Columns["ItemPath"].HeaderText = Properties.Resources.Find_DataGridColumn_Path;
    }

    #endregion ++++++++++ Private Methods ++++++++++


    #region ++++++++++ Properties ++++++++++


    /// <summary>
    /// Sets the topic tree view control.
    /// </summary>
    public ITopicTreeView TopicTreeViewControl
    {
      // Write-only. StartSearch, Goto and the default action dereference the stored value without
      // a null check.
      set
      {
        m_TopicTreeViewControl = value;
      }
    }

    /// <summary>
    /// Sets the connection object.
    /// </summary>
    public Connection ConnectionObject
    {
      // Write-only; the selection handler uses it to build menu items.
      set
      {
        m_Connection = value;
      }
    }

    #endregion ++++++++++ Properties ++++++++++

    private void textBoxItemFindWhat_TextChanged(object sender, EventArgs e)
    {
      StartSearch();
    }

    /// <summary>
    /// Builds one grid row from a tree node. The path comes from TreeNodeHelper, and the type text
    /// and image are looked up in m_NodeTypes by the node's ObjectType. The node itself is kept so
    /// the selection handler can read its type.
    /// </summary>
    private FindItem TreeViewItemInFindItem(ITreeNodeItem item)
    {
      FindItem newItem = new FindItem();
      newItem.DisplayName = item.Text;
      newItem.Description = item.Description;
      newItem.DisplayPath = TreeNodeHelper.GetPathOfTreeNodeItem(ObjectTypes.None, item, true, false);
      newItem.TypeText = m_NodeTypes.GetItem(item.ObjectType).TextForNewItem;
      newItem.TypeImage = m_NodeTypes.Images.Images[m_NodeTypes.GetItem(item.ObjectType).ImageIndex];
      newItem.Id = item.Id;
      newItem.ObjectType = item.ObjectType;
      newItem.TreeNodeItem = item;
      return newItem;
    }

    #region IFloatExtension Member


    /// <summary>
    /// Gets or sets the float window icon.
    /// </summary>
    /// <value>The icon.</value>
    public Icon FloatWindowIcon
    {
      get
      {
        return m_Icon;
      }
      set
      {
        m_Icon = value;
      }
    }


    #endregion


    /// <summary>
    /// The flag blocks the searches that resetting the type combo and the text would each start.
    /// The grid is then bound to an empty list, and the flag is lowered again. The attribute combo
    /// keeps its value.
    /// </summary>
    private void buttonItemClear_Click(object sender, EventArgs e)
    {
      m_DoNotRefresh = true;

      this.comboBoxItem1.SelectedIndex = 0;
      this.textBoxItemFindWhat.Text = "";
      List<FindItem> items = new List<FindItem>();
      SortableBindingList<FindItem> source = new SortableBindingList<FindItem>(items);
      this.dataGridViewX1.DataSource = source;

      m_DoNotRefresh = false;
    }


    /// <summary>
    /// With empty search text every item passes. Otherwise both sides are lower-cased and tested
    /// with IndexOf. For example, the text "Srv" against the name "WebSRV01" gives
    /// "websrv01".IndexOf("srv") = 3, which is above -1, so the item is added. With Id 2 the item
    /// is added if either the name or the description contains the text.
    /// </summary>
    private void CheckMatchingCriteria(List<FindItem> findItems, ITreeNodeItem item)
    {
      if (this.textBoxItemFindWhat.Text.Length == 0)
      {
        findItems.Add(TreeViewItemInFindItem(item));
        return;
      }

      if (((ListOfValues)comboBoxItemAttribute.SelectedItem).Id == 0)
      {
        if (item.Text.ToLowerInvariant().IndexOf(this.textBoxItemFindWhat.Text.ToLowerInvariant()) > -1)
        {
          findItems.Add(TreeViewItemInFindItem(item));
          return;
        }
      }
      else if (((ListOfValues)comboBoxItemAttribute.SelectedItem).Id == 1)
      {
        if (item.Description.ToLowerInvariant().IndexOf(this.textBoxItemFindWhat.Text.ToLowerInvariant()) > -1)
        {
          findItems.Add(TreeViewItemInFindItem(item));
          return;
        }
      }
      else if (((ListOfValues)comboBoxItemAttribute.SelectedItem).Id == 2)
      {
        if (item.Text.ToLowerInvariant().IndexOf(this.textBoxItemFindWhat.Text.ToLowerInvariant()) > -1 ||
          item.Description.ToLowerInvariant().IndexOf(this.textBoxItemFindWhat.Text.ToLowerInvariant()) > -1)
        {
          findItems.Add(TreeViewItemInFindItem(item));
        }
      }
    }


    /// <summary>
    /// Results are appended in a fixed order: credentials, then connections, then external
    /// applications. Each branch is searched only when its root exists and the type combo holds
    /// that root's Id or 0.
    /// </summary>
    private void StartSearch()
    {
      if (m_DoNotRefresh)
      {
        return;
      }
      //Find the root items
      TreeNodeItem tniConnections = null;
      TreeNodeItem tniCredentials = null;
      TreeNodeItem tniExtApps = null;

      // Only root nodes whose Tag is a TreeNodeItem count. If two roots share a type, the later
      // one wins.
      foreach (TreeNode node in m_TopicTreeViewControl.RootItems)
      {
        if (node.Tag is TreeNodeItem)
        {
          TreeNodeItem tni = (TreeNodeItem)node.Tag;
          if (tni.ObjectType == ObjectTypes.jalraLia_Connections_Root)
          {
            tniConnections = tni;
          }
          else if (tni.ObjectType == ObjectTypes.jalraLia_Credentials_Root)
          {
            tniCredentials = tni;
          }
          else if (tni.ObjectType == ObjectTypes.jalraLia_ExternalApplications_Root)
          {
            tniExtApps = tni;
          }
        }
      }

      //Starting search
      List<FindItem> findItems = new List<FindItem>();

      //Only Credentials
      if (((ListOfValues)comboBoxItem1.SelectedItem).Id == (int)ObjectTypes.jalraLia_Credentials_Root
        || ((ListOfValues)comboBoxItem1.SelectedItem).Id == 0)
      {
        if (tniCredentials != null)
        {
          // The children the helper returns for the root are each passed through the matching
          // check; the list is emptied once it has been processed.
          List<ITreeNodeItem> items = TreeNodeHelper.GetTreeNodeChildsByType(null, ObjectTypes.None, tniCredentials);

          if (items != null)
          {
            foreach (ITreeNodeItem item in items)
            {
              CheckMatchingCriteria(findItems, item);
            }
            items.Clear();
          }
        }
      }

      //Only Connections
      if (((ListOfValues)comboBoxItem1.SelectedItem).Id == (int)ObjectTypes.jalraLia_Connections_Root
        || ((ListOfValues)comboBoxItem1.SelectedItem).Id == 0)
      {
        if (tniConnections != null)
        {
          List<ITreeNodeItem> items = TreeNodeHelper.GetTreeNodeChildsByType(null, ObjectTypes.None, tniConnections);

          if (items != null)
          {
            foreach (ITreeNodeItem item in items)
            {
              CheckMatchingCriteria(findItems, item);
            }
            items.Clear();
          }
        }
      }

      //Only ExtApps
      if (((ListOfValues)comboBoxItem1.SelectedItem).Id == (int)ObjectTypes.jalraLia_ExternalApplications_Root
        || ((ListOfValues)comboBoxItem1.SelectedItem).Id == 0)
      {
        if (tniExtApps != null)
        {
          List<ITreeNodeItem> items = TreeNodeHelper.GetTreeNodeChildsByType(null, ObjectTypes.None, tniExtApps);

          if (items != null)
          {
            foreach (ITreeNodeItem item in items)
            {
              CheckMatchingCriteria(findItems, item);
            }
            items.Clear();
          }
        }
      }

      // Layout is suspended while the grid is rebound, so the new rows are laid out once.
      this.dataGridViewX1.SuspendLayout();

      if (findItems != null)
      {
        SortableBindingList<FindItem> source = new SortableBindingList<FindItem>(findItems);
        this.dataGridViewX1.DataSource = source;
      }
      else
      {
        this.dataGridViewX1.DataSource = null;
      }

      this.dataGridViewX1.ResumeLayout();
    }


    /// <summary>
    /// Only the first selected row is used. The button is disabled while no row is selected, and
    /// that keeps SelectedRows[0] valid from the toolbar. The node is selected by Id, the tree view
    /// is shown and then focused.
    /// </summary>
    private void buttonItemGoto_Click(object sender, EventArgs e)
    {
      //Read Selected Connection or ExtApp
      FindItem item = (FindItem)dataGridViewX1.SelectedRows[0].DataBoundItem;

      //Mark connection or external application
      m_TopicTreeViewControl.SelectTreeNodeItem(item.Id);
      DesktopInterface.ShowTreeviewControl(false);
      ((Control)m_TopicTreeViewControl).Focus();
    }

    /// <summary>
    /// Every selected row is connected in turn by Id. The button is shown only when all selected
    /// rows are connections.
    /// </summary>
    private void buttonItemConnect_Click(object sender, EventArgs e)
    {
      //Read Selected Connection or ExtApp
      foreach (DataGridViewRow gridRow in dataGridViewX1.SelectedRows)
      {
        FindItem item = (FindItem)gridRow.DataBoundItem;
        //Connect
        MenuHandler.ConnectionManager.Connect(item.Id);
      }
    }


    /// <summary>
    /// Every selected row is started in turn by Id, with the same extra arguments as the
    /// double-click action.
    /// </summary>
    private void buttonItemStart_Click(object sender, EventArgs e)
    {
      //Read Selected Connection or ExtApp
      foreach (DataGridViewRow gridRow in dataGridViewX1.SelectedRows)
      {
        FindItem item = (FindItem)gridRow.DataBoundItem;
        //Start
        MenuHandler.ExtAppManager.Start(item.Id, -1, false);
      }
    }


    /// <summary>
    /// Menu wrappers that reuse the button handlers and ignore their own arguments.
    /// </summary>
    private void connectToolStripMenuItem_Click(object sender, EventArgs e)
    {
      buttonItemConnect_Click(null, null);
    }


    private void startToolStripMenuItem_Click(object sender, EventArgs e)
    {
      buttonItemStart_Click(null, null);
    }


    /// <summary>
    /// Double-click action on the first selected row. External applications are started,
    /// connections are connected, and any other node is selected in the tree view and focused;
    /// unlike Goto, this does not call ShowTreeviewControl.
    /// </summary>
    private void ExecuteDefaultItemAction()
    {
      if (dataGridViewX1.SelectedRows.Count == 0)
      {
        return;
      }

      FindItem item = (FindItem)dataGridViewX1.SelectedRows[0].DataBoundItem;

      if (item != null)
      {
        if (item.ObjectType == ObjectTypes.jalraLia_ExternalApplications)
        {
          MenuHandler.ExtAppManager.Start(item.Id, -1, false);
        }
        else if (item.ObjectType == ObjectTypes.jalraLia_Connection)
        {
          MenuHandler.ConnectionManager.Connect(item.Id);
        }
        else
        {
          m_TopicTreeViewControl.SelectTreeNodeItem(item.Id);
          ((Control)m_TopicTreeViewControl).Focus();
        }
      }
    }


    private void dataGridViewX1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      ExecuteDefaultItemAction();
    }


  } // ENDE class FindInTreeViewControl
}
