using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using prileno.jalraLiaCommonLib.Helper;

namespace prileno.jalraLiaCommonLib.Params
{
	/// <summary>
	/// A user defined icon for connections, folders and applications. A custom icon is drawn from
	/// its text, colors and fonts; any other icon shows the image in BinaryData (read from Filename
	/// while CreateFromPath is set). The whole list is stored with XmlSerializer, so every stored
	/// value is a public read-write property.
	/// </summary>
	[Serializable]
	public class IconParams : IComparable
	{
		private Guid m_Id = Guid.NewGuid();
		private string m_Name = string.Empty;
		private string m_Text = string.Empty;
		private string m_BgColor1 = "#FFFFFF";
		private string m_BgColor2 = "#C0C0C0";
		private string m_FontColor = "#000000";
		private bool m_CustomIcon = true;
		private bool m_CreateFromPath;
		private string m_Filename = string.Empty;
		private byte[] m_BinaryData;

		private string m_FontName16 = "Arial";
		private float m_FontSize16 = 6f;
		private bool m_FontBold16 = true;
		private bool m_FontItalic16;
		private bool m_FontStrikeout16;
		private bool m_FontUnderline16;

		private string m_FontName24 = "Arial";
		private float m_FontSize24 = 9f;
		private bool m_FontBold24 = true;
		private bool m_FontItalic24;
		private bool m_FontStrikeout24;
		private bool m_FontUnderline24;

		[NonSerialized]
		private Image m_Image24;

		public IconParams()
		{
		}

		#region Stored values

		public Guid Id
		{
			get { return m_Id; }
			set { m_Id = value; }
		}

		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		/// <summary>
		/// Up to four characters drawn on a custom icon.
		/// </summary>
		public string Text
		{
			get { return m_Text; }
			set { m_Text = value; }
		}

		/// <summary>
		/// Colors as HTML hex text, for example "#FF0000"; the background runs from BgColor1 to
		/// BgColor2.
		/// </summary>
		public string BgColor1
		{
			get { return m_BgColor1; }
			set { m_BgColor1 = value; }
		}

		public string BgColor2
		{
			get { return m_BgColor2; }
			set { m_BgColor2 = value; }
		}

		public string FontColor
		{
			get { return m_FontColor; }
			set { m_FontColor = value; }
		}

		public bool CustomIcon
		{
			get { return m_CustomIcon; }
			set { m_CustomIcon = value; }
		}

		public bool CreateFromPath
		{
			get { return m_CreateFromPath; }
			set { m_CreateFromPath = value; }
		}

		public string Filename
		{
			get { return m_Filename; }
			set { m_Filename = value; }
		}

		public byte[] BinaryData
		{
			get { return m_BinaryData; }
			set { m_BinaryData = value; }
		}

		public string FontName16
		{
			get { return m_FontName16; }
			set { m_FontName16 = value; }
		}

		public float FontSize16
		{
			get { return m_FontSize16; }
			set { m_FontSize16 = value; }
		}

		public bool FontBold16
		{
			get { return m_FontBold16; }
			set { m_FontBold16 = value; }
		}

		public bool FontItalic16
		{
			get { return m_FontItalic16; }
			set { m_FontItalic16 = value; }
		}

		public bool FontStrikeout16
		{
			get { return m_FontStrikeout16; }
			set { m_FontStrikeout16 = value; }
		}

		public bool FontUnderline16
		{
			get { return m_FontUnderline16; }
			set { m_FontUnderline16 = value; }
		}

		public string FontName24
		{
			get { return m_FontName24; }
			set { m_FontName24 = value; }
		}

		public float FontSize24
		{
			get { return m_FontSize24; }
			set { m_FontSize24 = value; }
		}

		public bool FontBold24
		{
			get { return m_FontBold24; }
			set { m_FontBold24 = value; }
		}

		public bool FontItalic24
		{
			get { return m_FontItalic24; }
			set { m_FontItalic24 = value; }
		}

		public bool FontStrikeout24
		{
			get { return m_FontStrikeout24; }
			set { m_FontStrikeout24 = value; }
		}

		public bool FontUnderline24
		{
			get { return m_FontUnderline24; }
			set { m_FontUnderline24 = value; }
		}

