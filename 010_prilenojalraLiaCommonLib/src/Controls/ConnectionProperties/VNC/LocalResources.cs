/*
 * Edits the local-resource settings of a VNC connection: clipboard sharing, mouse button options,
 * remote cursor handling and local cursor shape. The constructor builds the controls, fills their
 * text and combo items from resources, makes a default parameter object, then hooks focus loss on
 * every nested control. Reading Params copies the controls' state into the held parameter object;
 * assigning Params keeps the given object and pushes its values into the controls.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using DevComponents.DotNetBar;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Properties;
using System.Windows.Forms;

#endregion

namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.VNC
{
    #region Class Local Resources
    public class LocalResources : UserControl
    {
        #region Private Fileds

        /// <summary>
        /// Held parameter object; after Params is assigned it is the caller's own instance, so
        /// later reads of Params write into that same object.
        /// </summary>
        private ConnectionVNCParams m_Params;
        private IContainer components;
        private LabelX lblGeneral;
        private TableLayoutPanel tableLayoutPanel1;
        private LabelX lblMouse;
        private CheckBox chkClipboard;
        private CheckBox chk3ButtonMouseEmulation;
        private CheckBox chkSwapMouseButtons;
        private Label lblCursor;
        private Label lblLocalCursor;
        private ComboBox cbCursor;
        private ComboBox cbLocalCursor;
        
        #endregion

        #region Constructos

        public LocalResources()
        {
            // Must run first: LoadResources writes to controls that exist only after this call.
            InitializeComponent();
            LoadResources();
            m_Params = new ConnectionVNCParams();
            // Runs after m_Params is created, so a focus-loss handler never reads a null object.
            RegisterFocusLostHandlers(Controls);
        }
        /// <summary>
        /// Recurses into children before hooking the control itself, so the table panel and every
        /// control inside it are covered.
        /// </summary>
        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                RegisterFocusLostHandlers(c.Controls);
                c.LostFocus += ValueChanged;
            }
        }

        /// <summary>
        /// Reading Params is done only for its side effect of syncing the controls into m_Params;
        /// the returned value is discarded.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            ConnectionVNCParams ret = Params;
        }
        
        #endregion

        #region Private Methods

        private void LoadResources()
        {
            lblGeneral.Text = Resources.ConnectionProperties_LabelGeneral_Text;

            lblMouse.Text = Resources.ConnectionVNCProperties_LabelMouse_Text;
            lblCursor.Text = Resources.ConnectionVNCProperties_LabelCursor_Text;
            // Item order matters: Params casts the selected position straight to the enum, so the
            // items must follow the enum's integer values.
            cbCursor.Items.Clear();
            cbCursor.Items.Add(Resources.ConnectionVNCProperties_Cursor_TrackLocally_Text);
            cbCursor.Items.Add(Resources.ConnectionVNCProperties_Cursor_RemoteDeal_Text);
            cbCursor.Items.Add(Resources.ConnectionVNCProperties_Cursor_DontShow_Text);
            lblLocalCursor.Text = Resources.ConnectionVNCProperties_LabelCursorShape_Text;
            cbLocalCursor.Items.Clear();
            cbLocalCursor.Items.Add(Resources.ConnectionVNCProperties_CursorShape_NoCursor_Text);
            cbLocalCursor.Items.Add(Resources.ConnectionVNCProperties_CursorShape_DotCursor_Text);
            cbLocalCursor.Items.Add(Resources.ConnectionVNCProperties_CursorShape_NormalCursor_Text);
            chk3ButtonMouseEmulation.Text = Resources.ConnectionVNCProperties_CheckBox3Button_Text;
            chkSwapMouseButtons.Text = Resources.ConnectionVNCProperties_CheckBoxSwapButtons_Text;
            chkClipboard.Text = Resources.ConnectionVNCProperties_CheckBoxClipboard_Text;
        }

        #endregion

        #region Public Properties

        public ConnectionVNCParams Params
        {
            get
            {
                // With no item selected SelectedIndex is -1, so the enum gets -1.
                m_Params.Cursor = (VNCCursor)cbCursor.SelectedIndex;
                m_Params.CursorShape = (VNCCursorShape)cbLocalCursor.SelectedIndex;
                m_Params.Emulate3Button = chk3ButtonMouseEmulation.Checked;
                m_Params.SwapButtons = chkSwapMouseButtons.Checked;

                m_Params.Clipboard = chkClipboard.Checked;

                return m_Params;
            }
            set
            {
                m_Params = value;
                // An enum value with no matching item position makes this assignment throw
                // ArgumentOutOfRangeException.
                cbCursor.SelectedIndex = (int)value.Cursor;
                cbLocalCursor.SelectedIndex = (int)value.CursorShape;
                chk3ButtonMouseEmulation.Checked = value.Emulate3Button;
                chkSwapMouseButtons.Checked = value.SwapButtons;

                chkClipboard.Checked = value.Clipboard;
            }
        }
        
        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Table of 4 columns (15px indent, 150px label column, fill column) and 7 rows; the
        /// headings span three columns, and their text here is replaced by LoadResources.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblGeneral = new LabelX();
            this.lblMouse = new LabelX();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.chkClipboard = new CheckBox();
            this.chk3ButtonMouseEmulation = new CheckBox();
            this.chkSwapMouseButtons = new CheckBox();
            this.lblCursor = new Label();
            this.lblLocalCursor = new Label();
            this.cbCursor = new ComboBox();
            this.cbLocalCursor = new ComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblGeneral
            // 
            this.lblGeneral.BackgroundStyle.Class = "";
            this.lblGeneral.BackgroundStyle.CornerType = eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblGeneral, 3);
            this.lblGeneral.Dock = DockStyle.Fill;
            this.lblGeneral.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblGeneral.Location = new Point(3, 3);
            this.lblGeneral.Name = "lblGeneral";
            this.lblGeneral.Size = new Size(425, 29);
            this.lblGeneral.TabIndex = 0;
            this.lblGeneral.Text = "General";
            // 
            // lblMouse
            // 
            this.lblMouse.BackgroundStyle.Class = "";
            this.lblMouse.BackgroundStyle.CornerType = eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblMouse, 3);
            this.lblMouse.Dock = DockStyle.Fill;
            this.lblMouse.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblMouse.Location = new Point(3, 65);
            this.lblMouse.Name = "lblMouse";
            this.lblMouse.Size = new Size(425, 29);
            this.lblMouse.TabIndex = 2;
            this.lblMouse.Text = "Mouse";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lblGeneral, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblMouse, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkClipboard, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.chk3ButtonMouseEmulation, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.chkSwapMouseButtons, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblCursor, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblLocalCursor, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.cbCursor, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.cbLocalCursor, 2, 6);
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel1.Size = new Size(431, 206);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // chkClipboard
            // 
            this.chkClipboard.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.chkClipboard, 2);
            this.chkClipboard.Dock = DockStyle.Fill;
            this.chkClipboard.Location = new Point(18, 38);
            this.chkClipboard.Name = "chkClipboard";
            this.chkClipboard.Size = new Size(410, 21);
            this.chkClipboard.TabIndex = 1;
            this.chkClipboard.Text = "Clipboard";
            this.chkClipboard.UseVisualStyleBackColor = true;
            // 
            // chk3ButtonMouseEmulation
            // 
            this.chk3ButtonMouseEmulation.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.chk3ButtonMouseEmulation, 2);
            this.chk3ButtonMouseEmulation.Dock = DockStyle.Fill;
            this.chk3ButtonMouseEmulation.Location = new Point(18, 100);
            this.chk3ButtonMouseEmulation.Name = "chk3ButtonMouseEmulation";
            this.chk3ButtonMouseEmulation.Size = new Size(410, 21);
            this.chk3ButtonMouseEmulation.TabIndex = 3;
            this.chk3ButtonMouseEmulation.Text = "3-button mouse emulation";
            this.chk3ButtonMouseEmulation.UseVisualStyleBackColor = true;
            // 
            // chkSwapMouseButtons
            // 
            this.chkSwapMouseButtons.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.chkSwapMouseButtons, 2);
            this.chkSwapMouseButtons.Dock = DockStyle.Fill;
            this.chkSwapMouseButtons.Location = new Point(18, 127);
            this.chkSwapMouseButtons.Name = "chkSwapMouseButtons";
            this.chkSwapMouseButtons.Size = new Size(410, 21);
            this.chkSwapMouseButtons.TabIndex = 4;
            this.chkSwapMouseButtons.Text = "Swap mouse buttons 2 and 3";
            this.chkSwapMouseButtons.UseVisualStyleBackColor = true;
            // 
            // lblCursor
            // 
            this.lblCursor.AutoSize = true;
            this.lblCursor.Dock = DockStyle.Fill;
            this.lblCursor.Location = new Point(18, 151);
            this.lblCursor.Name = "lblCursor";
            this.lblCursor.Size = new Size(144, 27);
            this.lblCursor.TabIndex = 5;
            this.lblCursor.Text = "Cursor:";
            this.lblCursor.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblLocalCursor
            // 
            this.lblLocalCursor.AutoSize = true;
            this.lblLocalCursor.Dock = DockStyle.Fill;
            this.lblLocalCursor.Location = new Point(18, 178);
            this.lblLocalCursor.Name = "lblLocalCursor";
            this.lblLocalCursor.Size = new Size(144, 28);
            this.lblLocalCursor.TabIndex = 7;
            this.lblLocalCursor.Text = "Local cursor shape:";
            this.lblLocalCursor.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cbCursor
            // 
            this.cbCursor.Dock = DockStyle.Fill;
            this.cbCursor.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCursor.DropDownWidth = 225;
            this.cbCursor.FormattingEnabled = true;
            this.cbCursor.Location = new Point(168, 154);
            this.cbCursor.Name = "cbCursor";
            this.cbCursor.Size = new Size(260, 21);
            this.cbCursor.TabIndex = 6;
            // 
            // cbLocalCursor
            // 
            this.cbLocalCursor.Dock = DockStyle.Fill;
            this.cbLocalCursor.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbLocalCursor.FormattingEnabled = true;
            this.cbLocalCursor.Location = new Point(168, 181);
            this.cbLocalCursor.Name = "cbLocalCursor";
            this.cbLocalCursor.Size = new Size(260, 21);
            this.cbLocalCursor.TabIndex = 8;
            // 
            // LocalResources
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "LocalResources";
            this.Size = new Size(431, 206);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
    #endregion
}
