using System.Drawing;
using System.Windows.Forms;

namespace prileno.WinCommonLibC.ImageComboBox
{
	/// <summary>
	/// A drop-down list that draws each ImageComboBoxItem with its image from ImageList in front
	/// of its text, indented by its level times Indent pixels.
	/// </summary>
	public class ImageComboBox : ComboBox
	{
		private ImageList m_ImageList;
		private int m_Indent = 10;

		public ImageComboBox()
		{
			DrawMode = DrawMode.OwnerDrawFixed;
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		/// <summary>The images of the items.</summary>
		public ImageList ImageList
		{
			get { return m_ImageList; }
			set
			{
				m_ImageList = value;
				Invalidate();
			}
		}

		/// <summary>The pixels of one indent level.</summary>
		public int Indent
		{
			get { return m_Indent; }
			set { m_Indent = value; }
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0)
			{
				object item = Items[e.Index];
				ImageComboBoxItem imageItem = item as ImageComboBoxItem;
				int x = e.Bounds.Left;
				// The edit part of the box shows the item without indent.
				if (imageItem != null && (e.State & DrawItemState.ComboBoxEdit) == 0)
				{
					x += imageItem.IndentLevel * m_Indent;
				}
				if (imageItem != null && m_ImageList != null && imageItem.ImageIndex >= 0 && imageItem.ImageIndex < m_ImageList.Images.Count)
				{
					m_ImageList.Draw(e.Graphics, x, e.Bounds.Top + (e.Bounds.Height - m_ImageList.ImageSize.Height) / 2, imageItem.ImageIndex);
					x += m_ImageList.ImageSize.Width + 2;
				}
				TextRenderer.DrawText(e.Graphics, GetItemText(item), e.Font, new Rectangle(x, e.Bounds.Top, e.Bounds.Right - x, e.Bounds.Height),
					e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix);
			}
			e.DrawFocusRectangle();
			base.OnDrawItem(e);
		}
	}
}
