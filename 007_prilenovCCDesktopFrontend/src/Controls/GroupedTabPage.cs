/*
 * A user control that hosts a multiline TabControl and adds other user controls to it as
 * CustomTabPage tabs. Each added control is wrapped in a padded panel and gets its own icon and a
 * version tooltip. Tab selection changes are forwarded to the parent passed to the constructor,
 * which the handler casts to DetailFormTemplate, so any other parent type fails on the first
 * selection. The tab-page interface members are mostly no-ops, so this container reports no
 * changes and always saves successfully.
 */
using prileno.vCCAPI;
using prileno.vCCAPI.TabPage;
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Helper;

using System;
using System.Drawing;
using System.Windows.Forms;

namespace prileno.vCCDesktopFrontend.Controls
{
  public class GroupedTabPage : System.Windows.Forms.UserControl, prileno.vCCAPI.TabPage.ITabPageBase
  {
    private System.ComponentModel.IContainer components = null;
    private TabControl tabControl1;
    private ImageList imageList1;


    private ITabPageData mTabPageData;
    private object m_Parent;
    private bool m_TabPageVisible;
    private int m_TabPageIndex;
    private CustomTabPage m_CustomTabPage;

    public CustomTabPage CustomTabPage
    {
      get { return m_CustomTabPage; }
      set { m_CustomTabPage = value; }
    }

    public int TabPageIndex
    {
      get { return m_TabPageIndex; }
      set { m_TabPageIndex = value; }
    }

    public bool TabPageVisible
    {
      get { return m_TabPageVisible; }
      set { m_TabPageVisible = value; }
    }

    public GroupedTabPage(object parent)
    {
      InitializeComponent();
      m_Parent = parent;
      // The handler is attached after InitializeComponent because tabControl1 does not exist
      // before that call.
      tabControl1.SelectedIndexChanged += new System.EventHandler(tabControl1_SelectedIndexChanged);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The cast relies on every tab being a CustomTabPage, which AddTabPage ensures. SelectedTab
      // is null when no tab is selected, for example while the control is empty, so nothing is
      // forwarded then.
      CustomTabPage activeTabPage = (CustomTabPage)tabControl1.SelectedTab;
      if (activeTabPage == null)
      {
        return;
      }
      ((DetailFormTemplate)m_Parent).SelectedIndexChanged(activeTabPage.TabPageType, activeTabPage.InternalIndex);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.SuspendLayout();
      // 
      // tabControl1
      // 
      this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControl1.ImageList = this.imageList1;
      this.tabControl1.Location = new System.Drawing.Point(0, 0);
      this.tabControl1.Multiline = true;
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.ShowToolTips = true;
      this.tabControl1.Size = new System.Drawing.Size(726, 553);
      this.tabControl1.TabIndex = 0;
      // 
      // imageList1
      // 
      this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // GroupedTabPage
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tabControl1);
      this.Name = "GroupedTabPage";
      this.Size = new System.Drawing.Size(726, 553);
      this.ResumeLayout(false);

    }
    #endregion

    public void AddTabPage(System.Windows.Forms.UserControl tabPage, prileno.vCCCommonLib.Factory.TabPageType tabPageType, int internalIndex)
    {
      // A new image is appended on every call, even for a page that ends up hidden. The new tab
      // uses the last image index, so the third call gets index 2.
      tabControl1.ImageList.Images.Add(tabPageType.Image);

      CustomTabPage tabPageNew = new CustomTabPage(tabPageType.Title);
      tabPageNew.TabPageType = tabPageType;
      tabPageNew.ImageIndex = tabControl1.ImageList.Images.Count - 1;
      tabPageNew.InternalIndex = internalIndex;

      System.Windows.Forms.Panel panel1 = new System.Windows.Forms.Panel();
      panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      panel1.DockPadding.All = 4;
      panel1.DockPadding.Top = 8;

      tabPage.Dock = System.Windows.Forms.DockStyle.Fill;
      panel1.Controls.Add(tabPage);

      tabPageNew.UseVisualStyleBackColor = true;
      tabPageNew.Controls.Add(panel1);
      tabPageNew.Controls.Add(panel1);

      // For type Id 2105 with a positive template, the caption comes from the parent of the
      // template's data item rather than from the type's title.
      if (tabPageType.TemplateId > 0 && (int)tabPageType.Id == 2105)
      {
        TreeNodeItem tihigh = DataItemsDb.GetDataItemById(tabPageType.TemplateId);
        TreeNodeItem ti = DataItemsDb.GetDataItemById(tihigh.ParentId);
        tabPageNew.Text = ti.Text;
      }
      else
      {
        tabPageNew.Text = tabPageType.Title;
      }
      string version = VersionsInCache.GetVersion(tabPageType.TemplateId);
      tabPageNew.ToolTipText = version;
      // The displayed caption is written back so the shared tab-page type carries the same text as
      // its tab.
      tabPageType.Title = tabPageNew.Text;

      // Hidden pages are still fully built, but they are never added to the TabControl.
      if (!tabPageType.IsHidden && tabPage != null)
      {
        tabControl1.TabPages.Add(tabPageNew);
      }
    }

    public void SelectTabPage(int index)
    {
      // A negative index only triggers a message box and is then still assigned to SelectedIndex.
      if (index < 0)
      {
        MessageBox.Show("Index" + index);
      }
      this.tabControl1.SelectedIndex = index;
    }

    public CustomTabPage GetSelectedTabPage()
    {
      return (CustomTabPage)tabControl1.SelectedTab;
    }

    public ITabPageData TabPageData
    {
      get
      {
        return this.mTabPageData;
      }
      set
      {
        this.mTabPageData = value;
      }
    }

    public System.Windows.Forms.UserControl TabPageUserControl
    {
      get { return this; }
    }

    /// <summary>
    /// The tree-node and lifecycle hooks are empty because this container has no data of its own.
    /// </summary>
    public void TreeNodeItemLeft()
    {
    }

    public bool TreeNodeItemSave()
    {
      return true;
    }

    public SaveValidateResults TreeNodeItemChanged()
    {
      return SaveValidateResults.NoChanges;
    }

    public void TabPageShow()
    {
    }

    public void TabPageLoadData()
    {
    }

    internal void SelectActiveTabPage()
    {
      // Replays the selection forwarding for the current tab. Passing nulls is acceptable because
      // the handler ignores both arguments.
      this.tabControl1_SelectedIndexChanged(null, null);
    }

  }
}
