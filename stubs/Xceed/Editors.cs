// Stand-in for Xceed.Editors and Xceed.UI (the Xceed Editors for WinForms library) as the property
// pages and the quick-connect dialog use it: a text box (WinTextBox) whose drop-down button
// (WinButton) opens a drop-down control below it, a themed control base with a settable
// CanSelect, and a panel.
namespace Xceed.UI
{
    using System.Windows.Forms;

    /// <summary>Base of the Xceed controls.</summary>
    public class ThemedControl : Control
    {
        private bool m_canSelect = true;

        /// <summary>Whether the control can take the focus; false keeps it out of the focus.</summary>
        public new bool CanSelect
        {
            get { return m_canSelect && base.CanSelect; }
            set
            {
                m_canSelect = value;
                SetStyle(ControlStyles.Selectable, value);
            }
        }
    }
}

namespace Xceed.Editors
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Xceed.UI;

    /// <summary>Background of a WinButton.</summary>
    public enum ButtonBackgroundImageType
    {
        Combo,
        Horizontal,
        UseAsImageArea
    }

    /// <summary>Glyph of a WinButton.</summary>
    public enum ButtonImageType
    {
        DropDownArrow,
        ScrollDown,
        ChevronDown1Filled
    }

    /// <summary>Look of a WinButton: its background and its glyph.</summary>
    public class ButtonType
    {
        public ButtonType(ButtonBackgroundImageType backgroundImageType, ButtonImageType imageType)
        {
            BackgroundImageType = backgroundImageType;
            ImageType = imageType;
        }

        internal ButtonBackgroundImageType BackgroundImageType { get; }

        internal ButtonImageType ImageType { get; }
    }

    /// <summary>A button drawn with a ButtonType; the drop-down button of a WinTextBox.</summary>
    public class WinButton : ThemedControl
    {
        private ButtonType m_buttonType = new ButtonType(ButtonBackgroundImageType.Combo, ButtonImageType.DropDownArrow);
        private bool m_pressed;

        public WinButton()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        public ButtonType ButtonType
        {
            get { return m_buttonType; }
            set
            {
                m_buttonType = value;
                Invalidate();
            }
        }

        /// <summary>Whether the drop-down opened by this button takes the focus.</summary>
        public bool DropDownAllowFocus { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            ButtonState state = !Enabled ? ButtonState.Inactive : (m_pressed ? ButtonState.Pushed : ButtonState.Normal);
            if (m_buttonType.BackgroundImageType == ButtonBackgroundImageType.Combo)
            {
                ControlPaint.DrawComboButton(e.Graphics, ClientRectangle, state);
                return;
            }
            if (m_buttonType.BackgroundImageType == ButtonBackgroundImageType.UseAsImageArea)
            {
                e.Graphics.Clear(BackColor);
            }
            else
            {
                ControlPaint.DrawButton(e.Graphics, ClientRectangle, state);
            }
            // Every other glyph is a filled arrow pointing down.
            int size = Math.Max(2, Math.Min(ClientSize.Width, ClientSize.Height) / 4);
            Point center = new Point(ClientSize.Width / 2, ClientSize.Height / 2);
            using (Brush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
            {
                e.Graphics.FillPolygon(brush, new[]
                {
                    new Point(center.X - size, center.Y - size / 2),
                    new Point(center.X + size + 1, center.Y - size / 2),
                    new Point(center.X, center.Y + size / 2 + 1)
                });
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_pressed = e.Button == MouseButtons.Left;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_pressed = false;
            Invalidate();
        }
    }

    /// <summary>The text box inside a WinTextBox.</summary>
    public class TextBoxArea : TextBox
    {
        internal TextBoxArea()
        {
            BorderStyle = BorderStyle.None;
        }
    }

    /// <summary>Base of the Xceed text editors: a bordered area holding a TextBoxArea and side buttons.</summary>
    public class WinTextBoxBase : ThemedControl, ISupportInitialize
    {
        public WinTextBoxBase()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.Window;
            Padding = new Padding(2);
            TextBoxArea = new TextBoxArea { Dock = DockStyle.Fill };
            Controls.Add(TextBoxArea);
        }

        public TextBoxArea TextBoxArea { get; }

        /// <summary>Nothing is deferred between BeginInit and EndInit.</summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Sunken);
        }
    }

    /// <summary>A text box with a drop-down button that opens DropDownControl below it.</summary>
    public class WinTextBox : WinTextBoxBase
    {
        private WinButton m_dropDownButton;
        private ToolStripDropDown m_dropDown;

        public bool DropDownAllowFocus { get; set; }

        public Size DropDownMinSize { get; set; }

        public Control DropDownControl { get; set; }

        /// <summary>The button that opens and closes the drop-down.</summary>
        public WinButton DropDownButton
        {
            get { return m_dropDownButton; }
            set
            {
                if (m_dropDownButton != null) m_dropDownButton.MouseDown -= DropDownButton_MouseDown;
                m_dropDownButton = value;
                if (m_dropDownButton != null) m_dropDownButton.MouseDown += DropDownButton_MouseDown;
            }
        }

        /// <summary>Whether DropDownControl is shown below the text box.</summary>
        public bool DroppedDown
        {
            get { return m_dropDown != null && m_dropDown.Visible; }
            set
            {
                if (value == DroppedDown || DropDownControl == null) return;
                if (!value)
                {
                    m_dropDown.Close();
                    return;
                }
                if (m_dropDown == null)
                {
                    m_dropDown = new ToolStripDropDown { AutoSize = false, Padding = Padding.Empty };
                    m_dropDown.Items.Add(new ToolStripControlHost(DropDownControl) { AutoSize = false, Margin = Padding.Empty, Padding = Padding.Empty });
                    m_dropDown.Closing += DropDown_Closing;
                }
                Size size = new Size(Math.Max(Width, DropDownMinSize.Width), Math.Max(DropDownControl.Height, DropDownMinSize.Height));
                m_dropDown.Items[0].Size = size;
                m_dropDown.Size = size;
                m_dropDown.Show(this, new Point(0, Height));
                if (DropDownAllowFocus) DropDownControl.Focus();
            }
        }

        /// <summary>A click on the drop-down button is left to the button, which then closes the drop-down.</summary>
        private void DropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (e.CloseReason == ToolStripDropDownCloseReason.AppClicked && m_dropDownButton != null &&
                m_dropDownButton.RectangleToScreen(m_dropDownButton.ClientRectangle).Contains(Control.MousePosition))
            {
                e.Cancel = true;
            }
        }

        private void DropDownButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) DroppedDown = !DroppedDown;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_dropDown?.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>A panel of the Xceed library.</summary>
    public class WinPanel : Panel
    {
    }
}
