using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using prileno.vCCCommonLib.Configuration;

namespace prileno.vCCCommonLib.Helper
{
	/// <summary>
	/// Exports grids and prepared lines to a text file (CSV with the user's import/export
	/// delimiter) chosen by the user.
	/// </summary>
	public static class DataGridViewXHelper
	{
		/// <summary>
		/// Writes the visible columns from firstColumn on, one line per row.
		/// </summary>
		/// <param name="fileFilter">filter of the save dialog</param>
		/// <param name="exportHeader">if true the first line holds the column headers</param>
		/// <param name="firstColumn">columns before it (e.g. an internal id) are left out</param>
		/// <param name="fileName">the file to write; null asks the user</param>
		/// <returns>false if the user cancelled</returns>
		public static bool ExportDataGrid(DataGridView dataGrid, string fileFilter, bool exportHeader, int firstColumn, string fileName)
		{
			string delimiter = ProfileData.GetValueAsString(ProfileKeys.ImportExportDelimiter, ";");
			List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
			foreach (DataGridViewColumn column in dataGrid.Columns)
			{
				if (column.Index >= firstColumn && column.Visible)
					columns.Add(column);
			}
			columns.Sort(delegate(DataGridViewColumn first, DataGridViewColumn second) { return first.DisplayIndex.CompareTo(second.DisplayIndex); });

			List<string> lines = new List<string>();
			if (exportHeader)
			{
				List<string> headers = new List<string>();
				foreach (DataGridViewColumn column in columns)
					headers.Add(RemoveLineBreaks(column.HeaderText));
				lines.Add(string.Join(delimiter, headers.ToArray()));
			}
			foreach (DataGridViewRow row in dataGrid.Rows)
			{
				if (row.IsNewRow)
					continue;
				List<string> values = new List<string>();
				foreach (DataGridViewColumn column in columns)
				{
					object value = row.Cells[column.Index].FormattedValue;
					values.Add(RemoveLineBreaks(value == null ? string.Empty : value.ToString()));
				}
				lines.Add(string.Join(delimiter, values.ToArray()));
			}

			if (fileName == null)
				return ExportLinesToFile(lines, fileFilter);
			File.WriteAllLines(fileName, lines.ToArray(), Encoding.Default);
			return true;
		}

		/// <summary>
		/// Asks for a file and writes the lines to it.
		/// </summary>
		/// <returns>false if the user cancelled</returns>
		public static bool ExportLinesToFile(List<string> lines, string fileFilter)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = fileFilter;
				dialog.OverwritePrompt = true;
				if (dialog.ShowDialog() != DialogResult.OK)
					return false;
				File.WriteAllLines(dialog.FileName, lines.ToArray(), Encoding.Default);
			}
			return true;
		}

		/// <summary>
		/// Replaces line breaks by blanks, so that a text stays on one line of the file.
		/// </summary>
		public static string RemoveLineBreaks(this string text)
		{
			if (text == null)
				return string.Empty;
			return text.Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');
		}
	}
}
