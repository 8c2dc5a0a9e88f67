/*
 * Shows a modal editor for a weekly time frame stored as a TimeFrameBitMask, drawn as a grid of
 * seven weekday rows by 24 slot columns where green cells mean active. The constructor fills the
 * combo box with stored time-frame data items, sets up the grid and paints the current masks
 * through TimeFrameToFlexGrid. Picking another combo entry loads that item into a new
 * TimeFrameBitMask and repaints. Edit unlocks Activate and Deactivate, which restyle the selected
 * cells. OK turns each row back into a '1'/'0' string with FlexGridToTimeFrame, and the caller
 * reads TimeFrame or calls SaveForDataItem.
 */
using System;
using System.Windows.Forms;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Helper;
using C1.Win.C1FlexGrid;

namespace prileno.vCCCommonLib.Dialogs
{
  public class DialogTimeFrameBitMask : Form
  {
    /// <summary>
    /// A null tf starts a new empty TimeFrameBitMask. The grid must be set up by InitFlexGrid
    /// before TimeFrameToFlexGrid runs, because that creates the GREEN style used for painting.
    /// </summary>
    public DialogTimeFrameBitMask(TimeFrameBitMask tf, HelpTopics helpId)
    {
      InitializeComponent();

      _TimeFrame = tf;
      if (_TimeFrame == null)
      {
        _TimeFrame = new TimeFrameBitMask();
      }
      else
      {
        // Setting SelectedItem in InitializeComboBox raises SelectedIndexChanged, and this flag
        // stops that handler from replacing the passed-in time frame with a freshly loaded copy.
        doNotRefresh = true;
      }

      m_HelpId = helpId;
      HelpButtonClicked += DialogTimeFrame_HelpButtonClicked;
      HelpRequested += DialogTimeFrameBitMask_HelpRequested;

      // The grid stays read-only until Edit is pressed. DialogTimeFrame_Load later sets OK and
      // Edit from Editable, so Editable must be set before the form is shown.
      btnActivate.Enabled = false;
      btnDeactivate.Enabled = false;
      btnSelect.Enabled = true;
      flgTimeFrame.Enabled = false;

      InitializeComboBox();

      InitFlexGrid();

      doNotRefresh = false;

      TimeFrameToFlexGrid();
    }

    private void DialogTimeFrameBitMask_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      // Sends F1 to the same handler as the caption help button. The null arguments skip the
      // Cancel step.
      DialogTimeFrame_HelpButtonClicked(null, null);
    }

    private void DialogTimeFrame_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
      HelpFileCaller.OpenHelpTopic((int)m_HelpId);

