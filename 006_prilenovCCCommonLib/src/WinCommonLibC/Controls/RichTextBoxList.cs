using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace prileno.WinCommonLibC.Controls
{
	/// <summary>
	/// Raised when the user removes an item from a RichTextBoxList.
	/// </summary>
	/// <param name="itemName">The text of the removed item.</param>
	public delegate void RemoveVerifiedItemEvent(object sender, string itemName);

	/// <summary>
	/// A rich text box showing a list of verified items, underlined and separated by "; ". The
	/// text cannot be typed into; Delete or Backspace removes the item at the caret and raises
	/// OnItemRemoved.
	/// </summary>
	public class RichTextBoxList : RichTextBox
	{
		private const string Separator = "; ";
		private List<string> m_Items = new List<string>();
		/// <summary>The underlined font of the items; the text keeps using it, so it stays alive.</summary>
		private Font m_ItemFont;

		public event RemoveVerifiedItemEvent OnItemRemoved;

		public RichTextBoxList()
		{
			ReadOnly = true;
			BackColor = SystemColors.Window;
		}

		/// <summary>
		/// Appends an item to the list.
		/// </summary>
		public void AddItemToList(string item)
		{
			m_Items.Add(item);
			ShowItems();
		}

		private void ShowItems()
		{
			Clear();
			if (m_ItemFont == null)
				m_ItemFont = new Font(Font, FontStyle.Underline);
			foreach (string item in m_Items)
			{
				int start = TextLength;
				AppendText(item);
				Select(start, item.Length);
				SelectionFont = m_ItemFont;
				Select(TextLength, 0);
				SelectionFont = Font;
				AppendText(Separator);
			}
		}

		protected override void OnFontChanged(System.EventArgs e)
		{
			base.OnFontChanged(e);
			m_ItemFont = null;
			ShowItems();
		}

		/// <summary>
		/// The index of the item at a text position (an item owns the separator after it), or -1.
		/// </summary>
		private int GetItemIndexAt(int position)
		{
			int start = 0;
			for (int i = 0; i < m_Items.Count; i++)
			{
				int end = start + m_Items[i].Length + Separator.Length;
				if (position >= start && position < end)
					return i;
				start = end;
			}
			return -1;
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
			{
				int index = GetItemIndexAt(e.KeyCode == Keys.Back ? SelectionStart - 1 : SelectionStart);
				if (index >= 0)
				{
					string item = m_Items[index];
					m_Items.RemoveAt(index);
					ShowItems();
					if (OnItemRemoved != null)
						OnItemRemoved(this, item);
				}
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
			base.OnKeyDown(e);
		}
	}
}
