namespace prileno.vCCDesktopFrontend.Controls
{
    using prileno.CommonLib.Helper;

    partial class FindInFlexGridControl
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.labelFind              = new DevComponents.DotNetBar.LabelX();
            this.textBoxFind            = new DevComponents.DotNetBar.Controls.TextBoxX();
            //
            // panel2
            //
            System.Windows.Forms.Panel panel2 = new System.Windows.Forms.Panel();
            panel2.Dock                 = System.Windows.Forms.DockStyle.Left;
            panel2.Location             = new System.Drawing.Point(1050, 0);
            panel2.Name                 = "panel2";
            panel2.Size                 = new System.Drawing.Size(10, 23);
            panel2.TabIndex             = 25;
            
            
            this.comboBoxFind           = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.dateTimeInputFind      = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.labelLike              = new DevComponents.DotNetBar.LabelX();
            this.comboBoxHeaderColumns  = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.buttonFind             = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInputFind)).BeginInit();
            this.SuspendLayout();
            // 
            // labelFind
            // 
            // 
            // 
            // 
            this.labelFind.BackgroundStyle.Class    = "";
            this.labelFind.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelFind.Dock                     = System.Windows.Forms.DockStyle.Left;
            this.labelFind.Location                 = new System.Drawing.Point(0, 0);
            this.labelFind.Name                     = "labelFind";
            this.labelFind.Size                     = new System.Drawing.Size(75, 23);
            this.labelFind.TabIndex                 = 19;
            this.labelFind.Text                     = "Find";
            // 
            // textBoxFind
            // 
            // 
            // 
            // 
            this.textBoxFind.Border.Class               = "TextBoxBorder";
            this.textBoxFind.Border.CornerType          = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxFind.Dock                       = System.Windows.Forms.DockStyle.Left;
            this.textBoxFind.Location                   = new System.Drawing.Point(75, 0);
            this.textBoxFind.Name                       = "textBoxFind";
            this.textBoxFind.Size                       = new System.Drawing.Size(250, 20);
            this.textBoxFind.TabIndex                   = 20;
            // 
            // comboBoxFind
            // 
            this.comboBoxFind.DisplayMember             = "Text";
            this.comboBoxFind.Dock                      = System.Windows.Forms.DockStyle.Left;
            this.comboBoxFind.DrawMode                  = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxFind.DropDownStyle             = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFind.FormattingEnabled         = true;
            this.comboBoxFind.ItemHeight                = 14;
            this.comboBoxFind.Location                  = new System.Drawing.Point(325, 0);
            this.comboBoxFind.Name                      = "comboBoxFind";
            this.comboBoxFind.Size                      = new System.Drawing.Size(250, 20);
            this.comboBoxFind.Style                     = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.comboBoxFind.TabIndex                  = 21;
            // 
            // dateTimeInputFind
            // 
            // 
            // 
            // 
            this.dateTimeInputFind.BackgroundStyle.Class    = "DateTimeInputBackground";
            this.dateTimeInputFind.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInputFind.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dateTimeInputFind.ButtonDropDown.Visible  = true;
            this.dateTimeInputFind.Dock                 = System.Windows.Forms.DockStyle.Left;
            this.dateTimeInputFind.Location             = new System.Drawing.Point(575, 0);
            // 
            // 
            // 
            this.dateTimeInputFind.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
            // 
            // 
            // 
            this.dateTimeInputFind.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.dateTimeInputFind.MonthCalendar.BackgroundStyle.Class = "";
            this.dateTimeInputFind.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInputFind.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dateTimeInputFind.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dateTimeInputFind.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInputFind.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dateTimeInputFind.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dateTimeInputFind.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.dateTimeInputFind.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dateTimeInputFind.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.dateTimeInputFind.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInputFind.MonthCalendar.DisplayMonth = new System.DateTime(2010, 11, 1, 0, 0, 0, 0);
            this.dateTimeInputFind.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dateTimeInputFind.MonthCalendar.MarkedDates = new System.DateTime[0];
            this.dateTimeInputFind.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
            // 
            // 
            // 
            this.dateTimeInputFind.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.dateTimeInputFind.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInputFind.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.dateTimeInputFind.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.dateTimeInputFind.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInputFind.MonthCalendar.TodayButtonVisible = true;
            this.dateTimeInputFind.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this.dateTimeInputFind.Name = "dateTimeInputFind";
            this.dateTimeInputFind.Size = new System.Drawing.Size(250, 20);
            this.dateTimeInputFind.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.dateTimeInputFind.TabIndex = 22;
            // 
            // labelLike
            // 
            // 
            // 
            // 
            this.labelLike.BackgroundStyle.Class    = "";
            this.labelLike.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelLike.Dock                     = System.Windows.Forms.DockStyle.Left;
            this.labelLike.Location                 = new System.Drawing.Point(825, 0);
            this.labelLike.Name                     = "labelLike";
            this.labelLike.PaddingLeft              = 10;
            this.labelLike.Size                     = new System.Drawing.Size(75, 23);
            this.labelLike.TabIndex                 = 23;
            this.labelLike.Text                     = "in";
            // 
            // comboBoxHeaderColumns
            // 
            this.comboBoxHeaderColumns.DisplayMember= "Text";
            this.comboBoxHeaderColumns.Dock                     = System.Windows.Forms.DockStyle.Left;
            this.comboBoxHeaderColumns.DrawMode                 = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxHeaderColumns.DropDownStyle            = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHeaderColumns.FormattingEnabled        = true;
            this.comboBoxHeaderColumns.ItemHeight               = 14;
            this.comboBoxHeaderColumns.Location                 = new System.Drawing.Point(900, 0);
            this.comboBoxHeaderColumns.Name                     = "comboBoxHeaderColumns";
            this.comboBoxHeaderColumns.Size                     = new System.Drawing.Size(150, 20);
            this.comboBoxHeaderColumns.Style                    = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.comboBoxHeaderColumns.TabIndex                 = 24;
            this.comboBoxHeaderColumns.SelectedIndexChanged     += new System.EventHandler(this.comboBoxHeaderColumns_SelectedIndexChanged);
            // 
            // buttonFind
            // 
            this.buttonFind.AccessibleRole  = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonFind.ColorTable      = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonFind.Dock            = System.Windows.Forms.DockStyle.Left;
            this.buttonFind.Location        = new System.Drawing.Point(1060, 0);
            this.buttonFind.Name            = "buttonFind";
            this.buttonFind.Size            = new System.Drawing.Size(75, 23);
            this.buttonFind.Style           = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonFind.TabIndex        = 26;
            this.buttonFind.Text            = "Find";
            // 
            // FindInFlexGridControl
            // 
            this.AutoScaleDimensions    = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode          = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonFind);
            this.Controls.Add(panel2);
            this.Controls.Add(this.comboBoxHeaderColumns);
            this.Controls.Add(this.labelLike);
            this.Controls.Add(this.dateTimeInputFind);
            this.Controls.Add(this.comboBoxFind);
            this.Controls.Add(this.textBoxFind);
            this.Controls.Add(this.labelFind);
            this.Name                   = "FindInFlexGridControl";
            this.Size                   = new System.Drawing.Size(1093, 23);
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInputFind)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelFind;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxFind;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxFind;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeInputFind;
        private DevComponents.DotNetBar.LabelX labelLike;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxHeaderColumns;
        public  DevComponents.DotNetBar.ButtonX buttonFind;
    }
}
