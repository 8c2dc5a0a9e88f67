namespace prileno.jalraLiaControls.SettingsTabs
{
  partial class IconAdministration
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Windows.Forms.ColumnHeader columnHeader2;
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Connections", System.Windows.Forms.HorizontalAlignment.Left);
      System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Folder", System.Windows.Forms.HorizontalAlignment.Left);
      this.bar1 = new DevComponents.DotNetBar.Bar();
      this.buttonItemAdd = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemDelete = new DevComponents.DotNetBar.ButtonItem();
      this.buttonItemEdit = new DevComponents.DotNetBar.ButtonItem();
      this.panel2 = new System.Windows.Forms.Panel();
      this.listViewEx1 = new DevComponents.DotNetBar.Controls.ListViewEx();
      this.fontDialog1 = new System.Windows.Forms.FontDialog();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      columnHeader2 = new System.Windows.Forms.ColumnHeader();
      ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
      this.SuspendLayout();
      // 
      // columnHeader2
      // 
      columnHeader2.Text = "Images";
      columnHeader2.Width = 450;
      // 
      // bar1
      // 
      this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
      this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemAdd,
            this.buttonItemDelete,
            this.buttonItemEdit});
      this.bar1.Location = new System.Drawing.Point(0, 0);
      this.bar1.Name = "bar1";
      this.bar1.Size = new System.Drawing.Size(644, 25);
      this.bar1.Stretch = true;
      this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManager;
      this.bar1.TabIndex = 25;
      this.bar1.TabStop = false;
      this.bar1.Text = "bar1";
      // 
      // buttonItemAdd
      // 
      this.buttonItemAdd.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemAdd.Name = "buttonItemAdd";
      this.buttonItemAdd.Text = "Add";
      // 
      // buttonItemDelete
      // 
      this.buttonItemDelete.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemDelete.Name = "buttonItemDelete";
      this.buttonItemDelete.Text = "Delete";
      // 
      // buttonItemEdit
      // 
      this.buttonItemEdit.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.buttonItemEdit.Name = "buttonItemEdit";
      this.buttonItemEdit.Text = "Edit";
      // 
      // panel2
      // 
      this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel2.Location = new System.Drawing.Point(0, 25);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(644, 3);
      this.panel2.TabIndex = 26;
      // 
      // listViewEx1
      // 
      this.listViewEx1.Alignment = System.Windows.Forms.ListViewAlignment.Left;
      this.listViewEx1.Border.Class = "ListViewBorder";
      this.listViewEx1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.listViewEx1.Border.MarginLeft = 8;
      this.listViewEx1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader2});
      this.listViewEx1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.listViewEx1.FullRowSelect = true;
      listViewGroup1.Header = "Connections";
      listViewGroup1.Name = "listViewGroupConnections";
      listViewGroup2.Header = "Folder";
      listViewGroup2.Name = "listViewGroupFolder";
      this.listViewEx1.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2});
      this.listViewEx1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
      this.listViewEx1.LabelWrap = false;
      this.listViewEx1.Location = new System.Drawing.Point(0, 28);
      this.listViewEx1.MultiSelect = false;
      this.listViewEx1.Name = "listViewEx1";
      this.listViewEx1.ShowGroups = false;
      this.listViewEx1.Size = new System.Drawing.Size(644, 371);
      this.listViewEx1.SmallImageList = this.imageList1;
      this.listViewEx1.Sorting = System.Windows.Forms.SortOrder.Ascending;
      this.listViewEx1.TabIndex = 27;
      this.listViewEx1.UseCompatibleStateImageBehavior = false;
      this.listViewEx1.View = System.Windows.Forms.View.Details;
      // 
      // imageList1
      // 
      this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
      this.imageList1.ImageSize = new System.Drawing.Size(24, 24);
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // IconAdministration
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.listViewEx1);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.bar1);
      this.Name = "IconAdministration";
      this.Size = new System.Drawing.Size(644, 399);
      ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private DevComponents.DotNetBar.Bar bar1;
    private DevComponents.DotNetBar.ButtonItem buttonItemAdd;
    private DevComponents.DotNetBar.ButtonItem buttonItemDelete;
    private DevComponents.DotNetBar.ButtonItem buttonItemEdit;
    private System.Windows.Forms.Panel panel2;
    private DevComponents.DotNetBar.Controls.ListViewEx listViewEx1;
    private System.Windows.Forms.FontDialog fontDialog1;
    private System.Windows.Forms.ImageList imageList1;
  }
}
