namespace prileno.jalraLiaCommonLib.Controls
{
    partial class IconAdministrationControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IconAdministrationControl));
            this.groupBoxIconAdministration = new System.Windows.Forms.GroupBox();
            this.c1FlexGridIcons = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panel2 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelPreview = new System.Windows.Forms.Label();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.groupBoxIconAdministration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGridIcons)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxIconAdministration
            // 
            this.groupBoxIconAdministration.Controls.Add(this.c1FlexGridIcons);
            this.groupBoxIconAdministration.Controls.Add(this.panel2);
            this.groupBoxIconAdministration.Controls.Add(this.toolStrip1);
            this.groupBoxIconAdministration.Controls.Add(this.panel1);
            this.groupBoxIconAdministration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxIconAdministration.Location = new System.Drawing.Point(0, 0);
            this.groupBoxIconAdministration.Name = "groupBoxIconAdministration";
            this.groupBoxIconAdministration.Padding = new System.Windows.Forms.Padding(8);
            this.groupBoxIconAdministration.Size = new System.Drawing.Size(626, 423);
            this.groupBoxIconAdministration.TabIndex = 0;
            this.groupBoxIconAdministration.TabStop = false;
            this.groupBoxIconAdministration.Text = "Icon list for connections";
            // 
            // c1FlexGridIcons
            // 
            this.c1FlexGridIcons.BackColor = System.Drawing.SystemColors.Window;
            this.c1FlexGridIcons.ColumnInfo = "10,1,0,0,0,85,Columns:";
            this.c1FlexGridIcons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1FlexGridIcons.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.c1FlexGridIcons.Location = new System.Drawing.Point(8, 49);
            this.c1FlexGridIcons.Name = "c1FlexGridIcons";
            this.c1FlexGridIcons.Size = new System.Drawing.Size(610, 305);
            this.c1FlexGridIcons.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGridIcons.Styles"));
            this.c1FlexGridIcons.TabIndex = 19;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(8, 46);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(610, 3);
            this.panel2.TabIndex = 2;
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonAdd,
            this.toolStripButtonDelete});
            this.toolStrip1.Location = new System.Drawing.Point(8, 21);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(610, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonAdd
            // 
            this.toolStripButtonAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAdd.Name = "toolStripButtonAdd";
            this.toolStripButtonAdd.Size = new System.Drawing.Size(33, 22);
            this.toolStripButtonAdd.Text = "Add";
            this.toolStripButtonAdd.Click += new System.EventHandler(this.toolStripButtonAdd_Click);
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Size = new System.Drawing.Size(44, 22);
            this.toolStripButtonDelete.Text = "Delete";
            this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.labelPreview);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(8, 354);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(610, 61);
            this.panel1.TabIndex = 0;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(115, 18);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(24, 24);
            this.pictureBox2.TabIndex = 2;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(82, 23);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // labelPreview
            // 
            this.labelPreview.AutoSize = true;
            this.labelPreview.Location = new System.Drawing.Point(3, 25);
            this.labelPreview.Name = "labelPreview";
            this.labelPreview.Size = new System.Drawing.Size(48, 13);
            this.labelPreview.TabIndex = 0;
            this.labelPreview.Text = "Preview:";
            // 
            // colorDialog1
            // 
            this.colorDialog1.FullOpen = true;
            // 
            // IconAdministrationControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBoxIconAdministration);
            this.Name = "IconAdministrationControl";
            this.Size = new System.Drawing.Size(626, 423);
            this.groupBoxIconAdministration.ResumeLayout(false);
            this.groupBoxIconAdministration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGridIcons)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxIconAdministration;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelPreview;
        private System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGridIcons;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonAdd;
        private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
