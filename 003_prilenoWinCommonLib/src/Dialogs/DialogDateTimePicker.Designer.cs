using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace prileno.WinCommonLib.Dialogs
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class DialogDateTimePicker : System.Windows.Forms.Form
	{
		//Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label _labelTime;
		private System.Windows.Forms.DateTimePicker _dateTimePickerTime;
		private System.Windows.Forms.Label _labelDate;
		private System.Windows.Forms.Button _buttonOK;
		private System.Windows.Forms.Button _buttonClear;
		private System.Windows.Forms.Button _buttonCancel;
		private System.Windows.Forms.DateTimePicker _dateTimePickerDate;
		private System.Windows.Forms.GroupBox _groupBox;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            this.labelTime = new System.Windows.Forms.Label();
            this.dateTimePickerTime = new System.Windows.Forms.DateTimePicker();
            this.labelDate = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.dateTimePickerDate = new System.Windows.Forms.DateTimePicker();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTime
            // 
            this.labelTime.Location = new System.Drawing.Point(40, 48);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(48, 16);
            this.labelTime.TabIndex = 2;
            this.labelTime.Text = "Time:";
            this.labelTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dateTimePickerTime
            // 
            this.dateTimePickerTime.CustomFormat = "";
            this.dateTimePickerTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerTime.Location = new System.Drawing.Point(88, 48);
            this.dateTimePickerTime.Name = "dateTimePickerTime";
            this.dateTimePickerTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dateTimePickerTime.ShowUpDown = true;
            this.dateTimePickerTime.Size = new System.Drawing.Size(88, 20);
            this.dateTimePickerTime.TabIndex = 4;
            // 
            // labelDate
            // 
            this.labelDate.Location = new System.Drawing.Point(40, 16);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new System.Drawing.Size(48, 23);
            this.labelDate.TabIndex = 0;
            this.labelDate.Text = "Date:";
            this.labelDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(92, 100);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 14;
            this.buttonOK.Text = "OK";
            // 
            // buttonClear
            // 
            this.buttonClear.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonClear.Location = new System.Drawing.Point(12, 100);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(75, 23);
            this.buttonClear.TabIndex = 13;
            this.buttonClear.Text = "Clear";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(172, 100);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 15;
            this.buttonCancel.Text = "Cancel";
            // 
            // dateTimePickerDate
            // 
            this.dateTimePickerDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerDate.Location = new System.Drawing.Point(88, 16);
            this.dateTimePickerDate.Name = "dateTimePickerDate";
            this.dateTimePickerDate.Size = new System.Drawing.Size(88, 20);
            this.dateTimePickerDate.TabIndex = 3;
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.dateTimePickerDate);
            this.groupBox.Controls.Add(this.labelDate);
            this.groupBox.Controls.Add(this.labelTime);
            this.groupBox.Controls.Add(this.dateTimePickerTime);
            this.groupBox.Location = new System.Drawing.Point(12, 12);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(232, 80);
            this.groupBox.TabIndex = 16;
            this.groupBox.TabStop = false;
            // 
            // DialogDateTimePicker
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(255, 133);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.groupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DialogDateTimePicker";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DialogDateTimePicker";
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		private System.Windows.Forms.Label labelTime {
			get { return _labelTime; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { _labelTime = value; }
		}
		public virtual System.Windows.Forms.DateTimePicker dateTimePickerTime {
			get { return _dateTimePickerTime; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { _dateTimePickerTime = value; }
		}
		private System.Windows.Forms.Label labelDate {
			get { return _labelDate; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { _labelDate = value; }
		}
		private System.Windows.Forms.Button buttonOK {
			get { return _buttonOK; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { _buttonOK = value; }
		}
		private System.Windows.Forms.Button buttonClear {
			get { return _buttonClear; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { _buttonClear = value; }
		}
		private System.Windows.Forms.Button buttonCancel {
			get { return _buttonCancel; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { _buttonCancel = value; }
		}
		public virtual System.Windows.Forms.DateTimePicker dateTimePickerDate {
			get { return _dateTimePickerDate; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { _dateTimePickerDate = value; }
		}
		private System.Windows.Forms.GroupBox groupBox {
			get { return _groupBox; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { _groupBox = value; }
		}
	}
}