      if (e != null)
      {
        // Cancelling the event stops the form's own help handling once the topic has been opened.
        e.Cancel = true;
      }
    }

    #region Windows-Form-Designer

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

    internal Panel Panel6;
    internal System.Windows.Forms.GroupBox gbxTimeFrame;
    internal System.Windows.Forms.Button btnDeactivate;
    internal System.Windows.Forms.Button btnActivate;
    internal C1.Win.C1FlexGrid.C1FlexGrid flgTimeFrame;
    internal Panel Panel4;
    internal System.Windows.Forms.Button btnOk;
    internal System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Label label1;
    private HelpTopics m_HelpId;
    internal System.Windows.Forms.Button btnSelect;
    internal System.Windows.Forms.Button btnDelete;
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.ComboBox comboBox;
    private System.Windows.Forms.Label label2;

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogTimeFrameBitMask));
      this.Panel6 = new System.Windows.Forms.Panel();
      this.gbxTimeFrame = new System.Windows.Forms.GroupBox();
      this.comboBox = new System.Windows.Forms.ComboBox();
      this.label2 = new System.Windows.Forms.Label();
      this.btnDelete = new System.Windows.Forms.Button();
      this.btnSelect = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.btnDeactivate = new System.Windows.Forms.Button();
      this.btnActivate = new System.Windows.Forms.Button();
      this.flgTimeFrame = new C1.Win.C1FlexGrid.C1FlexGrid();
      this.Panel4 = new System.Windows.Forms.Panel();
      this.btnOk = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.Panel6.SuspendLayout();
      this.gbxTimeFrame.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.flgTimeFrame)).BeginInit();
      this.Panel4.SuspendLayout();
      this.SuspendLayout();
      // 
      // Panel6
      // 
      this.Panel6.Controls.Add(this.gbxTimeFrame);
      this.Panel6.Dock = System.Windows.Forms.DockStyle.Fill;
      this.Panel6.Location = new System.Drawing.Point(8, 8);
      this.Panel6.Name = "Panel6";
      this.Panel6.Size = new System.Drawing.Size(573, 205);
      this.Panel6.TabIndex = 20;
      // 
      // gbxTimeFrame
      // 
      this.gbxTimeFrame.Controls.Add(this.comboBox);
      this.gbxTimeFrame.Controls.Add(this.label2);
      this.gbxTimeFrame.Controls.Add(this.btnDelete);
      this.gbxTimeFrame.Controls.Add(this.btnSelect);
      this.gbxTimeFrame.Controls.Add(this.label1);
      this.gbxTimeFrame.Controls.Add(this.btnDeactivate);
      this.gbxTimeFrame.Controls.Add(this.btnActivate);
      this.gbxTimeFrame.Controls.Add(this.flgTimeFrame);
      this.gbxTimeFrame.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbxTimeFrame.Location = new System.Drawing.Point(0, 0);
      this.gbxTimeFrame.Name = "gbxTimeFrame";
      this.gbxTimeFrame.Size = new System.Drawing.Size(573, 205);
      this.gbxTimeFrame.TabIndex = 0;
      this.gbxTimeFrame.TabStop = false;
      this.gbxTimeFrame.Text = "Zeitfenster!";
      // 
      // comboBox
      // 
      this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBox.FormattingEnabled = true;
      this.comboBox.Location = new System.Drawing.Point(139, 16);
      this.comboBox.Name = "comboBox";
      this.comboBox.Size = new System.Drawing.Size(322, 21);
      this.comboBox.TabIndex = 7;
      this.comboBox.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(8, 19);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(65, 13);
      this.label2.TabIndex = 6;
      this.label2.Text = "_Time frame";
      // 
      // btnDelete
      // 
      this.btnDelete.Location = new System.Drawing.Point(470, 143);
      this.btnDelete.Name = "btnDelete";
      this.btnDelete.Size = new System.Drawing.Size(96, 23);
      this.btnDelete.TabIndex = 5;
      this.btnDelete.Text = "Delete!";
      this.btnDelete.Visible = false;
      this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
      // 
      // btnSelect
      // 
      this.btnSelect.Location = new System.Drawing.Point(470, 50);
      this.btnSelect.Name = "btnSelect";
      this.btnSelect.Size = new System.Drawing.Size(96, 23);
      this.btnSelect.TabIndex = 4;
      this.btnSelect.Text = "Edit!";
      this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.BackColor = System.Drawing.SystemColors.Control;
      this.label1.Location = new System.Drawing.Point(114, 50);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(325, 13);
      this.label1.TabIndex = 3;
      this.label1.Text = "  2         4        6        8      10       12      14      16      18      20      22";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // btnDeactivate
      // 
      this.btnDeactivate.Location = new System.Drawing.Point(470, 114);
      this.btnDeactivate.Name = "btnDeactivate";
      this.btnDeactivate.Size = new System.Drawing.Size(96, 23);
      this.btnDeactivate.TabIndex = 2;
      this.btnDeactivate.Text = "Deactivate!";
      this.btnDeactivate.Click += new System.EventHandler(this.btnDeactivate_Click);
      // 
      // btnActivate
      // 
      this.btnActivate.Location = new System.Drawing.Point(470, 82);
      this.btnActivate.Name = "btnActivate";
      this.btnActivate.Size = new System.Drawing.Size(96, 23);
      this.btnActivate.TabIndex = 1;
      this.btnActivate.Text = "Activate!";
      this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
      // 
      // flgTimeFrame
      // 
      this.flgTimeFrame.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
      this.flgTimeFrame.AllowEditing = false;
      this.flgTimeFrame.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
      this.flgTimeFrame.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
      this.flgTimeFrame.BackColor = System.Drawing.SystemColors.Window;
      this.flgTimeFrame.ColumnInfo = "25,1,0,15,0,85,Columns:";
      this.flgTimeFrame.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
      this.flgTimeFrame.Location = new System.Drawing.Point(11, 48);
      this.flgTimeFrame.Name = "flgTimeFrame";
      this.flgTimeFrame.Rows.Count = 8;
      this.flgTimeFrame.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.CellRange;
      this.flgTimeFrame.Size = new System.Drawing.Size(450, 142);
      this.flgTimeFrame.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flgTimeFrame.Styles"));
      this.flgTimeFrame.TabIndex = 0;
      this.flgTimeFrame.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.flgTimeFrame_KeyPress);
      // 
      // Panel4
      // 
      this.Panel4.Controls.Add(this.btnOk);
      this.Panel4.Controls.Add(this.btnCancel);
      this.Panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.Panel4.Location = new System.Drawing.Point(8, 213);
      this.Panel4.Name = "Panel4";
      this.Panel4.Size = new System.Drawing.Size(573, 32);
      this.Panel4.TabIndex = 18;
      // 
      // btnOk
      // 
      this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnOk.Location = new System.Drawing.Point(415, 8);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(75, 23);
      this.btnOk.TabIndex = 7;
      this.btnOk.Text = "OK";
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnCancel.Location = new System.Drawing.Point(498, 8);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 8;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // DialogTimeFrameBitMask
      // 
      this.AcceptButton = this.btnOk;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(589, 253);
      this.Controls.Add(this.Panel6);
      this.Controls.Add(this.Panel4);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.HelpButton = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "DialogTimeFrameBitMask";
      this.Padding = new System.Windows.Forms.Padding(8);
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "DialogTimeFrame";
      this.Load += new System.EventHandler(this.DialogTimeFrame_Load);
      this.Panel6.ResumeLayout(false);
      this.gbxTimeFrame.ResumeLayout(false);
      this.gbxTimeFrame.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.flgTimeFrame)).EndInit();
      this.Panel4.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    /// <summary>
    /// Created in InitFlexGrid under the name "GREEN". FlexGridToTimeFrame compares cell styles
    /// against that name.
    /// </summary>
    private CellStyle _csGREEN;
    private TimeFrameBitMask _TimeFrame;
    private bool _Active;
    private System.Collections.Hashtable _WeekHash = new System.Collections.Hashtable();
    private bool doNotRefresh;
    private bool _Editable = true;

    #region all events

    /// <summary>
    /// Space toggles the selection: a Normal style activates and anything else deactivates. The
    /// selection is saved and restored because both button handlers move the cursor to row 0.
    /// </summary>
    private void flgTimeFrame_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (e.KeyChar == Convert.ToChar(" "))
      {
        CellRange cr = flgTimeFrame.Selection;
        if (flgTimeFrame.Selection.Style.Name == flgTimeFrame.Styles.Normal.Name)
        {
          btnActivate.PerformClick();
        }
        else
        {
          btnDeactivate.PerformClick();
        }
        flgTimeFrame.Select(cr);
      }
    }

    private void btnActivate_Click(System.Object sender, System.EventArgs e)
    {
      try
      {
        CellRange cr = flgTimeFrame.Selection;
        // Acts only if the selection reaches past header row 0.
        if (cr.r1 > 0 || cr.r2 > 0)
        {
          cr.Style = _csGREEN;
          flgTimeFrame.Row = 0;
          _TimeFrame.HasChanges = true;
          btnDelete.Enabled = true;
          // A nonzero TimeFrameDataItemID means the mask came from a stored data item, so editing
          // marks it as no longer matching that item.
          if (_TimeFrame.TimeFrameDataItemID != 0)
            _TimeFrame.IsNotOriginal = true;
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    private void DialogTimeFrame_Load(System.Object sender, System.EventArgs e)
    {
      try
      {
        btnCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);
        btnOk.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);
        btnActivate.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonActivate);
        btnDeactivate.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonDeActivate);
        btnSelect.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.Select);
        btnDelete.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.Delete);
        gbxTimeFrame.Text = GetResources.Res("DialogTimeFrame.GroupBox.TimeFrame");
        Text = GetResources.Res("DialogTimeFrame.Title.Text");
        label2.Text = GetResources.Res("TimeFrameAssign.Label");

        // Without editing rights OK is disabled, so the grid is never written back. Cancel still
        // clears HasChanges.
        btnOk.Enabled = _Editable;
        btnSelect.Enabled = _Editable;
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    private void btnDeactivate_Click(System.Object sender, System.EventArgs e)
    {
      try
      {
        CellRange cr = flgTimeFrame.Selection;
        if (cr.r1 > 0 || cr.r2 > 0)
        {
          cr.Style = flgTimeFrame.Styles.Normal;
          flgTimeFrame.Row = 0;
          _TimeFrame.HasChanges = true;
          if (_TimeFrame.TimeFrameDataItemID != 0)
            _TimeFrame.IsNotOriginal = true;
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    private void btnOk_Click(System.Object sender, System.EventArgs e)
    {
      // Runs before the form closes with DialogResult.OK, so TimeFrame already holds the edited
      // masks when ShowDialog returns.
      FlexGridToTimeFrame();
    }

    private void btnSelect_Click(System.Object sender, System.EventArgs e)
    {
      if (_Editable)
      {
        btnDeactivate.Enabled = true;
        btnActivate.Enabled = true;
        btnSelect.Enabled = false;
        flgTimeFrame.Enabled = true;
      }
    }

    private void btnDelete_Click(object sender, EventArgs e)
    {
      // Covers every day and slot cell (rows 1–7, columns 1–24) and returns them all to Normal.
      CellRange cr = flgTimeFrame.GetCellRange(1, 1, 7, 24);
      if (cr.r1 > 0 || cr.r2 > 0)
      {
        cr.Style = flgTimeFrame.Styles.Normal;
        flgTimeFrame.Row = 0;
      }
      btnDelete.Enabled = false;
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      // Tells the caller that no edits should be kept, even after Activate or Deactivate set
      // HasChanges.
      _TimeFrame.HasChanges = false;
    }

    private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (doNotRefresh == false)
      {
        // Replaces the current time frame with the chosen data item, loaded by its Id, so any
        // unsaved grid edits are dropped by the repaint.
        _TimeFrame = new TimeFrameBitMask(((prileno.vCCAPI.ITreeNodeItem)comboBox.SelectedItem).Id, TimeFrameBitMask.Services.None);
        _TimeFrame.TimeFrameName = DataItemsDb.GetDataItemById(_TimeFrame.TimeFrameDataItemID).Text;
        TimeFrameToFlexGrid();
      }
    } 
    #endregion

    #region all properties

    public TimeFrameBitMask TimeFrame
    {
      get { return _TimeFrame; }
    }

    public bool Active
    {
      get { return _Active; }
      set { _Active = value; }
    }

    public bool Editable
    {
      get { return _Editable; }
      set { _Editable = value; }
    } 

    #endregion

    /// <summary>
    /// Passes straight to the current _TimeFrame, which may be the one chosen in the combo box
    /// rather than the one given to the constructor.
    /// </summary>
    public void SaveForDataItem(int DataItemID, TimeFrameBitMask.Services Service)
    {
      _TimeFrame.SaveTimeFrame(DataItemID, Service);
    }

    private void InitFlexGrid()
    {

      flgTimeFrame.Cols.Count = 25;
      flgTimeFrame.Rows.Count = 8;
      _csGREEN = flgTimeFrame.Styles.Add("GREEN");
      _csGREEN.BackColor = System.Drawing.Color.Green;

      foreach (Column col in flgTimeFrame.Cols)
      {
        // Column 0 holds the weekday names and keeps its designer width. Each of the 24 slot
        // columns is 15 pixels wide.
        if (col.Index > 0)
          col.Width = 15;
      }
      flgTimeFrame.Rows[0].Height = 18;
      // Day names go into column 0 of rows 1–7, so grid row n is weekday n starting with Monday.
      flgTimeFrame[1, 0] = GetResources.Res("General.WeekDay.Monday");
      flgTimeFrame[2, 0] = GetResources.Res("General.WeekDay.Thuesday");
      flgTimeFrame[3, 0] = GetResources.Res("General.WeekDay.Wednesday");
      flgTimeFrame[4, 0] = GetResources.Res("General.WeekDay.Thursday");
      flgTimeFrame[5, 0] = GetResources.Res("General.WeekDay.Friday");
      flgTimeFrame[6, 0] = GetResources.Res("General.WeekDay.Saturday");
      flgTimeFrame[7, 0] = GetResources.Res("General.WeekDay.Sunday");
      // Hashtable.Add throws on a duplicate key, so the map is filled only once. It maps index 0–6
      // to Monday–Sunday.
      if (_WeekHash.Count == 0)
      {
        _WeekHash.Add(0, DayOfWeek.Monday);
        _WeekHash.Add(1, DayOfWeek.Tuesday);
        _WeekHash.Add(2, DayOfWeek.Wednesday);
        _WeekHash.Add(3, DayOfWeek.Thursday);
        _WeekHash.Add(4, DayOfWeek.Friday);
        _WeekHash.Add(5, DayOfWeek.Saturday);
        _WeekHash.Add(6, DayOfWeek.Sunday);
      }
    }

    private void TimeFrameToFlexGrid()
    {
      try
      {
        CellRange cr = flgTimeFrame.GetCellRange(1, 1, 7, 24);
        // All day cells are reset to Normal first, so hours from an earlier time frame do not
        // remain and every cell gets a style that FlexGridToTimeFrame can read.
        cr.Style = flgTimeFrame.Styles.Normal;
        string STemp;

        for (int i = 0; i <= 6; i++)
        {
          // Character j (1-based) of a day's mask maps to column j. For example, Tuesday mask
          // "000000001111111100000000" paints row 2, columns 9–16 green.
          STemp = _TimeFrame.GetDayBitMask((DayOfWeek)_WeekHash[i]);
          int j = 0;
          foreach (char ctemp in STemp)
          {
            j = j + 1;
            if (ctemp == Convert.ToChar("1"))
            {
              cr = flgTimeFrame.GetCellRange(i + 1, j, i + 1, j);
              cr.Style = _csGREEN;
            }
          }
        }
      }
      catch (Exception)
      {
      }
    }

    private void FlexGridToTimeFrame()
    {
      try
      {
        string STemp = string.Empty;
        // Builds one mask string per weekday row and skips header row 0. Columns are read left to
        // right, so the string order matches what TimeFrameToFlexGrid painted.
        foreach (Row r in flgTimeFrame.Rows)
        {
          STemp = string.Empty;
          if (r.Index > 0)
          {
            foreach (Column c in flgTimeFrame.Cols)
            {
              // A GREEN cell adds '1' and any other style adds '0'. A cell with a null style adds
              // nothing, and that row's string gets shorter.
              if (c.Index > 0)
                if (flgTimeFrame.GetCellStyle(r.Index, c.Index) != null)
                  if (flgTimeFrame.GetCellStyle(r.Index, c.Index).Name == flgTimeFrame.Styles["GREEN"].Name)
                    STemp = STemp + "1";
                  else
                    STemp = STemp + "0";
            }

            // Row r is stored under _WeekHash[r - 1], so row 1 becomes Monday.
            _TimeFrame.SetDayBitMask((DayOfWeek)_WeekHash[r.Index - 1], STemp);
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    private void InitializeComboBox()
    {
      int selectedIndex = -1;
      int cnt = 0;
      var searchItems = DataItemsDb.GetDataItemsByType(prileno.vCCAPI.ObjectTypes.vCC_TimeFrame);
      comboBox.Items.Clear();
      foreach (var searchItem in searchItems)
      {
        comboBox.Items.Add(searchItem);
        // selectedIndex indexes searchItems, not the combo box. The combo box is sorted
        // afterwards, so the match is later selected by object, not by position.
        if (_TimeFrame.TimeFrameDataItemID > 0)
        {
          if (searchItem.Id == _TimeFrame.TimeFrameDataItemID)
          {
            selectedIndex = cnt;
          }
        }
        cnt++;
      }
      comboBox.DisplayMember = "Text";
      comboBox.ValueMember = "Id";
      comboBox.Sorted = true;

      if (selectedIndex >= 0)
      {
        // With doNotRefresh set by the constructor, this selection shows the current item without
        // reloading it.
        comboBox.SelectedItem = searchItems[selectedIndex];        
      }
    }
  }
}
