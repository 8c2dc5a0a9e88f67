/*
 * Turns the rows of a C1FlexGrid into print lines, keeping grid order. Each visible node row
 * becomes a chapter line from its node data. Each visible non-fixed data row becomes a
 * parameter/value pair read from the two named columns; hidden rows are skipped.
 */
using System.Collections.Generic;

using prileno.vCCAPI.TabPage;
using System;
using System.Windows.Forms;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Configuration;

namespace prileno.vCCCommonLib.Helper
{
	public class FlexGridPrinter
	{
		/// <summary>
		/// Generate TabPagePrintLines for printing out FlexGrid
		/// </summary>
		/// <param name="grid">C1FlexGrid</param>
		/// <param name="colNameParameter">Column for parameter name</param>
		/// <param name="colNameValue">Column for value</param>
		public static List<TabPagePrintLine> GetPrintLines(C1.Win.C1FlexGrid.C1FlexGrid grid, 
			string colNameParameter, 
			string colNameValue)
		{
			List<TabPagePrintLine> printLines = new List<TabPagePrintLine>();

			foreach(C1.Win.C1FlexGrid.Row r in grid.Rows)
			{
				if(r.IsNode && r.Visible)
				{
					printLines.Add(new TabPagePrintLine(r.Node.Data.ToString(), TabPagePrintLine.LineOptions.IsChapterLine));
				}
				else if(r.Index >= grid.Rows.Fixed && !r.IsNode && r.Visible)
				{
					// Uses the displayed data, so formatted cells print as they appear in the
					// grid.
					string parameter = grid.GetDataDisplay(r.Index, colNameParameter).ToString();
                    string value;

				    //if checkbox - set boolean value - otherwise set value
                    int key=grid.Cols[colNameValue].SafeIndex;
                    // Boolean cells print as True or False: any displayed value other than "0"
                    // counts as true, so a cell showing "0" prints False.
                    if (grid.GetCellStyleDisplay(r.Index, key).DataType ==typeof(bool))
				    {
				        if (grid.GetDataDisplay(r.Index, colNameValue).ToString() != "0")
                            value = true.ToString();
				        else
				            value = false.ToString();
				    }
				    else
				        value = grid.GetDataDisplay(r.Index, colNameValue).ToString();
					printLines.Add(new TabPagePrintLine(parameter, value));
				}
			}
			return printLines;			

		}
	}
}
