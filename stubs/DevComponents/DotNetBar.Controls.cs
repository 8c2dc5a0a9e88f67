// Stands in for the DevComponents DotNetBar library: labels, buttons, panels, navigation pane, splitter and form.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using DevComponents.DotNetBar.Rendering;

namespace DevComponents.DotNetBar
{
  public enum eButtonColor { OrangeWithBackground = 1, BlueWithBackground, Office2007WithBackground }

  public enum eSplitterStyle { Office2007 = 1 }

  public delegate void PanelChangingEventHandler(object sender, PanelChangingEventArgs e);

  public delegate void ExpandChangeEventHandler(object sender, ExpandedChangeEventArgs e);

  public class PanelChangingEventArgs : CancelEventArgs
  {
    internal PanelChangingEventArgs(NavigationPanePanel newPanel)
    {
      NewPanel = newPanel;
    }

    public NavigationPanePanel NewPanel { get; }
  }

  public class ExpandedChangeEventArgs : EventArgs
  {
  }

  public class BaseItemControl : Label
  {
    public BaseItemControl()
    {
      BackgroundStyle = new ElementStyle(this);
    }

    public ElementStyle BackgroundStyle { get; }
  }

  public class LabelX : BaseItemControl
  {
    private StringAlignment m_TextAlignment = StringAlignment.Near;
    private StringAlignment m_TextLineAlignment = StringAlignment.Center;

    public LabelX()
    {
      TextAlign = ContentAlignment.MiddleLeft;
    }

    public bool WordWrap { get; set; }

    // Text markup (<b>, <a href="#">) is shown as plain text, without its tags.
    public override string Text
    {
      get { return base.Text; }
      set { base.Text = Regex.Replace(value ?? string.Empty, "<[^>]+>", string.Empty); }
    }

    public StringAlignment TextAlignment
    {
      get { return m_TextAlignment; }
      set { m_TextAlignment = value; ApplyAlignment(); }
    }

    public StringAlignment TextLineAlignment
    {
      get { return m_TextLineAlignment; }
      set { m_TextLineAlignment = value; ApplyAlignment(); }
    }

    public int PaddingLeft
    {
      get { return Padding.Left; }
      set { Padding = new Padding(value, Padding.Top, Padding.Right, Padding.Bottom); }
    }

    // ContentAlignment keeps one bit per cell of a 3x3 grid, four bits per row.
    private void ApplyAlignment()
    {
      TextAlign = (ContentAlignment)(1 << (4 * (int)m_TextLineAlignment + (int)m_TextAlignment));
    }
  }

  // A button; with SubItems a click on its right part opens them as a menu (Enter, Escape or a click elsewhere clicks it).
  public class ButtonX : Button
  {
    private const int SplitWidth = 16;
    private readonly ContextMenuStrip m_Menu = new ContextMenuStrip();
    private readonly SubItemsCollection m_SubItems;
    private string m_CustomColorName;

    public ButtonX()
    {
      m_SubItems = new SubItemsCollection(null, this, m_Menu.Items);
    }

    public bool CallBasePaintBackground { get; set; }
    /// <summary>
    /// ColorTable and Style are only stored. The button keeps the system look unless
    /// CustomColorName names a table, whereas DotNetBar paints each button from its ColorTable.
    /// </summary>
    public eButtonColor ColorTable { get; set; }
    public eDotNetBarStyle Style { get; set; }

    public SubItemsCollection SubItems
    {
      get { return m_SubItems; }
    }

    // Names a colour table registered with the Office 2007 renderer.
    public string CustomColorName
    {
      get { return m_CustomColorName; }
      set { m_CustomColorName = value; ApplyCustomColor(); }
    }

    protected override void OnCreateControl()
    {
      base.OnCreateControl();
      ApplyCustomColor();
    }

    // DotNetBar draws the text nearer the border than a Button: Mono's theme keeps it 4 pixels in and leaves out
    // a line that does not fit whole, so a 21 pixel high button (New, Edit of the credentials) was blank.
    // Mono would move an image with the padding, so a button without text keeps none.
    protected override void OnTextChanged(EventArgs e)
    {
      base.OnTextChanged(e);
      if (Text.Length > 0)
        Padding = new Padding(0, -1, 0, -1);
    }

