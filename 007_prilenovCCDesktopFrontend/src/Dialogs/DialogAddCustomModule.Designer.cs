namespace prileno.vCCDesktopFrontend.Dialogs
{
  partial class DialogAddCustomModule
  {
    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonBrowseDll = new System.Windows.Forms.Button();
      this.textBoxDllName = new System.Windows.Forms.TextBox();
      this.labelDllName = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // buttonOK
      // 
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOK.Location = new System.Drawing.Point(316, 58);
      this.buttonOK.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(75, 23);
      this.buttonOK.TabIndex = 1;
      this.buttonOK.Text = "OK";
      this.buttonOK.UseVisualStyleBackColor = true;
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(394, 58);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(75, 23);
      this.buttonCancel.TabIndex = 0;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      // 
      // buttonBrowseDll
      // 
      this.buttonBrowseDll.Location = new System.Drawing.Point(379, 13);
      this.buttonBrowseDll.Name = "buttonBrowseDll";
      this.buttonBrowseDll.Size = new System.Drawing.Size(90, 23);
      this.buttonBrowseDll.TabIndex = 12;
      this.buttonBrowseDll.Text = "...";
      this.buttonBrowseDll.UseVisualStyleBackColor = true;
      this.buttonBrowseDll.Click += new System.EventHandler(this.buttonBrowseDll_Click);
      // 
      // textBoxDllName
      // 
      this.textBoxDllName.Location = new System.Drawing.Point(102, 15);
      this.textBoxDllName.Name = "textBoxDllName";
      this.textBoxDllName.Size = new System.Drawing.Size(271, 20);
      this.textBoxDllName.TabIndex = 11;
      this.textBoxDllName.TextChanged += new System.EventHandler(this.textBoxDllName_TextChanged);
      // 
      // labelDllName
      // 
      this.labelDllName.AutoSize = true;
      this.labelDllName.Location = new System.Drawing.Point(11, 18);
      this.labelDllName.Name = "labelDllName";
      this.labelDllName.Size = new System.Drawing.Size(53, 13);
      this.labelDllName.TabIndex = 10;
      this.labelDllName.Text = "Dll-Name:";
      // 
      // DialogAddCustomModule
      // 
      this.AcceptButton = this.buttonOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(477, 89);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.buttonBrowseDll);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.textBoxDllName);
      this.Controls.Add(this.labelDllName);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.HelpButton = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "DialogAddCustomModule";
      this.Padding = new System.Windows.Forms.Padding(8);
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Add Custom Module";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonBrowseDll;
    private System.Windows.Forms.TextBox textBoxDllName;
    private System.Windows.Forms.Label labelDllName;

  }
}
