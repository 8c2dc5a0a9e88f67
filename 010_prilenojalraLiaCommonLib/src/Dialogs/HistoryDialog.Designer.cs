namespace prileno.jalraLiaCommonLib.Dialogs
{
    partial class HistoryDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_bGoto = new System.Windows.Forms.Button();
            this.m_bCancel = new System.Windows.Forms.Button();
            this.m_bConnect = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_bClear = new System.Windows.Forms.Button();
            this.m_bExport = new System.Windows.Forms.Button();
            this.m_historyControl = new prileno.jalraLiaCommonLib.Controls.HistoryControl();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_bGoto
            // 
            this.m_bGoto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.m_bGoto.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_bGoto.Location = new System.Drawing.Point(3, 11);
            this.m_bGoto.Name = "m_bGoto";
            this.m_bGoto.Size = new System.Drawing.Size(75, 23);
            this.m_bGoto.TabIndex = 0;
            this.m_bGoto.Text = "Go To";
            this.m_bGoto.UseVisualStyleBackColor = true;
            // 
            // m_bCancel
            // 
            this.m_bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_bCancel.Location = new System.Drawing.Point(738, 11);
            this.m_bCancel.Name = "m_bCancel";
            this.m_bCancel.Size = new System.Drawing.Size(75, 23);
            this.m_bCancel.TabIndex = 3;
            this.m_bCancel.Text = "Cancel";
            this.m_bCancel.UseVisualStyleBackColor = true;
            // 
            // m_bConnect
            // 
            this.m_bConnect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.m_bConnect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_bConnect.Location = new System.Drawing.Point(84, 11);
            this.m_bConnect.Name = "m_bConnect";
            this.m_bConnect.Size = new System.Drawing.Size(75, 23);
            this.m_bConnect.TabIndex = 1;
            this.m_bConnect.Text = "Connect";
            this.m_bConnect.UseVisualStyleBackColor = true;
            this.m_bConnect.Click += new System.EventHandler(this.m_bConnect_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.m_bExport);
            this.panel1.Controls.Add(this.m_bClear);
            this.panel1.Controls.Add(this.m_bGoto);
            this.panel1.Controls.Add(this.m_bCancel);
            this.panel1.Controls.Add(this.m_bConnect);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(8, 599);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(816, 40);
            this.panel1.TabIndex = 1;
            // 
            // m_bClear
            // 
            this.m_bClear.Location = new System.Drawing.Point(165, 11);
            this.m_bClear.Name = "m_bClear";
            this.m_bClear.Size = new System.Drawing.Size(75, 23);
            this.m_bClear.TabIndex = 2;
            this.m_bClear.Text = "Clear";
            this.m_bClear.UseVisualStyleBackColor = true;
            this.m_bClear.Click += new System.EventHandler(this.m_bClear_Click);
            // 
            // m_bExport
            // 
            this.m_bExport.Location = new System.Drawing.Point(246, 11);
            this.m_bExport.Name = "m_bExport";
            this.m_bExport.Size = new System.Drawing.Size(75, 23);
            this.m_bExport.TabIndex = 2;
            this.m_bExport.Text = "Export";
            this.m_bExport.UseVisualStyleBackColor = true;
            this.m_bExport.Click += new System.EventHandler(this.m_bExport_Click);
            // 
            // m_historyControl
            // 
            this.m_historyControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_historyControl.Location = new System.Drawing.Point(8, 8);
            this.m_historyControl.Name = "m_historyControl";
            this.m_historyControl.Size = new System.Drawing.Size(816, 591);
            this.m_historyControl.TabIndex = 0;
            this.m_historyControl.OnSelChanged += new prileno.jalraLiaCommonLib.Controls.HistoryControlSelChangedDelegate(this.m_historyControl_OnSelChanged);
            // 
            // HistoryDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_bCancel;
            this.ClientSize = new System.Drawing.Size(832, 647);
            this.Controls.Add(this.m_historyControl);
            this.Controls.Add(this.panel1);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(683, 510);
            this.Name = "HistoryDialog";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connection History";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private prileno.jalraLiaCommonLib.Controls.HistoryControl m_historyControl;
        private System.Windows.Forms.Button m_bGoto;
        private System.Windows.Forms.Button m_bCancel;
        private System.Windows.Forms.Button m_bConnect;
        private System.Windows.Forms.Button m_bExport;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button m_bClear;
    }
}
