using System.Drawing;
using System.Windows.Forms;

namespace prileno.WinCommonLibC.OutlookStyleNavigateBar
{
	/// <summary>
	/// A button of the NavigateBar. Selecting it shows its RelatedControl in the bar.
	/// </summary>
	public class NavigateBarButton : Button
	{
		private Control m_RelatedControl;
		private string m_Key;
		private bool m_IsShowCaptionImage = true;
		private bool m_IsShowCaptionDescription = true;
		private bool m_IsAlwaysDisplayed;

		public NavigateBarButton(string caption, Image image)
		{
			Text = caption;
			Image = image;
			ImageAlign = ContentAlignment.MiddleLeft;
			TextAlign = ContentAlignment.MiddleLeft;
			TextImageRelation = TextImageRelation.ImageBeforeText;
			FlatStyle = FlatStyle.Flat;
			FlatAppearance.BorderColor = SystemColors.ControlDark;
			Dock = DockStyle.Bottom;
			Height = 32;
		}

		/// <summary>The caption of the button and of the bar while it is selected.</summary>
		public string Caption
		{
			get { return Text; }
			set { Text = value; }
		}

		/// <summary>The control shown in the bar while the button is selected.</summary>
		public Control RelatedControl
		{
			get { return m_RelatedControl; }
			set { m_RelatedControl = value; }
		}

		/// <summary>A name that identifies the button.</summary>
		public string Key
		{
			get { return m_Key; }
			set { m_Key = value; }
		}

		/// <summary>With true the caption band of the bar shows the image of the button.</summary>
		public bool IsShowCaptionImage
		{
			get { return m_IsShowCaptionImage; }
			set { m_IsShowCaptionImage = value; }
		}

		/// <summary>With true the caption band of the bar shows the caption of the button.</summary>
		public bool IsShowCaptionDescription
		{
			get { return m_IsShowCaptionDescription; }
			set { m_IsShowCaptionDescription = value; }
		}

		/// <summary>With true the button stays visible when the bar is too low for all buttons.</summary>
		public bool IsAlwaysDisplayed
		{
			get { return m_IsAlwaysDisplayed; }
			set { m_IsAlwaysDisplayed = value; }
		}
	}
}
