namespace prileno.WinCommonLibC.ImageComboBox
{
	/// <summary>
	/// An item of the ImageComboBox: an image of the combo box's image list, a text and an
	/// indent level.
	/// </summary>
	public class ImageComboBoxItem
	{
		private int m_ImageIndex;
		private string m_Text;
		private int m_IndentLevel;
		private object m_Tag;

		public ImageComboBoxItem(int imageIndex, string text, int indentLevel)
		{
			m_ImageIndex = imageIndex;
			m_Text = text;
			m_IndentLevel = indentLevel;
		}

		/// <summary>The index in ImageComboBox.ImageList, or -1 for no image.</summary>
		public int ImageIndex
		{
			get { return m_ImageIndex; }
		}

		public string Text
		{
			get { return m_Text; }
		}

		/// <summary>The indent in steps of ImageComboBox.Indent.</summary>
		public int IndentLevel
		{
			get { return m_IndentLevel; }
		}

		public object Tag
		{
			get { return m_Tag; }
			set { m_Tag = value; }
		}

		public override string ToString()
		{
			return m_Text;
		}
	}
}