		#endregion

		#region Fonts

		/// <summary>
		/// The font of the 16 pixel icon as shown in the icon table, for example "Arial, 6pt, Bold".
		/// </summary>
		[XmlIgnore]
		public string FontFullName16
		{
			get { return FontFullName(GetFont16()); }
		}

		[XmlIgnore]
		public string FontFullName24
		{
			get { return FontFullName(GetFont24()); }
		}

		public Font GetFont16()
		{
			return new Font(m_FontName16, m_FontSize16, FontStyleOf(m_FontBold16, m_FontItalic16, m_FontStrikeout16, m_FontUnderline16));
		}

		public Font GetFont24()
		{
			return new Font(m_FontName24, m_FontSize24, FontStyleOf(m_FontBold24, m_FontItalic24, m_FontStrikeout24, m_FontUnderline24));
		}

		public void SetFont16(Font font)
		{
			m_FontName16 = font.Name;
			m_FontSize16 = font.Size;
			m_FontBold16 = font.Bold;
			m_FontItalic16 = font.Italic;
			m_FontStrikeout16 = font.Strikeout;
			m_FontUnderline16 = font.Underline;
		}

		public void SetFont24(Font font)
		{
			m_FontName24 = font.Name;
			m_FontSize24 = font.Size;
			m_FontBold24 = font.Bold;
			m_FontItalic24 = font.Italic;
			m_FontStrikeout24 = font.Strikeout;
			m_FontUnderline24 = font.Underline;
			m_Image24 = null;
		}

		private static FontStyle FontStyleOf(bool bold, bool italic, bool strikeout, bool underline)
		{
			FontStyle style = FontStyle.Regular;
			if (bold) style |= FontStyle.Bold;
			if (italic) style |= FontStyle.Italic;
			if (strikeout) style |= FontStyle.Strikeout;
			if (underline) style |= FontStyle.Underline;
			return style;
		}

		private static string FontFullName(Font font)
		{
			string ret = font.Name + ", " + font.SizeInPoints + "pt";
			if (font.Style != FontStyle.Regular)
				ret += ", " + font.Style.ToString();
			return ret;
		}

		#endregion

		#region Images

		public Image GetImage16()
		{
			return CreateImage(16);
		}

		/// <summary>
		/// The 24 pixel image is kept until RecreateImage24 is called.
		/// </summary>
		public Image GetImage24()
		{
			if (m_Image24 == null)
				m_Image24 = CreateImage(24);
			return m_Image24;
		}

		/// <summary>
		/// Draws the 24 pixel image again from the current values.
		/// </summary>
		public void RecreateImage24()
		{
			m_Image24 = CreateImage(24);
		}

		public Icon GetIcon16()
		{
			return Icon.FromHandle(((Bitmap)CreateImage(16)).GetHicon());
		}

		public Icon GetIcon32()
		{
			return Icon.FromHandle(((Bitmap)CreateImage(32)).GetHicon());
		}

		/// <summary>
		/// A custom icon uses the 16 pixel font up to 16 pixels and the 24 pixel font above.
		/// </summary>
		private Image CreateImage(int size)
		{
			if (m_CustomIcon)
			{
				return IconGenerator.CreateImage(m_Text, size, size, IconGenerator.ColorFromHex(m_BgColor1), IconGenerator.ColorFromHex(m_BgColor2), size <= 16 ? GetFont16() : GetFont24(), IconGenerator.ColorFromHex(m_FontColor));
			}

			if (m_CreateFromPath && !string.IsNullOrEmpty(m_Filename))
			{
				m_BinaryData = File.ReadAllBytes(m_Filename);
				m_CreateFromPath = false;
			}

			using (MemoryStream ms = new MemoryStream(m_BinaryData))
			using (Image img = Image.FromStream(ms))
			{
				return new Bitmap(img, size, size);
			}
		}

		#endregion

		/// <summary>
		/// Icons sort by name.
		/// </summary>
		public int CompareTo(object obj)
		{
			return string.Compare(m_Name, ((IconParams)obj).Name, StringComparison.CurrentCulture);
		}
	}
}
