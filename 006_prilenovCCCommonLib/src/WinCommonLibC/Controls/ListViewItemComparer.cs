using System.Collections;
using System.Windows.Forms;

namespace prileno.WinCommonLibC.Controls
{
	/// <summary>
	/// Sorts list view items by the text of one column, ignoring case.
	/// </summary>
	public class ListViewItemComparer : IComparer
	{
		private int m_Column;

		public ListViewItemComparer(int column)
		{
			m_Column = column;
		}

		public int Compare(object x, object y)
		{
			return string.Compare(GetText((ListViewItem)x), GetText((ListViewItem)y), true);
		}

		private string GetText(ListViewItem item)
		{
			return m_Column < item.SubItems.Count ? item.SubItems[m_Column].Text : string.Empty;
		}
	}
}