    protected override void OnClick(EventArgs e)
    {
      Point pointer = PointToClient(Cursor.Position);
      if (m_SubItems.Count > 0 && ClientRectangle.Contains(pointer) && pointer.X >= Width - SplitWidth)
      {
        m_Menu.Show(this, 0, Height);
        return;
      }
      base.OnClick(e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      if (m_SubItems.Count == 0)
        return;
      int x = Width - SplitWidth;
      int y = Height / 2;
      using (Pen pen = new Pen(SystemColors.ControlDark))
        e.Graphics.DrawLine(pen, x, 4, x, Height - 5);
      using (Brush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
        e.Graphics.FillPolygon(brush, new[] { new Point(x + 4, y - 2), new Point(x + 11, y - 2), new Point(x + 7, y + 2) });
    }

    private void ApplyCustomColor()
    {
      Office2007Renderer renderer = GlobalManager.Renderer as Office2007Renderer;
      Office2007ButtonItemColorTable table = renderer == null || m_CustomColorName == null
        ? null : renderer.ColorTable.ButtonItemColors.FirstOrDefault(candidate => candidate.Name == m_CustomColorName);
      if (table == null)
        return;
      FlatStyle = FlatStyle.Flat;
      BackColor = table.Default.BottomBackground.Start;
      ForeColor = table.Default.Text;
      FlatAppearance.BorderColor = table.Default.OuterBorder.Start;
      FlatAppearance.MouseOverBackColor = table.MouseOver.BottomBackground.Start;
      FlatAppearance.MouseDownBackColor = table.Pressed.BottomBackground.End;
    }
  }

  // A button that lets the user pick a colour and shows it over its image.
  public class ColorPickerButton : ButtonX
  {
    private Color m_SelectedColor;

    public event EventHandler SelectedColorChanged;

    public event DotNetBarManager.LocalizeStringEventHandler LocalizeString;

    public Rectangle SelectedColorImageRectangle { get; set; }
    public bool ThemeAware { get; set; }

    public Color SelectedColor
    {
      get { return m_SelectedColor; }
      set
      {
        if (m_SelectedColor == value)
          return;
        m_SelectedColor = value;
        Invalidate();
        SelectedColorChanged?.Invoke(this, EventArgs.Empty);
      }
    }

    protected override void OnClick(EventArgs e)
    {
      base.OnClick(e);
      // Each click opens the system colour dialog. The DotNetBar button drops down its own colour
      // palette instead.
      using (ColorDialog dialog = new ColorDialog())
      {
        dialog.Color = m_SelectedColor;
        if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
          SelectedColor = dialog.Color;
      }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      if (Image == null || m_SelectedColor.IsEmpty)
        return;
      Rectangle swatch = SelectedColorImageRectangle;
      swatch.Offset((ClientSize.Width - Image.Width) / 2, (ClientSize.Height - Image.Height) / 2);
      using (Brush brush = new SolidBrush(m_SelectedColor))
        e.Graphics.FillRectangle(brush, swatch);
    }
  }

  // A panel painted with its ItemStyle: gradient, border, image and text.
  public class PanelEx : Panel
  {
    public PanelEx()
    {
      SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
      Style = new ItemStyle(this);
    }

    public ItemStyle Style { get; }
    public eDotNetBarStyle ColorSchemeStyle { get; set; }
    public bool MarkupUsesStyleAlignment { get; set; }

    public Color CanvasColor
    {
      get { return BackColor; }
      set { BackColor = value; }
    }

    protected override void OnTextChanged(EventArgs e)
    {
      base.OnTextChanged(e);
      Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      // Markup is stripped and drawn as plain text, whereas the DotNetBar panel renders it.
      Style.Paint(e.Graphics, ClientRectangle, Regex.Replace(Text, "<[^>]+>", string.Empty), Font);
      base.OnPaint(e);
    }
  }

  // A panel with a title bar; clicking the title collapses it to the title or expands it again.
  public class ExpandablePanel : PanelEx
  {
    private string m_TitleText;
    private int m_TitleHeight = 26;
    private bool m_Expanded = true;
    private int m_ExpandedHeight;

    public ExpandablePanel()
    {
      TitleStyle = new ItemStyle(this);
      Padding = new Padding(0, m_TitleHeight, 0, 0);
    }

    public event ExpandChangeEventHandler ExpandedChanged;

    public ItemStyle TitleStyle { get; }

    public string TitleText
    {
      get { return m_TitleText; }
      set { m_TitleText = value; Invalidate(); }
    }

    public int TitleHeight
    {
      get { return m_TitleHeight; }
      set
      {
        m_TitleHeight = value;
        Padding = new Padding(Padding.Left, value, Padding.Right, Padding.Bottom);
        Invalidate();
      }
    }

    public bool Expanded
    {
      get { return m_Expanded; }
      set
      {
        if (m_Expanded == value)
          return;
        m_Expanded = value;
        if (value)
        {
          Height = m_ExpandedHeight;
        }
        else
        {
          m_ExpandedHeight = Height;
          Height = m_TitleHeight;
        }
        ExpandedChanged?.Invoke(this, new ExpandedChangeEventArgs());
      }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      Rectangle title = new Rectangle(0, 0, ClientSize.Width, m_TitleHeight);
      TitleStyle.Paint(e.Graphics, title, m_TitleText, Font);
      int x = title.Right - 14;
      int y = title.Height / 2;
      Point[] arrow = m_Expanded
        ? new[] { new Point(x - 4, y + 2), new Point(x + 4, y + 2), new Point(x, y - 2) }
        : new[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 2) };
      using (Brush brush = new SolidBrush(SystemColors.ControlText))
        e.Graphics.FillPolygon(brush, arrow);
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
      base.OnMouseClick(e);
      if (e.Y < m_TitleHeight)
        Expanded = !m_Expanded;
    }
  }

