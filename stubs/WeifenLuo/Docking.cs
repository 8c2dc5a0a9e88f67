// Stand-in for WeifenLuo.WinFormsUI.Docking (DockPanelSuite) as the module uses it, with the
// DockContent.TabSkin member of the customised version the code was written against. A content
// floats in its own FloatWindow or is a tabbed document of a DockPanel; the document tabs are
// drawn with the content's TabSkin, else with the panel's skin.
namespace WeifenLuo.WinFormsUI.Docking
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>State of a content (the library's numbers, which callers store as int).</summary>
    public enum DockState
    {
        Unknown = 0,
        Float = 1,
        Document = 6,
        Hidden = 11
    }

    /// <summary>The places a content may be shown in.</summary>
    [Flags]
    public enum DockAreas
    {
        Float = 1,
        DockLeft = 2,
        DockRight = 4,
        DockTop = 8,
        DockBottom = 16,
        Document = 32
    }

    /// <summary>Colours of one kind of tab.</summary>
    public class TabGradient
    {
        public Color StartColor { get; set; } = SystemColors.Control;

        public Color EndColor { get; set; } = SystemColors.Control;

        public LinearGradientMode LinearGradientMode { get; set; } = LinearGradientMode.Vertical;

        public Color TextColor { get; set; } = SystemColors.ControlText;
    }

    /// <summary>Colours of the active and the inactive tabs of a tab strip.</summary>
    public class DockPaneStripGradient
    {
        public TabGradient ActiveTabGradient { get; set; } = new TabGradient { StartColor = SystemColors.ControlLightLight, EndColor = SystemColors.ControlLightLight };

        public TabGradient InactiveTabGradient { get; set; } = new TabGradient { TextColor = SystemColors.ControlDarkDark };
    }

    /// <summary>Skin of the pane tab strips.</summary>
    public class DockPaneStripSkin
    {
        public DockPaneStripGradient DocumentGradient { get; set; } = new DockPaneStripGradient();
    }

    /// <summary>Skin of a dock panel.</summary>
    public class DockPanelSkin
    {
        public DockPaneStripSkin DockPaneStripSkin { get; set; } = new DockPaneStripSkin();
    }

    /// <summary>The panel whose document pane shows the tabbed documents.</summary>
    public class DockPanel : Panel
    {
        private DockPane m_documentPane;

        public DockPanelSkin Skin { get; set; } = new DockPanelSkin();

        internal DockPane DocumentPane
        {
            get
            {
                if (m_documentPane == null)
                {
                    m_documentPane = new DockPane(this, false) { Dock = DockStyle.Fill };
                    Controls.Add(m_documentPane);
                }
                return m_documentPane;
            }
        }
    }

    /// <summary>
    /// Holds contents and shows the active one; the document pane draws a tab strip, a floating
    /// pane sits in its FloatWindow.
    /// </summary>
    public class DockPane : UserControl
    {
        private const int StripHeight = 22;
        private readonly List<DockContent> m_contents = new List<DockContent>();
        private readonly DockPanel m_dockPanel;
        private DockContent m_activeContent;

        internal DockPane(DockPanel dockPanel, bool isFloat)
        {
            m_dockPanel = dockPanel;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            if (isFloat)
            {
                FloatWindow = new FloatWindow(this, dockPanel?.FindForm());
            }
            else
            {
                Padding = new Padding(0, StripHeight, 0, 0);
            }
        }

        /// <summary>The form of a floating pane; null for the document pane.</summary>
        public FloatWindow FloatWindow { get; }

        internal void Add(DockContent content)
        {
            content.TopLevel = false;
            content.FormBorderStyle = FormBorderStyle.None;
            content.Dock = DockStyle.Fill;
            m_contents.Add(content);
            Controls.Add(content);
            SetActive(content);
        }

        internal void Remove(DockContent content)
        {
            if (!m_contents.Remove(content)) return;
            Controls.Remove(content);
            if (m_activeContent == content) m_activeContent = null;
            if (m_contents.Count > 0)
            {
                SetActive(m_contents[m_contents.Count - 1]);
            }
            else if (FloatWindow != null)
            {
                FloatWindow.CloseFromPane();
            }
            Invalidate();
        }

        /// <summary>Shows the given content and hides the others.</summary>
        internal void SetActive(DockContent content)
        {
            m_activeContent = content;
            foreach (DockContent other in m_contents)
            {
                other.Visible = other == content;
            }
            content.BringToFront();
            Invalidate();
        }

        internal DockContent[] Contents
        {
            get { return m_contents.ToArray(); }
        }

        /// <summary>Tab bounds of each content, with the close button of the active tab.</summary>
        private List<KeyValuePair<Rectangle, Rectangle>> LayoutTabs(Graphics graphics)
        {
            List<KeyValuePair<Rectangle, Rectangle>> tabs = new List<KeyValuePair<Rectangle, Rectangle>>();
            int x = 2;
            foreach (DockContent content in m_contents)
            {
                int width = 16 + TextRenderer.MeasureText(graphics, content.TabText, Font).Width + (content.Icon != null ? 20 : 0) + 18;
                Rectangle tab = new Rectangle(x, 2, width, StripHeight - 2);
                Rectangle close = content == m_activeContent && content.CloseButton ? new Rectangle(tab.Right - 17, tab.Top + (tab.Height - 13) / 2, 13, 13) : Rectangle.Empty;
                tabs.Add(new KeyValuePair<Rectangle, Rectangle>(tab, close));
                x += width;
            }
            return tabs;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (FloatWindow != null) return;
            List<KeyValuePair<Rectangle, Rectangle>> tabs = LayoutTabs(e.Graphics);
            for (int i = 0; i < m_contents.Count; i++)
            {
                DockContent content = m_contents[i];
                DockPaneStripGradient skin = content.TabSkin ?? m_dockPanel.Skin.DockPaneStripSkin.DocumentGradient;
                TabGradient gradient = content == m_activeContent ? skin.ActiveTabGradient : skin.InactiveTabGradient;
                Rectangle tab = tabs[i].Key;
                using (LinearGradientBrush brush = new LinearGradientBrush(tab, gradient.StartColor, gradient.EndColor, gradient.LinearGradientMode))
                {
                    e.Graphics.FillRectangle(brush, tab);
                }
                e.Graphics.DrawRectangle(SystemPens.ControlDark, tab.X, tab.Y, tab.Width - 1, tab.Height - 1);
                int x = tab.X + 6;
                if (content.Icon != null)
                {
                    e.Graphics.DrawIcon(content.Icon, new Rectangle(x, tab.Y + (tab.Height - 16) / 2, 16, 16));
                    x += 20;
                }
                TextRenderer.DrawText(e.Graphics, content.TabText, Font, new Rectangle(x, tab.Y, tab.Right - 18 - x, tab.Height), gradient.TextColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                Rectangle close = tabs[i].Value;
                if (!close.IsEmpty)
                {
                    using (Pen pen = new Pen(gradient.TextColor))
                    {
                        e.Graphics.DrawLine(pen, close.Left + 3, close.Top + 3, close.Right - 3, close.Bottom - 3);
                        e.Graphics.DrawLine(pen, close.Right - 3, close.Top + 3, close.Left + 3, close.Bottom - 3);
                    }
                }
            }
        }

        /// <summary>A click on a tab activates its content; on the close button it closes it.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (FloatWindow != null || e.Button != MouseButtons.Left) return;
            List<KeyValuePair<Rectangle, Rectangle>> tabs;
            using (Graphics graphics = CreateGraphics())
            {
                tabs = LayoutTabs(graphics);
            }
            for (int i = 0; i < tabs.Count; i++)
            {
                if (tabs[i].Value.Contains(e.Location))
                {
                    m_contents[i].CloseFromButton();
                    return;
                }
                if (tabs[i].Key.Contains(e.Location))
                {
                    m_contents[i].Activate();
                    return;
                }
            }
        }
    }

    /// <summary>The form that holds a floating pane; closing it closes its contents.</summary>
    public class FloatWindow : Form
    {
        private readonly DockPane m_pane;
        private bool m_closingFromPane;

        internal FloatWindow(DockPane pane, Form owner)
        {
            m_pane = pane;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            Owner = owner;
            StartPosition = owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            pane.Dock = DockStyle.Fill;
            Controls.Add(pane);
        }

        internal void CloseFromPane()
        {
            m_closingFromPane = true;
            Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!m_closingFromPane)
            {
                // The close box closes (or hides) the contents; the window closes with the last one.
                e.Cancel = true;
                foreach (DockContent content in m_pane.Contents)
                {
                    content.CloseFromButton();
                }
                return;
            }
            base.OnFormClosing(e);
        }
    }

    /// <summary>A form that floats in a FloatWindow or is a tabbed document of a DockPanel.</summary>
    public class DockContent : Form
    {
        private DockState m_dockState = DockState.Unknown;
        private DockPanel m_dockPanel;
        private DockPane m_pane;
        private string m_tabText;

        public event EventHandler DockStateChanged;

        public DockAreas DockAreas { get; set; } = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom | DockAreas.Document;

        /// <summary>Whether the document tab shows a close button.</summary>
        public bool CloseButton { get; set; } = true;

        /// <summary>Whether closing with the close button only hides the content.</summary>
        public bool HideOnClose { get; set; }

        /// <summary>Own colours of this content's document tab; null uses the panel's skin.</summary>
        public DockPaneStripGradient TabSkin { get; set; }

        public string TabText
        {
            get { return m_tabText ?? Text; }
            set
            {
                m_tabText = value;
                m_pane?.Invalidate();
            }
        }

        public DockPanel DockPanel
        {
            get { return m_dockPanel; }
        }

        public DockPane Pane
        {
            get { return m_pane; }
        }

        /// <summary>Moves the content: Float into a new FloatWindow, Document into the panel's document pane, Hidden out of sight.</summary>
        public DockState DockState
        {
            get { return m_dockState; }
            set
            {
                if (value == m_dockState) return;
                DockAreas area = value == DockState.Float ? DockAreas.Float : (value == DockState.Document ? DockAreas.Document : 0);
                if (area != 0 && (DockAreas & area) == 0)
                {
                    throw new InvalidOperationException("The DockAreas of this content do not allow the state " + value + ".");
                }
                if (value == DockState.Document && m_dockPanel == null)
                {
                    throw new InvalidOperationException("The content has no DockPanel; show it with Show(DockPanel, DockState).");
                }
                Size size = ClientSize;
                DockPane oldPane = m_pane;
                m_pane = null;
                oldPane?.Remove(this);
                if (value == DockState.Float)
                {
                    m_pane = new DockPane(m_dockPanel, true);
                    m_pane.FloatWindow.Text = TabText;
                    m_pane.FloatWindow.Icon = Icon;
                    m_pane.FloatWindow.ClientSize = size;
                    m_pane.Add(this);
                    m_pane.FloatWindow.Show();
                }
                else if (value == DockState.Document)
                {
                    m_pane = m_dockPanel.DocumentPane;
                    m_pane.Add(this);
                }
                else
                {
                    Visible = false;
                }
                m_dockState = value;
                DockStateChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Shows the content in the given panel with the given state.</summary>
        public void Show(DockPanel dockPanel, DockState dockState)
        {
            m_dockPanel = dockPanel;
            DockState = dockState;
        }

        /// <summary>Makes the content the active one of its pane and gives it the focus.</summary>
        public new void Activate()
        {
            if (m_pane == null)
            {
                base.Activate();
                return;
            }
            m_pane.SetActive(this);
            m_pane.FloatWindow?.Activate();
            Select();
        }

        /// <summary>The close button: hides the content with HideOnClose, else closes it.</summary>
        internal void CloseFromButton()
        {
            if (HideOnClose) DockState = DockState.Hidden;
            else Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            Detach();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Detach();
            base.Dispose(disposing);
        }

        private void Detach()
        {
            DockPane pane = m_pane;
            m_pane = null;
            pane?.Remove(this);
        }
    }
}
