/*
 * A Windows Forms user control that lists connection history records in a grid and filters them by
 * connection name, server name and a day range. The constructor builds the controls, sets
 * localized captions and grid styles, loads the history list once from the store provider, and
 * fills the grid newest first. Every filter change rebuilds the grid from the cached list
 * m_History, not from the store. m_NotInitialized stops a fill while the date pickers are first
 * set. Each fill suppresses the grid's selection events and then raises OnSelChanged once, and
 * callers read the current row through the Selected properties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using System.Text;


using prileno.vCCCommonLib.Factory.Preferences;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Properties;

namespace prileno.jalraLiaCommonLib.Controls
{
    public class HistoryControl : UserControl
    {
        /// <summary>
        /// Raised with no arguments from m_historyFlexGrid_SelChange, but not while a fill is under
        /// way.
        /// </summary>
        public event HistoryControlSelChangedDelegate OnSelChanged;

        /// <summary>
        /// Column name that SetFlexGridStyle leaves out when it gives non-editable columns the
        /// fixed colors.
        /// </summary>
        public const string vCC_GROUPING_COLUMN = "vCCGroupingColumn";

        private IContainer components;
        private C1.Win.C1FlexGrid.C1FlexGrid m_historyFlexGrid;
        private Panel panelFilter;
        private Label label4;
        private Label label2;
        private DateTimePicker m_endDateTimePicker;
        private TextBox m_tbConnNameFilter;
        private Label label3;
        private Label label1;
        private TextBox m_tbSrvNameFilter;
        private DateTimePicker m_startDateTimePicker;
        private Panel panel12;
        private Panel panelFilterSeperator;

        /// <summary>
        /// Cached records that every fill filters. Set by the constructor, replaced with an empty
        /// list by ClearHistory, and null if no store provider exists.
        /// </summary>
        private List<HistoryParams> m_History;
        /// <summary>
        /// True while FillHistoryFlexGrid resets and adds rows, so the grid's own SelChange events
        /// during the rebuild do not reach OnSelChanged.
        /// </summary>
        private bool m_SuppressSelChanged;

        /// <summary>
        /// Stays true until the end picker has its first value, so the fill that its ValueChanged
        /// triggers returns at once.
        /// </summary>
        private bool m_NotInitialized = true;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HistoryControl));
            m_historyFlexGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
            panelFilter = new Panel();
            m_tbSrvNameFilter = new TextBox();
            label4 = new Label();
            label2 = new Label();
            m_endDateTimePicker = new DateTimePicker();
            m_tbConnNameFilter = new TextBox();
            label3 = new Label();
            label1 = new Label();
            m_startDateTimePicker = new DateTimePicker();
            panel12 = new Panel();
            panelFilterSeperator = new Panel();
            ((ISupportInitialize)m_historyFlexGrid).BeginInit();
            panelFilter.SuspendLayout();
            panel12.SuspendLayout();
            SuspendLayout();
            // 
            // m_historyFlexGrid
            // 
            m_historyFlexGrid.AllowEditing = false;
            m_historyFlexGrid.BackColor = SystemColors.Window;
            m_historyFlexGrid.ColumnInfo = resources.GetString("m_historyFlexGrid.ColumnInfo");
            m_historyFlexGrid.Dock = DockStyle.Fill;
            m_historyFlexGrid.ExtendLastCol = true;
            m_historyFlexGrid.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            m_historyFlexGrid.Location = new Point(0, 68);
            m_historyFlexGrid.Name = "m_historyFlexGrid";
            m_historyFlexGrid.Rows.Count = 1;
            m_historyFlexGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            m_historyFlexGrid.ShowCursor = true;
            m_historyFlexGrid.Size = new Size(800, 532);
            m_historyFlexGrid.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("m_historyFlexGrid.Styles"));
            m_historyFlexGrid.TabIndex = 2;
            m_historyFlexGrid.SelChange += new EventHandler(m_historyFlexGrid_SelChange);
            // 
            // panelFilter
            // 
            panelFilter.BorderStyle = BorderStyle.Fixed3D;
            panelFilter.Controls.Add(m_tbSrvNameFilter);
            panelFilter.Controls.Add(label4);
            panelFilter.Controls.Add(label2);
            panelFilter.Controls.Add(m_endDateTimePicker);
            panelFilter.Controls.Add(m_tbConnNameFilter);
            panelFilter.Controls.Add(label3);
            panelFilter.Controls.Add(label1);
            panelFilter.Controls.Add(m_startDateTimePicker);
            panelFilter.Dock = DockStyle.Top;
            panelFilter.Location = new Point(0, 0);
            panelFilter.Name = "panelFilter";
            panelFilter.Padding = new Padding(8);
            panelFilter.Size = new Size(800, 60);
            panelFilter.TabIndex = 0;
            // 
            // m_tbSrvNameFilter
            // 
            m_tbSrvNameFilter.Location = new Point(307, 32);
            m_tbSrvNameFilter.Name = "m_tbSrvNameFilter";
            m_tbSrvNameFilter.Size = new Size(280, 20);
            m_tbSrvNameFilter.TabIndex = 3;
            m_tbSrvNameFilter.TextChanged += new EventHandler(m_tbSrvNameFilter_TextChanged);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(604, 35);
            label4.Name = "label4";
            label4.Size = new Size(23, 13);
            label4.TabIndex = 6;
            label4.Text = "To:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(304, 16);
            label2.Name = "label2";
            label2.Size = new Size(72, 13);
            label2.TabIndex = 2;
            label2.Text = "Server Name:";
            // 
            // m_endDateTimePicker
            // 
            m_endDateTimePicker.Format = DateTimePickerFormat.Short;
            m_endDateTimePicker.Location = new Point(645, 32);
            m_endDateTimePicker.Name = "m_endDateTimePicker";
            m_endDateTimePicker.Size = new Size(118, 20);
            m_endDateTimePicker.TabIndex = 7;
            m_endDateTimePicker.Value = new DateTime(2008, 1, 28, 10, 24, 33, 181);
            m_endDateTimePicker.ValueChanged += new EventHandler(m_endDateTimePicker_ValueChanged);
            // 
            // m_tbConnNameFilter
            // 
            m_tbConnNameFilter.Location = new Point(11, 32);
            m_tbConnNameFilter.Name = "m_tbConnNameFilter";
            m_tbConnNameFilter.Size = new Size(280, 20);
            m_tbConnNameFilter.TabIndex = 1;
            m_tbConnNameFilter.TextChanged += new EventHandler(m_tbConnNameFilter_TextChanged);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(604, 10);
            label3.Name = "label3";
            label3.Size = new Size(33, 13);
            label3.TabIndex = 4;
            label3.Text = "From:";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(11, 16);
            label1.Name = "label1";
            label1.Size = new Size(95, 13);
            label1.TabIndex = 0;
            label1.Text = "Connection Name:";
            // 
            // m_startDateTimePicker
            // 
            m_startDateTimePicker.Format = DateTimePickerFormat.Short;
            m_startDateTimePicker.Location = new Point(645, 6);
            m_startDateTimePicker.Name = "m_startDateTimePicker";
            m_startDateTimePicker.Size = new Size(118, 20);
            m_startDateTimePicker.TabIndex = 5;
            m_startDateTimePicker.Value = new DateTime(2008, 1, 18, 10, 24, 33, 214);
            m_startDateTimePicker.ValueChanged += new EventHandler(m_startDateTimePicker_ValueChanged);
            // 
            // panel12
            // 
            panel12.Controls.Add(m_historyFlexGrid);
            panel12.Controls.Add(panelFilterSeperator);
            panel12.Controls.Add(panelFilter);
            panel12.Dock = DockStyle.Fill;
            panel12.Location = new Point(0, 0);
            panel12.Name = "panel12";
            panel12.Size = new Size(800, 600);
            panel12.TabIndex = 25;
            // 
            // panelFilterSeperator
            // 
            panelFilterSeperator.Dock = DockStyle.Top;
            panelFilterSeperator.Location = new Point(0, 60);
            panelFilterSeperator.Name = "panelFilterSeperator";
            panelFilterSeperator.Size = new Size(800, 8);
            panelFilterSeperator.TabIndex = 1;
            // 
            // HistoryControl
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(panel12);
            Name = "HistoryControl";
            Size = new Size(800, 600);
            ((ISupportInitialize)m_historyFlexGrid).EndInit();
            panelFilter.ResumeLayout(false);
            panelFilter.PerformLayout();
            panel12.ResumeLayout(false);
            ResumeLayout(false);
        }

        public HistoryControl()
        {
            InitializeComponent();
            LoadResources();

            // This replaces the designer value, so ValueChanged fires. The start picker is still
            // earlier, so nothing is swapped, and the fill returns early because m_NotInitialized
            // is still true.
            m_endDateTimePicker.Value = DateTime.Today;
            m_NotInitialized = false;
            // The flag is now cleared, so this change runs a real fill. m_History is still null,
            // so the fill only cuts the grid back to its header row.
            m_startDateTimePicker.Value = DateTime.Today - new TimeSpan(14, 0, 0, 0);

            SetFlexGridStyle();

            // Without a provider, m_History stays null and the grid keeps only its header row.
            if (StoreManager.StoreProvider != null)
            {
                StoreManager.StoreProvider.OpenConnection();
                m_History = StoreManager.StoreProvider.GetHistory();
                StoreManager.StoreProvider.CloseConnection();

                FillHistoryFlexGrid();

                // Only this first load is sorted by Date descending. Later fills add rows in
                // m_History order.
                m_historyFlexGrid.Sort(C1.Win.C1FlexGrid.SortFlags.Descending, m_historyFlexGrid.Cols["Date"].Index);

                // Row 0 is the header, so a count above 1 means at least one record passed the
                // filters. The first record gets selected.
                if (m_historyFlexGrid.Rows.Count > 1)
                {
                    m_historyFlexGrid.Select(1, 0);
                }
            }
        }

        private void LoadResources()
        {
            label1.Text = Resources.History_ConnectionName_Text;
            label2.Text = Resources.History_ComputerName_Text;
            label3.Text = Resources.History_From_Text;
            label4.Text = Resources.History_To_Text;
            m_historyFlexGrid.Cols["ConnectionName"].Caption = Resources.History_FlexGrid_ConnectionName_Text;
            m_historyFlexGrid.Cols["ServerName"].Caption = Resources.History_FlexGrid_ComputerName_Text;
            m_historyFlexGrid.Cols["Protocol"].Caption = Resources.History_FlexGrid_Protocol_Text;
            m_historyFlexGrid.Cols["UserName"].Caption = Resources.History_FlexGrid_UserName_Text;
            m_historyFlexGrid.Cols["ConsoleUser"].Caption = Resources.History_FlexGrid_ConsoleUser_Text;
            // The ConsoleUser column shows only when this preference is on.
            m_historyFlexGrid.Cols["ConsoleUser"].Visible = GetPreferences.GetValueAsBoolean(PreferencesTypes.ConsoleMessaging_ShowMessagingButtons);

            m_historyFlexGrid.Cols["Operation"].Caption = Resources.History_FlexGrid_Operation_Text;
            m_historyFlexGrid.Cols["Date"].Caption = Resources.History_FlexGrid_Date_Text;
        }

        /// <summary>
        /// Calls the store provider with no null check, so StoreManager.StoreProvider must be set.
        /// After the store is cleared, the cache is emptied and the grid refilled, which leaves
        /// only the header row.
        /// </summary>
        public void ClearHistory()
        {
            StoreManager.StoreProvider.OpenConnection();
            StoreManager.StoreProvider.ClearHistory(0, DateTime.MinValue);
            StoreManager.StoreProvider.CloseConnection();
            m_History = new List<HistoryParams>();

            FillHistoryFlexGrid();
        }

        public static Color FLEXGRID_FIXED_BACKCOLOR { get { return SystemColors.ControlLight; } }
        public static Color FLEXGRID_FIXED_FORECOLOR { get { return SystemColors.ControlText; } }
        public static Color FLEXGRID_FIXED_BORDERCOLOR { get { return SystemColors.ControlDark; } }

        public static Color FLEXGRID_NORMAL_BACKCOLOR { get { return SystemColors.Window; } }
        public static Color FLEXGRID_NORMAL_FORECOLOR { get { return SystemColors.WindowText; } }
        public static Color FLEXGRID_NORMAL_BORDERCOLOR { get { return SystemColors.ControlDark; } }

        public static Color FLEXGRID_SUBTOTAL0_BACKCOLOR { get { return SystemColors.Info; } }
        public static Color FLEXGRID_SUBTOTAL0_FORECOLOR { get { return SystemColors.InfoText; } }
        public static Color FLEXGRID_SUBTOTAL0_BORDERCOLOR { get { return SystemColors.Control; } }

        /// <summary>
        /// Must run after InitializeComponent, because it changes the grid's style collection and
        /// its columns. Adds a bold HEADERROW style and applies it to row 0, column 0 and their
        /// shared cell.
        /// </summary>
        private void SetFlexGridStyle()
        {
            C1.Win.C1FlexGrid.CellStyle _HeaderRow = m_historyFlexGrid.Styles.Add("HEADERROW");

            _HeaderRow.BackColor = SystemColors.Control;
            _HeaderRow.ForeColor = SystemColors.ControlText;
            _HeaderRow.Border.Color = SystemColors.ControlDark;

            _HeaderRow.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);

            m_historyFlexGrid.Rows[0].Style = _HeaderRow;

            m_historyFlexGrid.Styles[C1.Win.C1FlexGrid.CellStyleEnum.GrandTotal].BackColor = FLEXGRID_SUBTOTAL0_BACKCOLOR;
            m_historyFlexGrid.Styles[C1.Win.C1FlexGrid.CellStyleEnum.GrandTotal].ForeColor = FLEXGRID_SUBTOTAL0_FORECOLOR;
            m_historyFlexGrid.Styles[C1.Win.C1FlexGrid.CellStyleEnum.GrandTotal].Border.Color = FLEXGRID_SUBTOTAL0_BORDERCOLOR;
            m_historyFlexGrid.Styles[C1.Win.C1FlexGrid.CellStyleEnum.GrandTotal].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;

            m_historyFlexGrid.Styles[C1.Win.C1FlexGrid.CellStyleEnum.Subtotal0].BackColor = FLEXGRID_SUBTOTAL0_BACKCOLOR;
            m_historyFlexGrid.Styles[C1.Win.C1FlexGrid.CellStyleEnum.Subtotal0].ForeColor = FLEXGRID_SUBTOTAL0_FORECOLOR;
            m_historyFlexGrid.Styles[C1.Win.C1FlexGrid.CellStyleEnum.Subtotal0].Border.Color = FLEXGRID_SUBTOTAL0_BORDERCOLOR;
            m_historyFlexGrid.Styles[C1.Win.C1FlexGrid.CellStyleEnum.Subtotal0].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;

            m_historyFlexGrid.Styles["Fixed"].BackColor = FLEXGRID_FIXED_BACKCOLOR;
            m_historyFlexGrid.Styles["Fixed"].ForeColor = FLEXGRID_FIXED_FORECOLOR;
            m_historyFlexGrid.Styles["Fixed"].Border.Color = FLEXGRID_FIXED_BORDERCOLOR;
            m_historyFlexGrid.Styles["Fixed"].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;

            m_historyFlexGrid.Styles["Normal"].BackColor = FLEXGRID_NORMAL_BACKCOLOR;
            m_historyFlexGrid.Styles["Normal"].ForeColor = FLEXGRID_NORMAL_FORECOLOR;
            m_historyFlexGrid.Styles["Normal"].Border.Color = FLEXGRID_NORMAL_BORDERCOLOR;
            m_historyFlexGrid.Styles["Normal"].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;

            foreach (C1.Win.C1FlexGrid.Column col in m_historyFlexGrid.Cols)
            {
                // Non-editable columns other than the grouping column get the fixed back and fore
                // colors. Every column that has a style gets the normal border color.
                if (col.AllowEditing == false && col.Name != vCC_GROUPING_COLUMN && col.Style != null)
                {
                    col.Style.BackColor = FLEXGRID_FIXED_BACKCOLOR;
                    col.Style.ForeColor = FLEXGRID_FIXED_FORECOLOR;
                }
                if (col.Style != null)
                {
                    col.Style.Border.Color = FLEXGRID_NORMAL_BORDERCOLOR;
                }
            }

            m_historyFlexGrid.Cols[0].Style = m_historyFlexGrid.Styles["HEADERROW"];
            m_historyFlexGrid.SetCellStyle(0, 0, m_historyFlexGrid.Styles["HEADERROW"]);
        }

        private void FillHistoryFlexGrid()
        {
            if (m_NotInitialized)
            {
                return;
            }

            // Both bounds drop the time of day, and the end moves one day later as an exclusive
            // limit. For example, start on day 5 at 10:24 becomes day 5 at midnight, and end on
            // day 7 becomes day 8 at midnight. A record at 23:59 on day 7 passes, and one at
            // midnight on day 8 does not.
            DateTime _start = new DateTime(m_startDateTimePicker.Value.Year, m_startDateTimePicker.Value.Month, m_startDateTimePicker.Value.Day, 0, 0, 0, 0);
            DateTime _end = new DateTime(m_endDateTimePicker.Value.Year, m_endDateTimePicker.Value.Month, m_endDateTimePicker.Value.Day, 0, 0, 0, 0) + new TimeSpan(1, 0, 0, 0);

            m_SuppressSelChanged = true;
            // Redraw stays off while rows are added and comes back on below.
            m_historyFlexGrid.Redraw = false;
            // Keeps only the header row before matching records are added again.
            m_historyFlexGrid.Rows.Count = 1;

            // Column indexes are looked up by name, so the grid's column order can change without
            // breaking the row layout below.
            int idxConnectionName = m_historyFlexGrid.Cols["ConnectionName"].Index;
            int idxServerName = m_historyFlexGrid.Cols["ServerName"].Index;
            int idxProtocol = m_historyFlexGrid.Cols["Protocol"].Index;
            int idxUserName = m_historyFlexGrid.Cols["UserName"].Index;
            int idxConsoleUser = m_historyFlexGrid.Cols["ConsoleUser"].Index;
            int idxOperation = m_historyFlexGrid.Cols["Operation"].Index;
            int idxDate = m_historyFlexGrid.Cols["Date"].Index;
            int idxId = m_historyFlexGrid.Cols["Id"].Index;

            if (m_History != null)
            {
                foreach (HistoryParams params_i in m_History)
                {
                    // Both name filters are case-insensitive substring matches. Empty filter text
                    // gives IndexOf 0, so an empty box matches every record.
                    if (params_i.ConnectionName.IndexOf(m_tbConnNameFilter.Text, StringComparison.OrdinalIgnoreCase) > -1 &&
                        params_i.ServerName.IndexOf(m_tbSrvNameFilter.Text, StringComparison.OrdinalIgnoreCase) > -1 &&
                        params_i.ConnectionDate >= _start && params_i.ConnectionDate < _end)
                    {
                        // The array holds 9 cells, one per column, so every named column index
                        // must be below 9. Cell 0 stays null.
                        object[] row1 = new object[9];
                        row1[0] = null;
                        row1[idxConnectionName] = params_i.ConnectionName;
                        row1[idxServerName] = params_i.ServerName;
                        row1[idxProtocol] = params_i.Protocol;
                        row1[idxUserName] = params_i.UserName;
                        row1[idxConsoleUser] = params_i.ConsoleUser;
                        // The Operation cell shows localized Disconnect or Connect text, chosen by
                        // the record's flag.
                        row1[idxOperation] = params_i.Disconnect ? Resources.History_FlexGrid_Operation_Disconnect_Text : Resources.History_FlexGrid_Operation_Connect_Text;
                        row1[idxDate] = params_i.ConnectionDate;
                        row1[idxId] = params_i.Id;

                        m_historyFlexGrid.AddItem(row1);
                    }
                }
            }
            m_historyFlexGrid.Redraw = true;
            m_SuppressSelChanged = false;
            // Calls the handler directly with null arguments. Suppression is already off, so
            // listeners get exactly one notification per rebuild.
            m_historyFlexGrid_SelChange(null, null);
        }

        /// <summary>
        /// Keeps start no later than end by moving the end picker. That assignment fires the end
        /// handler, which fills once, and this handler then fills a second time.
        /// </summary>
        private void m_startDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if (m_startDateTimePicker.Value > m_endDateTimePicker.Value)
            {
                m_endDateTimePicker.Value = m_startDateTimePicker.Value;
            }
            FillHistoryFlexGrid();
        }

        /// <summary>
        /// Mirrors the start handler: an end earlier than start pulls the start picker back, which
        /// causes its own fill before this one.
        /// </summary>
        private void m_endDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if (m_startDateTimePicker.Value > m_endDateTimePicker.Value)
            {
                m_startDateTimePicker.Value = m_endDateTimePicker.Value;
            }
            FillHistoryFlexGrid();
        }

        public C1.Win.C1FlexGrid.C1FlexGrid FlexGrid
        {
            get { return m_historyFlexGrid; }
        }

        /// <summary>
        /// Reads the Id cell of the current row. Returns 0 when the grid has no current row, which
        /// shows as Row -1.
        /// </summary>
        public int SelectedConnectionId
        {
            get
            {
                int idxId = m_historyFlexGrid.Cols["Id"].Index;
                if (m_historyFlexGrid.Row > -1)
                {
                    return (int)m_historyFlexGrid.GetData(m_historyFlexGrid.Row, idxId);
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Returns the ServerName cell of the current row, or an empty string when there is no
        /// current row.
        /// </summary>
        public string SelectedServerName
        {
            get
            {
                int idxServerName = m_historyFlexGrid.Cols["ServerName"].Index;
                if (m_historyFlexGrid.Row > -1)
                {
                    return (string)m_historyFlexGrid.GetData(m_historyFlexGrid.Row, idxServerName);
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Casts the Protocol cell of the current row, which holds the record's Protocol value, to
        /// ConnectionProtocol. Returns ConnectionProtocol.Default when there is no current row.
        /// </summary>
        public ConnectionProtocol SelectedProtocol
        {
            get
            {
                int idxProtocol = m_historyFlexGrid.Cols["Protocol"].Index;
                if (m_historyFlexGrid.Row > -1)
                {
                    return (ConnectionProtocol)m_historyFlexGrid.GetData(m_historyFlexGrid.Row, idxProtocol);
                }
                else
                {
                    return ConnectionProtocol.Default;
                }
            }
        }

        /// <summary>
        /// Each keystroke in either name box rebuilds the grid from the cached list.
        /// </summary>
        private void m_tbConnNameFilter_TextChanged(object sender, EventArgs e)
        {
            FillHistoryFlexGrid();
        }

        private void m_tbSrvNameFilter_TextChanged(object sender, EventArgs e)
        {
            FillHistoryFlexGrid();
        }

        /// <summary>
        /// Forwards grid selection changes to OnSelChanged, except while a fill has suppression
        /// set.
        /// </summary>
        private void m_historyFlexGrid_SelChange(object sender, EventArgs e)
        {
            if (!m_SuppressSelChanged && OnSelChanged != null)
            {
                OnSelChanged();
            }
        }
    }
}