  public class NavigationPanePanel : PanelEx
  {
    public BaseItem ParentItem { get; set; }
  }

  // Outlook-like pane: the checked button of the bar at the bottom selects the panel shown above it.
  public class NavigationPane : Panel
  {
    private readonly ToolStrip m_ButtonBar = new ToolStrip();
    private readonly SubItemsCollection m_Items;
    private NavigationPanePanel m_SelectedPanel;
    private bool m_Reverting;

    public NavigationPane()
    {
      TitlePanel = new PanelEx();
      TitlePanel.Dock = DockStyle.Top;
      m_ButtonBar.Dock = DockStyle.Bottom;
      m_ButtonBar.AutoSize = false;
      m_ButtonBar.GripStyle = ToolStripGripStyle.Hidden;
      m_ButtonBar.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
      m_ButtonBar.ImageScalingSize = new Size(24, 24);
      m_ButtonBar.Renderer = GlobalManager.Renderer;
      m_ButtonBar.ItemAdded += ButtonBar_ItemAdded;
      Controls.Add(TitlePanel);
      Controls.Add(m_ButtonBar);
      m_Items = new SubItemsCollection(null, this, m_ButtonBar.Items);
    }

    public event EventHandler ItemClick;

    public event PanelChangingEventHandler PanelChanging;

    public event DotNetBarManager.LocalizeStringEventHandler LocalizeString;

    public PanelEx TitlePanel { get; }
    public int ItemPaddingTop { get; set; }
    public int ItemPaddingBottom { get; set; }
    /// <summary>
    /// Only stored, so the pane offers no configure menu. DotNetBar shows these options there when
    /// they are on.
    /// </summary>
    public bool ConfigureAddRemoveVisible { get; set; }
    public bool ConfigureNavOptionsVisible { get; set; }
    public eDotNetBarStyle Style { get; set; }

    public SubItemsCollection Items
    {
      get { return m_Items; }
    }

    public NavigationPanePanel SelectedPanel
    {
      get { return m_SelectedPanel; }
    }

    public int NavigationBarHeight
    {
      get { return m_ButtonBar.Height; }
      set { m_ButtonBar.Height = value; }
    }

    public string LayoutDefinition
    {
      get { return new XElement("NavigationPane", new XAttribute("NavigationBarHeight", NavigationBarHeight)).ToString(); }
      set { NavigationBarHeight = (int)XElement.Parse(value).Attribute("NavigationBarHeight"); }
    }

    protected override void OnControlAdded(ControlEventArgs e)
    {
      base.OnControlAdded(e);
      if (e.Control is NavigationPanePanel)
      {
        e.Control.Visible = e.Control == m_SelectedPanel;
        e.Control.BringToFront();
      }
    }

