// Stand-in for TD.SandDock (the SandDock docking-window library for Windows Forms): written from
// the callers only. A docked window sits in a DockContainer with a caption and a splitter, tabbed
// documents go to a document area that the manager puts into its DockSystemContainer, and a
// floating window is shown in a real Form (GetFloatingForm).
namespace TD.SandDock
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using TD.SandDock.Rendering;

    /// <summary>Where a dock control is shown at the moment.</summary>
    public enum DockSituation
    {
        None,
        Docked,
        Document,
        Floating
    }

    /// <summary>How a dock control is opened.</summary>
    public enum WindowOpenMethod
    {
        /// <summary>Shown and activated where it was last.</summary>
        OnScreenActivate,
        /// <summary>Shown and activated as a tabbed document.</summary>
        TabbedDocument
    }

    public delegate void DockControlClosingEventHandler(object sender, DockControlClosingEventArgs e);

    public delegate void ShowControlContextMenuEventHandler(object sender, ShowControlContextMenuEventArgs e);

    /// <summary>Data of ShowControlContextMenu: the dock control and where its menu goes.</summary>
    public class ShowControlContextMenuEventArgs : EventArgs
    {
        public ShowControlContextMenuEventArgs(DockControl dockControl, Point position)
        {
            DockControl = dockControl;
            Position = position;
        }

        public DockControl DockControl { get; }

        /// <summary>In client coordinates of the dock control.</summary>
        public Point Position { get; }
    }

    /// <summary>Data of the Closing event; Cancel keeps the control open.</summary>
    public class DockControlClosingEventArgs : CancelEventArgs
    {
        public DockControlClosingEventArgs(DockControl dockControl, bool cancel) : base(cancel)
        {
            DockControl = dockControl;
        }

        public DockControl DockControl { get; }
    }

    /// <summary>
    /// Manages the dock controls of one form: owner of floating windows, renderer and the
    /// container that receives the document area.
    /// </summary>
    public class SandDockManager : Component
    {
        private DocumentContainer m_documentContainer;

        /// <summary>Raised on a right-click of a document's tab; the handler shows a menu for it.</summary>
        public event ShowControlContextMenuEventHandler ShowControlContextMenu;

        internal void OnShowControlContextMenu(ShowControlContextMenuEventArgs e)
        {
            ShowControlContextMenu?.Invoke(this, e);
        }

        /// <summary>
        /// Takes the docking library's own product key, which only unlocks the library itself
        /// (not the program's licence). The stand-in has no evaluation notice, so any text is
        /// accepted.
        /// </summary>
        public static void ActivateProduct(string licenseKey)
        {
        }

        public Control DockSystemContainer { get; set; }

        /// <summary>True: each document tab has its own close button; false: one for the active tab.</summary>
        public bool IntegralClose { get; set; }

        public Form OwnerForm { get; set; }

        public Office2007Renderer Renderer { get; set; } = new Office2007Renderer();

        /// <summary>A document tab is selected while something is dragged over it.</summary>
        public bool SelectTabsOnDrag { get; set; }

        /// <summary>Kept for the layout; the stand-in saves no layout.</summary>
        public bool SerializeTabbedDocuments { get; set; }

        /// <summary>The document area, made on first use and filling the DockSystemContainer.</summary>
        internal DocumentContainer Documents
        {
            get
            {
                if (m_documentContainer == null || m_documentContainer.IsDisposed)
                {
                    m_documentContainer = new DocumentContainer { Manager = this, Dock = DockStyle.Fill };
                    (DockSystemContainer ?? OwnerForm).Controls.Add(m_documentContainer);
                    m_documentContainer.BringToFront();
                }
                return m_documentContainer;
            }
        }
    }

    /// <summary>Base of the layout description the designer gives a DockContainer.</summary>
    public abstract class LayoutSystemBase
    {
        internal abstract IEnumerable<ControlLayoutSystem> ControlLayouts { get; }
    }

    /// <summary>Splits its area between child layouts.</summary>
    public class SplitLayoutSystem : LayoutSystemBase
    {
        private readonly LayoutSystemBase[] m_layoutSystems;

        public SplitLayoutSystem(SizeF workingSize, Orientation splitMode, LayoutSystemBase[] layoutSystems)
        {
            m_layoutSystems = layoutSystems;
        }

        internal override IEnumerable<ControlLayoutSystem> ControlLayouts
        {
            get
            {
                foreach (LayoutSystemBase layout in m_layoutSystems)
                {
                    foreach (ControlLayoutSystem controlLayout in layout.ControlLayouts)
                    {
                        yield return controlLayout;
                    }
                }
            }
        }
    }

    /// <summary>A group of dock controls of which one is shown.</summary>
    public class ControlLayoutSystem : LayoutSystemBase
    {
        internal readonly DockControl[] m_controls;
        internal readonly DockControl m_selectedControl;

        public ControlLayoutSystem(SizeF workingSize, DockControl[] controls, DockControl selectedControl)
        {
            m_controls = controls;
            m_selectedControl = selectedControl;
        }

        internal override IEnumerable<ControlLayoutSystem> ControlLayouts
        {
            get { yield return this; }
        }
    }

    /// <summary>
    /// A window that can be docked, shown as a tabbed document or float in its own form.
    /// </summary>
    public class DockControl : UserControl
    {
        private string m_tabText;
        private Image m_tabImage;
        private DockSituation m_dockSituation = DockSituation.None;
        private DockSituation m_lastSituation = DockSituation.Docked;
        private FloatingForm m_floatingForm;
        internal SandDockManager m_manager;
        internal DockContainer m_dockContainer;

        public event DockControlClosingEventHandler Closing;

        public event EventHandler DockSituationChanged;

        public DockControl()
        {
        }

        public DockControl(SandDockManager manager, Control control, string text)
        {
            m_manager = manager;
            Text = text;
            if (control != null)
            {
                control.Dock = DockStyle.Fill;
                Controls.Add(control);
            }
        }

        public Guid Guid { get; set; } = Guid.NewGuid();

        /// <summary>Text of the tab and caption; the control's Text until set.</summary>
        public string TabText
        {
            get { return m_tabText ?? Text; }
            set
            {
                m_tabText = value;
                if (m_floatingForm != null) m_floatingForm.Text = TabText;
                Parent?.Invalidate();
            }
        }

        public Image TabImage
        {
            get { return m_tabImage; }
            set
            {
                m_tabImage = value;
                Parent?.Invalidate();
            }
        }

        public DockSituation DockSituation
        {
            get { return m_dockSituation; }
        }

        internal SandDockManager Manager
        {
            get { return m_manager ?? m_dockContainer?.Manager; }
        }

        /// <summary>The form that holds the control while it floats; null otherwise.</summary>
        public Form GetFloatingForm()
        {
            return m_floatingForm;
        }

        public void OpenFloating(WindowOpenMethod method)
        {
            if (m_dockSituation != DockSituation.Floating)
            {
                Size size = Size;
                Detach();
                m_floatingForm = new FloatingForm(this, size);
                SetDockSituation(DockSituation.Floating);
                m_floatingForm.Show();
            }
            Activate();
        }

        public void OpenDocument(WindowOpenMethod method)
        {
            if (m_dockSituation != DockSituation.Document)
            {
                Detach();
                Manager.Documents.Controls.Add(this);
            }
            Activate();
        }

        /// <summary>Puts the control back into the container it was docked in.</summary>
        public void OpenDocked()
        {
            if (m_dockSituation != DockSituation.Docked && m_dockContainer != null)
            {
                Detach();
                m_dockContainer.Controls.Add(this);
            }
        }

        /// <summary>Closes the control unless a Closing handler cancels.</summary>
        public void Close()
        {
            if (m_dockSituation == DockSituation.None) return;
            DockControlClosingEventArgs e = new DockControlClosingEventArgs(this, false);
            Closing?.Invoke(this, e);
            if (e.Cancel) return;
            Detach();
            OnClosed();
        }

        /// <summary>Brings the control to the front where it is shown and gives it the focus.</summary>
        public void Activate()
        {
            if (m_dockSituation == DockSituation.Floating)
            {
                m_floatingForm.Activate();
            }
            else if (Parent is DockContainer container)
            {
                container.SelectWindow(this);
            }
            Select();
        }

        /// <summary>Called after the control was closed.</summary>
        internal virtual void OnClosed()
        {
        }

        internal DockSituation LastSituation
        {
            get { return m_lastSituation; }
        }

        internal void SetDockSituation(DockSituation situation)
        {
            if (m_dockSituation == situation) return;
            m_dockSituation = situation;
            if (situation != DockSituation.None) m_lastSituation = situation;
            DockSituationChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Takes the control out of the place where it is shown.</summary>
        private void Detach()
        {
            if (m_dockSituation == DockSituation.Floating)
            {
                FloatingForm form = m_floatingForm;
                m_floatingForm = null;
                form.Controls.Remove(this);
                form.CloseFromControl();
                SetDockSituation(DockSituation.None);
            }
            else
            {
                // The container sets the situation to None when the control leaves it.
                Parent?.Controls.Remove(this);
            }
        }

        /// <summary>The form of a floating control; closing it closes the control.</summary>
        private sealed class FloatingForm : Form
        {
            private readonly DockControl m_control;
            private bool m_closingFromControl;

            internal FloatingForm(DockControl control, Size size)
            {
                m_control = control;
                Text = control.TabText;
                FormBorderStyle = FormBorderStyle.SizableToolWindow;
                ShowInTaskbar = false;
                ClientSize = size;
                Form owner = control.Manager?.OwnerForm ?? control.FindForm();
                Owner = owner;
                StartPosition = owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
                control.Dock = DockStyle.Fill;
                Controls.Add(control);
            }

            internal void CloseFromControl()
            {
                m_closingFromControl = true;
                Close();
            }

            protected override void OnFormClosing(FormClosingEventArgs e)
            {
                if (!m_closingFromControl)
                {
                    // The close box closes the control, which may cancel.
                    e.Cancel = true;
                    m_control.Close();
                    return;
                }
                base.OnFormClosing(e);
            }
        }
    }

    /// <summary>A tool window; it stays alive when closed and can be opened again.</summary>
    public class DockableWindow : DockControl
    {
        private Rendering.BorderStyle m_borderStyle = Rendering.BorderStyle.None;

        public DockableWindow()
        {
        }

        public DockableWindow(SandDockManager manager, Control control, string text) : base(manager, control, text)
        {
        }

        public new Rendering.BorderStyle BorderStyle
        {
            get { return m_borderStyle; }
            set
            {
                m_borderStyle = value;
                Padding = new Padding(value == Rendering.BorderStyle.Flat ? 1 : 0);
                Invalidate();
            }
        }

        /// <summary>Whether the window has an options button on its caption; the stand-in draws none.</summary>
        public bool ShowOptions { get; set; }

        /// <summary>True while the window is not on screen (closed); the stand-in has no auto-hide.</summary>
        public bool Collapsed
        {
            get { return DockSituation == DockSituation.None; }
        }

        /// <summary>Opens the window where it was last, or as a tabbed document.</summary>
        public void Open(WindowOpenMethod method)
        {
            if (method == WindowOpenMethod.TabbedDocument || LastSituation == DockSituation.Document)
            {
                OpenDocument(method);
            }
            else if (LastSituation == DockSituation.Floating)
            {
                OpenFloating(method);
            }
            else
            {
                OpenDocked();
                Activate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_borderStyle == Rendering.BorderStyle.Flat)
            {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            }
        }
    }

    /// <summary>A document window; it is disposed when closed.</summary>
    public class TabbedDocument : DockControl
    {
        public TabbedDocument()
        {
        }

        public TabbedDocument(SandDockManager manager, Control control, string text) : base(manager, control, text)
        {
        }

        internal override void OnClosed()
        {
            Dispose();
        }
    }

    /// <summary>
    /// Holds docked windows at one side of the form: a caption with the selected window's text
    /// and a close button, and a splitter on the side that faces the rest of the form.
    /// </summary>
    public class DockContainer : ContainerControl
    {
        protected const int SplitterSize = 4;
        private const int CaptionHeight = 21;
        private SplitLayoutSystem m_layoutSystem;
        private bool m_dragging;
        internal readonly List<DockControl> m_windows = new List<DockControl>();
        internal DockControl m_selected;

        public DockContainer()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            UpdatePadding();
        }

        public SandDockManager Manager { get; set; }

        /// <summary>The windows of the layout belong to this container and the selected one is shown.</summary>
        public SplitLayoutSystem LayoutSystem
        {
            get { return m_layoutSystem; }
            set
            {
                m_layoutSystem = value;
                foreach (ControlLayoutSystem layout in value.ControlLayouts)
                {
                    foreach (DockControl control in layout.m_controls)
                    {
                        control.m_dockContainer = this;
                    }
                    if (layout.m_selectedControl != null && m_windows.Contains(layout.m_selectedControl))
                    {
                        SelectWindow(layout.m_selectedControl);
                    }
                }
            }
        }

        /// <summary>Size of the content across the splitter.</summary>
        public int ContentSize
        {
            get { return (IsVertical ? Height : Width) - SplitterSize; }
            set
            {
                if (IsVertical) Height = value + SplitterSize;
                else Width = value + SplitterSize;
            }
        }

        private bool IsVertical
        {
            get { return Dock == DockStyle.Top || Dock == DockStyle.Bottom; }
        }

        private Rectangle SplitterBounds
        {
            get
            {
                switch (Dock)
                {
                    case DockStyle.Left: return new Rectangle(Width - SplitterSize, 0, SplitterSize, Height);
                    case DockStyle.Right: return new Rectangle(0, 0, SplitterSize, Height);
                    case DockStyle.Top: return new Rectangle(0, Height - SplitterSize, Width, SplitterSize);
                    case DockStyle.Bottom: return new Rectangle(0, 0, Width, SplitterSize);
                    default: return Rectangle.Empty;
                }
            }
        }

        private Rectangle CaptionBounds
        {
            get { return new Rectangle(Padding.Left, Padding.Top - HeaderHeight, ClientSize.Width - Padding.Horizontal, HeaderHeight); }
        }

        private Rectangle CloseButtonBounds
        {
            get
            {
                Rectangle caption = CaptionBounds;
                return new Rectangle(caption.Right - 18, caption.Top + (caption.Height - 14) / 2, 14, 14);
            }
        }

        /// <summary>Height of the caption, or of the tab strip in the document area.</summary>
        internal virtual int HeaderHeight
        {
            get { return CaptionHeight; }
        }

        protected void UpdatePadding()
        {
            Padding = new Padding(
                Dock == DockStyle.Right ? SplitterSize : 0,
                (Dock == DockStyle.Bottom ? SplitterSize : 0) + HeaderHeight,
                Dock == DockStyle.Left ? SplitterSize : 0,
                Dock == DockStyle.Top ? SplitterSize : 0);
        }

        /// <summary>Shows the given window of this container and hides the others.</summary>
        internal void SelectWindow(DockControl window)
        {
            m_selected = window;
            foreach (DockControl other in m_windows)
            {
                other.Visible = other == window;
            }
            window.BringToFront();
            Invalidate();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is DockControl window)
            {
                window.Dock = DockStyle.Fill;
                m_windows.Add(window);
                Visible = true;
                SelectWindow(window);
                window.SetDockSituation(this is DocumentContainer ? DockSituation.Document : DockSituation.Docked);
            }
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (e.Control is DockControl window && m_windows.Remove(window))
            {
                window.Visible = true;
                if (m_windows.Count > 0)
                {
                    SelectWindow(window == m_selected ? m_windows[m_windows.Count - 1] : m_selected);
                }
                else
                {
                    m_selected = null;
                    Visible = false;
                }
                window.SetDockSituation(DockSituation.None);
            }
        }

        protected override void OnDockChanged(EventArgs e)
        {
            base.OnDockChanged(e);
            UpdatePadding();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Office2007Renderer renderer = Manager?.Renderer ?? new Office2007Renderer();
            renderer.DrawDockContainerBackground(e.Graphics, this, ClientRectangle);
            PaintHeader(e.Graphics, renderer);
        }

        /// <summary>Draws the caption with the selected window's image, text and close button.</summary>
        internal virtual void PaintHeader(Graphics graphics, Office2007Renderer renderer)
        {
            Rectangle caption = CaptionBounds;
            if (m_selected == null || caption.Width <= 0) return;
            graphics.FillRectangle(SystemBrushes.Control, caption);
            graphics.DrawRectangle(SystemPens.ControlDark, caption.X, caption.Y, caption.Width - 1, caption.Height - 1);
            int x = caption.X + 4;
            if (m_selected.TabImage != null)
            {
                graphics.DrawImage(m_selected.TabImage, new Rectangle(x, caption.Y + (caption.Height - 16) / 2, 16, 16));
                x += 20;
            }
            TextRenderer.DrawText(graphics, m_selected.TabText, Font, new Rectangle(x, caption.Y, CloseButtonBounds.Left - x, caption.Height), SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            DrawCloseGlyph(graphics, CloseButtonBounds);
        }

        internal static void DrawCloseGlyph(Graphics graphics, Rectangle bounds)
        {
            graphics.DrawLine(SystemPens.ControlText, bounds.Left + 3, bounds.Top + 3, bounds.Right - 4, bounds.Bottom - 4);
            graphics.DrawLine(SystemPens.ControlText, bounds.Right - 4, bounds.Top + 3, bounds.Left + 3, bounds.Bottom - 4);
        }

        /// <summary>A click on the header: the caption's close button closes the selected window.</summary>
        internal virtual void HeaderClick(MouseEventArgs e)
        {
            if (m_selected != null && CloseButtonBounds.Contains(e.Location))
            {
                m_selected.Close();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            if (SplitterBounds.Contains(e.Location))
            {
                m_dragging = true;
                Capture = true;
            }
            else
            {
                HeaderClick(e);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_dragging)
            {
                switch (Dock)
                {
                    case DockStyle.Left: Width = Math.Max(SplitterSize * 2, e.X + SplitterSize / 2); break;
                    case DockStyle.Right: Width = Math.Max(SplitterSize * 2, Width - e.X); break;
                    case DockStyle.Top: Height = Math.Max(SplitterSize * 2, e.Y + SplitterSize / 2); break;
                    case DockStyle.Bottom: Height = Math.Max(SplitterSize * 2, Height - e.Y); break;
                }
            }
            else
            {
                Cursor = SplitterBounds.Contains(e.Location) ? (IsVertical ? Cursors.HSplit : Cursors.VSplit) : Cursors.Default;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_dragging = false;
            Capture = false;
        }
    }

    /// <summary>
    /// The document area: a strip of tabs drawn by the manager's renderer, the selected
    /// document below it.
    /// </summary>
    internal sealed class DocumentContainer : DockContainer
    {
        private const int StripHeight = 24;

        internal override int HeaderHeight
        {
            get { return StripHeight; }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            AllowDrop = Manager != null && Manager.SelectTabsOnDrag;
        }

        /// <summary>Tab bounds of each document, and the close button of each tab or of the strip.</summary>
        private List<KeyValuePair<Rectangle, Rectangle>> LayoutTabs(Graphics graphics)
        {
            List<KeyValuePair<Rectangle, Rectangle>> tabs = new List<KeyValuePair<Rectangle, Rectangle>>();
            bool integralClose = Manager != null && Manager.IntegralClose;
            int x = 2;
            foreach (DockControl document in m_windows)
            {
                int width = 54 + TextRenderer.MeasureText(graphics, document.TabText, Font).Width + (integralClose ? 16 : 0);
                Rectangle tab = new Rectangle(x, 2, width, StripHeight - 2);
                Rectangle close = integralClose
                    ? new Rectangle(tab.Right - 18, tab.Top + (tab.Height - 14) / 2, 14, 14)
                    : (document == m_selected ? new Rectangle(ClientSize.Width - 18, (StripHeight - 14) / 2, 14, 14) : Rectangle.Empty);
                tabs.Add(new KeyValuePair<Rectangle, Rectangle>(tab, close));
                x += width;
            }
            return tabs;
        }

        internal override void PaintHeader(Graphics graphics, Office2007Renderer renderer)
        {
            List<KeyValuePair<Rectangle, Rectangle>> tabs = LayoutTabs(graphics);
            for (int i = 0; i < m_windows.Count; i++)
            {
                DockControl document = m_windows[i];
                bool selected = document == m_selected;
                renderer.DrawDocumentStripTab(graphics, tabs[i].Key, tabs[i].Key, document.TabImage, document.TabText,
                    selected ? new Font(Font, FontStyle.Bold) : Font, document.BackColor, document.ForeColor,
                    selected ? DrawItemState.Selected : DrawItemState.None, i < m_windows.Count - 1);
                if (!tabs[i].Value.IsEmpty) DrawCloseGlyph(graphics, tabs[i].Value);
            }
        }

        private int HitTest(Point location, out bool onClose)
        {
            List<KeyValuePair<Rectangle, Rectangle>> tabs;
            using (Graphics graphics = CreateGraphics())
            {
                tabs = LayoutTabs(graphics);
            }
            for (int i = 0; i < tabs.Count; i++)
            {
                if (tabs[i].Value.Contains(location) || tabs[i].Key.Contains(location))
                {
                    onClose = tabs[i].Value.Contains(location);
                    return i;
                }
            }
            onClose = false;
            return -1;
        }

        /// <summary>A click on a tab selects its document; on a close button it closes it.</summary>
        internal override void HeaderClick(MouseEventArgs e)
        {
            int index = HitTest(e.Location, out bool onClose);
            if (index < 0) return;
            if (onClose) m_windows[index].Close();
            else m_windows[index].Activate();
        }

        /// <summary>A right-click on a tab asks for the document's menu.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            int index = e.Button == MouseButtons.Right ? HitTest(e.Location, out bool onClose) : -1;
            if (index >= 0 && Manager != null)
            {
                DockControl document = m_windows[index];
                Manager.OnShowControlContextMenu(new ShowControlContextMenuEventArgs(document, new Point(e.X - document.Left, e.Y - document.Top)));
            }
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            int index = HitTest(PointToClient(new Point(e.X, e.Y)), out bool onClose);
            if (index >= 0 && m_windows[index] != m_selected) SelectWindow(m_windows[index]);
        }
    }
}
