/*
 * Shows an error dialog with the SQL file name, the failing statement and the error text, and
 * fills all captions from resources in the constructor. The three buttons record a choice in
 * CloseWindow and close the form, so the caller reads that code to decide what to do next. There
 * is no control box, so the buttons and the Escape key are the ways to close it.
 */
using System;
using System.Windows.Forms;
using System.Text;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCAPI.Resources;

namespace prileno.vCCCommonLib.Dialogs
{
    public class MySqlError : Form
    {
        private Label labelSqlStatement;
        private TextBox textBoxSqlStatement;
        private TextBox textBoxError;
        private Label labelSqlErrorMessage;
        private Button buttonIgnore;
        private Button buttonTryAgain;
        private Button buttonCancel;
        /// <summary>
        /// Choice code: 1 try again, 2 ignore, 0 cancel. As an int field it starts at 0, so it
        /// reads 0 until a button sets it.
        /// </summary>
        private int m_CloseWindow;
        private Label labelSqlFile;
        private TextBox textBoxSqlFile;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public int CloseWindow
        {
            get { return m_CloseWindow; }
        }

        public MySqlError(string sqlCommand, string errorText, string sqlFileName)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            textBoxError.Text = errorText;
            textBoxSqlStatement.Text = sqlCommand;
            textBoxSqlFile.Text = sqlFileName;
            this.Text = GetResources.Res("DialogSqlError.Title.Text");
            labelSqlFile.Text = GetResources.Res("DialogSqlError.LabelSqlFile.Text");
            labelSqlStatement.Text = GetResources.Res("DialogSqlError.LabelSqlStatement.Text");
            labelSqlErrorMessage.Text = GetResources.Res("DialogSqlError.LabelSqlErrorMessage.Text");
            this.buttonCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);
            this.buttonIgnore.Text = GetResources.Res("DialogSqlError.ButtonIgnore.Text");
            this.buttonTryAgain.Text = GetResources.Res("DialogSqlError.ButtonRetry.Text");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelSqlStatement = new System.Windows.Forms.Label();
            this.textBoxSqlStatement = new System.Windows.Forms.TextBox();
            this.textBoxError = new System.Windows.Forms.TextBox();
            this.labelSqlErrorMessage = new System.Windows.Forms.Label();
            this.buttonIgnore = new System.Windows.Forms.Button();
            this.buttonTryAgain = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelSqlFile = new System.Windows.Forms.Label();
            this.textBoxSqlFile = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelSqlStatement
            // 
            this.labelSqlStatement.Location = new System.Drawing.Point(16, 80);
            this.labelSqlStatement.Name = "labelSqlStatement";
            this.labelSqlStatement.Size = new System.Drawing.Size(328, 16);
            this.labelSqlStatement.TabIndex = 2;
            this.labelSqlStatement.Text = "Folgendes Sql-Statement konnte nicht ausgeführt werden";
            // 
            // textBoxSqlStatement
            // 
            this.textBoxSqlStatement.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
            this.textBoxSqlStatement.Location = new System.Drawing.Point(16, 104);
            this.textBoxSqlStatement.Multiline = true;
            this.textBoxSqlStatement.Name = "textBoxSqlStatement";
            this.textBoxSqlStatement.ReadOnly = true;
            this.textBoxSqlStatement.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxSqlStatement.Size = new System.Drawing.Size(432, 56);
            this.textBoxSqlStatement.TabIndex = 3;
            // 
            // textBoxError
            // 
            this.textBoxError.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.textBoxError.Location = new System.Drawing.Point(16, 200);
            this.textBoxError.Multiline = true;
            this.textBoxError.Name = "textBoxError";
            this.textBoxError.ReadOnly = true;
            this.textBoxError.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxError.Size = new System.Drawing.Size(432, 56);
            this.textBoxError.TabIndex = 5;
            // 
            // labelSqlErrorMessage
            // 
            this.labelSqlErrorMessage.Location = new System.Drawing.Point(16, 176);
            this.labelSqlErrorMessage.Name = "labelSqlErrorMessage";
            this.labelSqlErrorMessage.Size = new System.Drawing.Size(328, 16);
            this.labelSqlErrorMessage.TabIndex = 4;
            this.labelSqlErrorMessage.Text = "und erzeugte die Fehlermeldung";
            // 
            // buttonIgnore
            // 
            this.buttonIgnore.Location = new System.Drawing.Point(40, 264);
            this.buttonIgnore.Name = "buttonIgnore";
            this.buttonIgnore.Size = new System.Drawing.Size(96, 23);
            this.buttonIgnore.TabIndex = 6;
            this.buttonIgnore.Text = "Ignorieren";
            this.buttonIgnore.Click += new System.EventHandler(this.buttonIgnore_Click);
            // 
            // buttonTryAgain
            // 
            this.buttonTryAgain.Location = new System.Drawing.Point(184, 264);
            this.buttonTryAgain.Name = "buttonTryAgain";
            this.buttonTryAgain.Size = new System.Drawing.Size(96, 23);
            this.buttonTryAgain.TabIndex = 7;
            this.buttonTryAgain.Text = "Wiederholen";
            this.buttonTryAgain.Click += new System.EventHandler(this.buttonTryAgain_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(328, 264);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(96, 23);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelSqlFile
            // 
            this.labelSqlFile.Location = new System.Drawing.Point(16, 16);
            this.labelSqlFile.Name = "labelSqlFile";
            this.labelSqlFile.Size = new System.Drawing.Size(328, 16);
            this.labelSqlFile.TabIndex = 0;
            this.labelSqlFile.Text = "Sql-File, in dem der Fehler aufgetreten ist";
            // 
            // textBoxSqlFile
            // 
            this.textBoxSqlFile.Location = new System.Drawing.Point(16, 40);
            this.textBoxSqlFile.Name = "textBoxSqlFile";
            this.textBoxSqlFile.ReadOnly = true;
            this.textBoxSqlFile.Size = new System.Drawing.Size(424, 20);
            this.textBoxSqlFile.TabIndex = 1;
            // 
            // MySqlError
            // 
            this.AcceptButton = this.buttonTryAgain;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(464, 293);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxSqlFile);
            this.Controls.Add(this.labelSqlFile);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonTryAgain);
            this.Controls.Add(this.buttonIgnore);
            this.Controls.Add(this.labelSqlErrorMessage);
            this.Controls.Add(this.textBoxError);
            this.Controls.Add(this.textBoxSqlStatement);
            this.Controls.Add(this.labelSqlStatement);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MySqlError";
            this.ShowInTaskbar = false;
            this.Text = "Error in Sql-Statement";
            this.Load += new System.EventHandler(this.MySqlError_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void MySqlError_Load(object sender, EventArgs e)
        {
        }

        private void buttonIgnore_Click(object sender, EventArgs e)
        {
            // The button has no DialogResult of its own, so Close is what ends the dialog here.
            m_CloseWindow = 2;
            this.Close();
        }

        private void buttonTryAgain_Click(object sender, EventArgs e)
        {
            m_CloseWindow = 1;
            this.Close();
        }

        /// <summary>
        /// Cancel asks for confirmation first. The button's designer-set DialogResult would
        /// otherwise close a modal form after the click, so if the user declines, resetting
        /// DialogResult to None keeps the dialog open. Escape also reaches this handler through
        /// CancelButton.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(this, GetResources.ResError("SqlError.CancelWarning.Text"),
                ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxErrorTitle),
                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (result == DialogResult.OK)
            {
                m_CloseWindow = 0;
                this.Close();
            }
            else
                this.DialogResult = DialogResult.None;
        }
    }
}