    private void ButtonBar_ItemAdded(object sender, ToolStripItemEventArgs e)
    {
      ButtonItem button = e.Item.Tag as ButtonItem;
      if (button == null)
        return;
      e.Item.Padding = new Padding(e.Item.Padding.Left, ItemPaddingTop, e.Item.Padding.Right, ItemPaddingBottom);
      button.CheckedChanged -= Button_CheckedChanged;
      button.CheckedChanged += Button_CheckedChanged;
      button.Click -= Button_Click;
      button.Click += Button_Click;
      if (button.Checked)
        ShowPanelOf(button);
    }

    private void Button_Click(object sender, EventArgs e)
    {
      ((ButtonItem)sender).Checked = true;
      ItemClick?.Invoke(sender, e);
    }

    private void Button_CheckedChanged(object sender, EventArgs e)
    {
      ButtonItem button = (ButtonItem)sender;
      if (button.Checked && !m_Reverting)
        ShowPanelOf(button);
    }

    // Raises PanelChanging first; a cancelled change checks the button of the current panel again.
    private void ShowPanelOf(ButtonItem button)
    {
      NavigationPanePanel panel = Controls.OfType<NavigationPanePanel>().FirstOrDefault(candidate => candidate.ParentItem == button);
      if (panel == null || panel == m_SelectedPanel)
        return;

      PanelChangingEventArgs args = new PanelChangingEventArgs(panel);
      PanelChanging?.Invoke(this, args);
      if (args.Cancel)
      {
        m_Reverting = true;
        button.Checked = false;
        ButtonItem current = m_SelectedPanel?.ParentItem as ButtonItem;
        if (current != null)
          current.Checked = true;
        m_Reverting = false;
        return;
      }

      m_SelectedPanel = panel;
      foreach (NavigationPanePanel other in Controls.OfType<NavigationPanePanel>())
        other.Visible = other == panel;
      foreach (BaseItem item in m_Items)
        item.View.Font = new Font(m_ButtonBar.Font, item == button ? FontStyle.Bold : FontStyle.Regular);
      TitlePanel.Text = button.Text;
    }
  }

  // A splitter that can also hide and show the control it expands (double click when ExpandActionDoubleClick is set).
  public class ExpandableSplitter : Splitter
  {
    private eColorSchemePart m_BackColorSchemePart;

    public Control ExpandableControl { get; set; }
    public bool ExpandActionDoubleClick { get; set; }
    public eSplitterStyle Style { get; set; }
    /// <summary>
    /// These colours and scheme parts are only stored, so the splitter paints as a plain Splitter.
    /// The DotNetBar splitter draws its back, grip and expand button with them.
    /// </summary>
    public Color BackColor2 { get; set; }
    public eColorSchemePart BackColor2SchemePart { get; set; }
    public Color ExpandFillColor { get; set; }
    public eColorSchemePart ExpandFillColorSchemePart { get; set; }
    public Color ExpandLineColor { get; set; }
    public eColorSchemePart ExpandLineColorSchemePart { get; set; }
    public Color GripDarkColor { get; set; }
    public eColorSchemePart GripDarkColorSchemePart { get; set; }
    public Color GripLightColor { get; set; }
    public eColorSchemePart GripLightColorSchemePart { get; set; }
    public Color HotBackColor { get; set; }
    public eColorSchemePart HotBackColorSchemePart { get; set; }
    public Color HotBackColor2 { get; set; }
    public eColorSchemePart HotBackColor2SchemePart { get; set; }
    public Color HotExpandFillColor { get; set; }
    public eColorSchemePart HotExpandFillColorSchemePart { get; set; }
    public Color HotExpandLineColor { get; set; }
    public eColorSchemePart HotExpandLineColorSchemePart { get; set; }
    public Color HotGripDarkColor { get; set; }
    public eColorSchemePart HotGripDarkColorSchemePart { get; set; }
    public Color HotGripLightColor { get; set; }
    public eColorSchemePart HotGripLightColorSchemePart { get; set; }

    public eColorSchemePart BackColorSchemePart
    {
      get { return m_BackColorSchemePart; }
      set { m_BackColorSchemePart = value; BackColor = ColorScheme.Get(value); }
    }

    protected override void OnDoubleClick(EventArgs e)
    {
      base.OnDoubleClick(e);
      if (ExpandActionDoubleClick && ExpandableControl != null)
        ExpandableControl.Visible = !ExpandableControl.Visible;
    }
  }

  public class Office2007Form : Form
  {
    public string TitleText
    {
      get { return Text; }
      set { Text = value; }
    }
  }
}
