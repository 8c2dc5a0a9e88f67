/*
 * Embeddable control version of the weekly time-frame grid. It has one day row per weekday and 24
 * slot columns, and a slot turns green when its character in the day's mask string is '1'.
 * Construction loads the string resources, builds the controls, then sizes and labels the grid and
 * fills _WeekHash, which maps Monday-first row order to DayOfWeek values. ShowTimeFrame stores the
 * given TimeFrameBitMask and repaints. TimeFrameToFlexGrid is public, so a caller can repaint from
 * the stored mask without passing it again. Painting errors appear in a message box.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using prileno.vCCCommonLib.Factory;

namespace prileno.vCCCommonLib.Dialogs
{
	public class UserControlTimeFrame : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label2;
		internal C1.Win.C1FlexGrid.C1FlexGrid flgTimeFrame;
		private Hashtable _WeekHash = new Hashtable();
		private ResourceManager _sr;
		private C1.Win.C1FlexGrid.CellStyle _csGREEN;
		private TimeFrameBitMask _TimeFrameLoad;

		public UserControlTimeFrame()
		{
			// InitializeFlexgrid reads the weekday labels through this manager, so it has to exist
			// first.
			_sr = new ResourceManager("prileno.vCCResources.vCCStrings", Assembly.Load("vCCResources"));
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs after InitializeComponent, because it changes the grid created there.
			InitializeFlexgrid();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows-Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlTimeFrame));
            this.label2 = new System.Windows.Forms.Label();
            this.flgTimeFrame = new C1.Win.C1FlexGrid.C1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.flgTimeFrame)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Location = new System.Drawing.Point(103, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(325, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "  2         4        6        8      10       12      14      16      18      20      22";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flgTimeFrame
            // 
            this.flgTimeFrame.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.flgTimeFrame.AllowEditing = false;
            this.flgTimeFrame.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.flgTimeFrame.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.flgTimeFrame.BackColor = System.Drawing.SystemColors.Window;
            this.flgTimeFrame.ColumnInfo = "25,1,0,15,0,85,Columns:";
            this.flgTimeFrame.Enabled = false;
            this.flgTimeFrame.Location = new System.Drawing.Point(0, 0);
            this.flgTimeFrame.Name = "flgTimeFrame";
            this.flgTimeFrame.Rows.Count = 8;
            this.flgTimeFrame.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            this.flgTimeFrame.Size = new System.Drawing.Size(450, 142);
            this.flgTimeFrame.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flgTimeFrame.Styles"));
            this.flgTimeFrame.TabIndex = 8;
            // 
            // UserControlTimeFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.flgTimeFrame);
            this.Name = "UserControlTimeFrame";
            this.Size = new System.Drawing.Size(449, 146);
            ((System.ComponentModel.ISupportInitialize)(this.flgTimeFrame)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region class private functions
		/// <summary>
		/// Sets seven day rows under a header row, and 24 width-15 slot columns after the label
		/// column. It adds the GREEN style for set slots, writes the day names and fills the
		/// row-to-day map.
		/// </summary>
		private void InitializeFlexgrid()
		{
			flgTimeFrame.Cols.Count = 25;
			flgTimeFrame.Rows.Count = 8;
			_csGREEN = flgTimeFrame.Styles.Add("GREEN");
			_csGREEN.BackColor = Color.Green;
			foreach(C1.Win.C1FlexGrid.Column col in flgTimeFrame.Cols)
			{
				// Column 0 is left at its designer width for the day names.
				if(col.Index > 0)
				{
					col.Width = 15;
				}
			}

            // set row height
            flgTimeFrame.Rows[0].Height = 18;

            // set day lables
            flgTimeFrame[1,0] = _sr.GetString("General.WeekDay.Monday");
            flgTimeFrame[2, 0] = _sr.GetString("General.WeekDay.Thuesday");
            flgTimeFrame[3, 0] = _sr.GetString("General.WeekDay.Wednesday");
            flgTimeFrame[4, 0] = _sr.GetString("General.WeekDay.Thursday");
            flgTimeFrame[5, 0] = _sr.GetString("General.WeekDay.Friday");
            flgTimeFrame[6, 0] = _sr.GetString("General.WeekDay.Saturday");
            flgTimeFrame[7, 0] = _sr.GetString("General.WeekDay.Sunday");
			// Guards against duplicate keys, which Hashtable.Add would reject.
			if(_WeekHash.Count == 0)
			{
				// Row 0 (Monday) maps to DayOfWeek 1 and row 6 (Sunday) maps to 0, because
				// DayOfWeek numbers Sunday as 0.
				_WeekHash.Add(0, 1);
				_WeekHash.Add(1, 2);
				_WeekHash.Add(2, 3);
				_WeekHash.Add(3, 4);
				_WeekHash.Add(4, 5);
				_WeekHash.Add(5, 6);
				_WeekHash.Add(6, 0);
			}
		}
		#endregion

		#region class public methodes
		public void ShowTimeFrame(TimeFrameBitMask tf)
		{
			_TimeFrameLoad = tf;
			TimeFrameToFlexGrid();
		}
		/// <summary>
		/// _TimeFrameLoad must have been set by ShowTimeFrame before this is called. All slot cells
		/// are reset to Normal, then the n-th '1' character of a day's mask colours column n of
		/// that day's row. For example, "1000" for Sunday marks row 7, column 1.
		/// </summary>
		public void TimeFrameToFlexGrid()
		{
			try
			{
				// Covers exactly the slot cells; the header row and the label column keep their
				// styles.
				C1.Win.C1FlexGrid.CellRange cr = this.flgTimeFrame.GetCellRange(1, 1, 7, 24);
				cr.Style = this.flgTimeFrame.Styles.Normal;
				string DayOfWeekTimeFrame;
				for(int i = 0; i <= 6; i++)
				{
					// The row index goes through _WeekHash to get the DayOfWeek whose mask belongs
					// in row i+1.
					DayOfWeekTimeFrame = _TimeFrameLoad.GetDayBitMask((DayOfWeek)_WeekHash[i]);
					int ii = 0;
					foreach(char t in DayOfWeekTimeFrame)
					{
						// Counted before use, so the first character maps to column 1.
						ii++;
						if(t == Convert.ToChar("1"))
						{
							cr = this.flgTimeFrame.GetCellRange(i + 1, ii, i + 1, ii);
							cr.Style = _csGREEN;
						}
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		#endregion
	}
}
