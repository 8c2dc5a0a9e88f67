/*
 * Shows one item's weekly time frame on a borderless, 75% opaque form as a grid with a day row for
 * each weekday and 24 slot columns. A slot is coloured green when its character in that day's mask
 * string is '1'. The constructor loads the string resources, builds the designer controls, then
 * sizes and labels the grid and fills _WeekHash, which maps grid row order (Monday first) to
 * DayOfWeek values. Either ShowTimeFrame overload stores a TimeFrameBitMask in _TimeFrameLoad and
 * repaints the grid from it. Errors during painting are shown in a message box instead of being
 * thrown.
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
	public class DialogTimeFramePreview : System.Windows.Forms.Form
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

		public DialogTimeFramePreview()
		{
			// The weekday labels come from this manager, so it must be created before
			// InitializeFlexgrid runs.
			_sr = new ResourceManager("prileno.vCCResources.vCCStrings", Assembly.Load("vCCResources"));
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must follow InitializeComponent, because it resizes and styles the grid that call
			// creates.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogTimeFramePreview));
            this.label2 = new System.Windows.Forms.Label();
            this.flgTimeFrame = new C1.Win.C1FlexGrid.C1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.flgTimeFrame)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Location = new System.Drawing.Point(110, 10);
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
            this.flgTimeFrame.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Never;
            this.flgTimeFrame.Location = new System.Drawing.Point(8, 8);
            this.flgTimeFrame.Name = "flgTimeFrame";
            this.flgTimeFrame.Rows.Count = 8;
            this.flgTimeFrame.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            this.flgTimeFrame.Size = new System.Drawing.Size(450, 142);
            this.flgTimeFrame.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flgTimeFrame.Styles"));
            this.flgTimeFrame.TabIndex = 8;
            // 
            // DialogTimeFramePreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(465, 159);
            this.ControlBox = false;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.flgTimeFrame);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogTimeFramePreview";
            this.Opacity = 0.75;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "DialogTimeFramePreview";
            ((System.ComponentModel.ISupportInitialize)(this.flgTimeFrame)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region class private functions
		/// <summary>
		/// Builds a header row plus seven day rows, and a label column plus 24 slot columns of
		/// width 15. It registers the GREEN style used for set slots, writes the day names into
		/// column 0 and fills the row-to-day map.
		/// </summary>
		private void InitializeFlexgrid()
		{
			flgTimeFrame.Cols.Count = 25;
			flgTimeFrame.Rows.Count = 8;
			_csGREEN = flgTimeFrame.Styles.Add("GREEN");
			_csGREEN.BackColor = Color.Green;
			foreach(C1.Win.C1FlexGrid.Column col in flgTimeFrame.Cols)
			{
				// Column 0 keeps its designer width so the day names fit.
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
			// Skips refilling if the map already has entries, since Hashtable.Add throws on a
			// duplicate key.
			if(_WeekHash.Count == 0)
			{
				// The key is the zero-based day row (0 is the Monday row) and the value is a
				// DayOfWeek number. DayOfWeek counts Sunday as 0, so key 6 maps to 0, and for
				// example key 2 maps to 3, Wednesday.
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
		/// <summary>
		/// Builds the mask from the item id and service type, then paints it.
		/// </summary>
		public void ShowTimeFrame(int DataItemID, TimeFrameBitMask.Services ServiceType)
		{
			_TimeFrameLoad = new TimeFrameBitMask(DataItemID, ServiceType);
			TimeFrameToFlexGrid();
		}
		public void ShowTimeFrame(TimeFrameBitMask tf)
		{
			_TimeFrameLoad = tf;
			TimeFrameToFlexGrid();
		}
		/// <summary>
		/// First resets every day cell to the Normal style so marks from an earlier time frame
		/// disappear. It then reads each day's mask string and turns column n green when the n-th
		/// character is '1'. For example, a Monday mask beginning "0011" marks columns 3 and 4 of
		/// row 1.
		/// </summary>
		private void TimeFrameToFlexGrid()
		{
			try
			{
				// Rows 1–7 and columns 1–24 cover every slot cell and leave the header row and the
				// label column alone.
				C1.Win.C1FlexGrid.CellRange cr = this.flgTimeFrame.GetCellRange(1, 1, 7, 24);
				cr.Style = this.flgTimeFrame.Styles.Normal;
				string DayOfWeekTimeFrame;
				for(int i = 0; i <= 6; i++)
				{
					// The loop index is a row position, not a DayOfWeek, so it goes through
					// _WeekHash to get the day for row i+1.
					DayOfWeekTimeFrame = _TimeFrameLoad.GetDayBitMask((DayOfWeek)_WeekHash[i]);
					int ii = 0;
					foreach(char t in DayOfWeekTimeFrame)
					{
						// Incremented before use, so the first character lands in column 1 and not
						// in the label column.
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
