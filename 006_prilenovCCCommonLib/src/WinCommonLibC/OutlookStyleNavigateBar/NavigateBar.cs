using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace prileno.WinCommonLibC.OutlookStyleNavigateBar
{
	/// <summary>
	/// An Outlook-style navigation bar: a caption band at the top, the control of the selected
	/// button below it, and the buttons stacked at the bottom. When the bar is too low, buttons
	/// from the bottom of the stack are hidden, except those that are always displayed.
	/// </summary>
	public class NavigateBar : UserControl
	{
		private const int MinimumContentHeight = 60;
		private NavigateBarButtonCollection m_NavigateBarButtons;
		private NavigateBarButton m_SelectedButton;
		private Label m_Caption;
		private Panel m_Content;

		public NavigateBar()
		{
			m_NavigateBarButtons = new NavigateBarButtonCollection(this);
			m_Content = new Panel();
			m_Content.Dock = DockStyle.Fill;
			m_Caption = new Label();
			m_Caption.Dock = DockStyle.Top;
			m_Caption.Height = 26;
			m_Caption.BackColor = SystemColors.ActiveCaption;
			m_Caption.ForeColor = SystemColors.ActiveCaptionText;
			m_Caption.Font = new Font(Font.FontFamily, 11f, FontStyle.Bold);
			m_Caption.TextAlign = ContentAlignment.MiddleLeft;
			m_Caption.ImageAlign = ContentAlignment.MiddleRight;
			Controls.Add(m_Content);
			Controls.Add(m_Caption);
		}

		/// <summary>The buttons of the bar; adding one shows it.</summary>
		public NavigateBarButtonCollection NavigateBarButtons
		{
			get { return m_NavigateBarButtons; }
		}

		/// <summary>The selected button, whose related control is shown.</summary>
		public NavigateBarButton SelectedButton
		{
			get { return m_SelectedButton; }
			set
			{
				m_SelectedButton = value;
				m_Content.Controls.Clear();
				m_Caption.Text = string.Empty;
				m_Caption.Image = null;
				foreach (NavigateBarButton button in m_NavigateBarButtons)
				{
					button.BackColor = button == value ? SystemColors.GradientActiveCaption : SystemColors.Control;
				}
				if (value == null)
					return;

				if (value.IsShowCaptionDescription)
					m_Caption.Text = value.Caption;
				if (value.IsShowCaptionImage)
					m_Caption.Image = value.Image;
				if (value.RelatedControl != null)
				{
					value.RelatedControl.Dock = DockStyle.Fill;
					m_Content.Controls.Add(value.RelatedControl);
				}
			}
		}

		internal void AddButton(NavigateBarButton button)
		{
			button.Click += new EventHandler(button_Click);
			Controls.Add(button);
			// The content panel fills what the buttons leave, so it must stay first in the order.
			m_Content.BringToFront();
			if (m_SelectedButton == null)
				SelectedButton = button;
			PerformLayout();
		}

		internal void RemoveButton(NavigateBarButton button)
		{
			button.Click -= new EventHandler(button_Click);
			Controls.Remove(button);
			if (m_SelectedButton == button)
				SelectedButton = m_NavigateBarButtons.Count > 0 ? m_NavigateBarButtons[0] : null;
		}

		private void button_Click(object sender, EventArgs e)
		{
			SelectedButton = (NavigateBarButton)sender;
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			// The first buttons stay; the last ones give way when there is no room.
			int room = Height - m_Caption.Height - MinimumContentHeight;
			foreach (NavigateBarButton button in m_NavigateBarButtons)
			{
				bool fits = room >= button.Height;
				button.Visible = fits || button.IsAlwaysDisplayed;
				if (button.Visible)
					room -= button.Height;
			}
			base.OnLayout(e);
		}
	}

	/// <summary>
	/// The buttons of a NavigateBar, in display order from top to bottom.
	/// </summary>
	public class NavigateBarButtonCollection : Collection<NavigateBarButton>
	{
		private NavigateBar m_Owner;

		internal NavigateBarButtonCollection(NavigateBar owner)
		{
			m_Owner = owner;
		}

		protected override void InsertItem(int index, NavigateBarButton item)
		{
			base.InsertItem(index, item);
			m_Owner.AddButton(item);
		}

		protected override void RemoveItem(int index)
		{
			NavigateBarButton item = this[index];
			base.RemoveItem(index);
			m_Owner.RemoveButton(item);
		}
	}
}
