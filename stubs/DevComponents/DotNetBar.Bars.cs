// Stands in for the DevComponents DotNetBar library: bars, dock sites, the bar manager and the style manager.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevComponents.DotNetBar.Rendering;

namespace DevComponents.DotNetBar
{
  public enum eDotNetBarStyle { StyleManagerControlled = 1, Office2007, Windows7, StyleManager }

  public enum eStyle { Office2007Blue, Office2007Silver, Office2007Black, Office2007VistaGlass, Office2010Blue, Office2010Silver, Office2010Black, Windows7Blue }

  public enum eDockSide { Top = 1 }

  public enum eGrabHandleStyle { VerticalIcon = 1 }

  public class LocalizeEventArgs : EventArgs
  {
    public string Key { get; internal set; }
    public string LocalizedValue { get; set; }
    public bool Handled { get; set; }
  }

  // A menu bar, tool bar or status bar: a ToolStrip that shows the views of its items.
  public class Bar : ToolStrip, ISupportInitialize
  {
    private readonly SubItemsCollection m_Items;

    public Bar()
    {
      m_Items = new SubItemsCollection(null, this, base.Items);
      GripStyle = ToolStripGripStyle.Hidden;
      Renderer = GlobalManager.Renderer;
    }

    public new SubItemsCollection Items
    {
      get { return m_Items; }
    }

    public eDotNetBarStyle Style { get; set; }
    public bool AntiAlias { get; set; }
    public bool MenuBar { get; set; }
    public eDockSide DockSide { get; set; }
    public int DockLine { get; set; }
    public int DockOffset { get; set; }

    public eGrabHandleStyle GrabHandleStyle
    {
      get { return GripStyle == ToolStripGripStyle.Visible ? eGrabHandleStyle.VerticalIcon : 0; }
      set { GripStyle = value == eGrabHandleStyle.VerticalIcon ? ToolStripGripStyle.Visible : ToolStripGripStyle.Hidden; }
    }

    public int PaddingLeft
    {
      get { return Padding.Left; }
      set { Padding = new Padding(value, Padding.Top, Padding.Right, Padding.Bottom); }
    }

    public int PaddingRight
    {
      get { return Padding.Right; }
      set { Padding = new Padding(Padding.Left, Padding.Top, value, Padding.Bottom); }
    }

    public void RecalcSize()
    {
      PerformLayout();
    }

    public void RecalcLayout()
    {
      PerformLayout();
      Parent?.PerformLayout();
    }

    public void BeginInit()
    {
      SuspendLayout();
    }

    public void EndInit()
    {
      ResumeLayout();
    }

    // ToolStrip lays out once while it is constructed, before the items exist.
    protected override void OnLayout(LayoutEventArgs e)
    {
      if (m_Items != null)
      {
        foreach (BaseItem item in m_Items)
          (item as ButtonItem)?.ApplyDisplayStyle(MenuBar);
      }
      base.OnLayout(e);
    }
  }

  public class DocumentDockContainer
  {
  }

  // Holds bars in lines (DockLine), each bar at its DockOffset or after the bar before it.
  public class DockSite : Control
  {
    public DocumentDockContainer DocumentDockContainer { get; set; }

    protected override void OnLayout(LayoutEventArgs e)
    {
      base.OnLayout(e);
      List<Bar> bars = Controls.OfType<Bar>().Where(bar => bar.Visible || !Visible).ToList();
      if (bars.Count == 0)
        return;

      int top = 0;
      foreach (IGrouping<int, Bar> line in bars.GroupBy(bar => bar.DockLine).OrderBy(group => group.Key))
      {
        int left = 0;
        int height = 0;
        foreach (Bar bar in line.OrderBy(bar => bar.DockOffset))
        {
          left = Math.Max(left, bar.DockOffset);
          Size size = bar.PreferredSize;
          int width = bar.Stretch ? Math.Max(ClientSize.Width - left, 0) : size.Width;
          bar.SetBounds(left, top, width, size.Height);
          left += width;
          height = Math.Max(height, size.Height);
        }
        top += height;
      }
      if (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
        Height = top;
    }
  }

  // Its bars are those of its dock sites; the shortcuts of their buttons work anywhere in the parent form.
  public class DotNetBarManager : Component
  {
    private Form m_ParentForm;

    public delegate void LocalizeStringEventHandler(object sender, LocalizeEventArgs e);

    public delegate void PopupOpenEventHandler(object sender, PopupOpenEventArgs e);

    public DotNetBarManager(IContainer container)
    {
      container.Add(this);
    }

    /// <summary>
    /// Never raised in this stub. DotNetBar raises it for its own built-in strings so the program
    /// can localize them.
    /// </summary>
    public event LocalizeStringEventHandler LocalizeString;

    public ShortcutsCollection AutoDispatchShortcuts { get; } = new ShortcutsCollection(null);
    /// <summary>
    /// The customize switches are only stored, so bars here never offer customizing. With them on,
    /// DotNetBar gives a customize context menu and dialog.
    /// </summary>
    public bool AllowUserBarCustomize { get; set; }
    public bool EnableFullSizeDock { get; set; }
    public bool ShowCustomizeContextMenu { get; set; }
    public string LicenseKey { get; set; }
    public eDotNetBarStyle Style { get; set; }
    public DockSite TopDockSite { get; set; }
    public DockSite BottomDockSite { get; set; }
    public DockSite LeftDockSite { get; set; }
    public DockSite RightDockSite { get; set; }
    public DockSite ToolbarTopDockSite { get; set; }
    public DockSite ToolbarBottomDockSite { get; set; }
    public DockSite ToolbarLeftDockSite { get; set; }
    public DockSite ToolbarRightDockSite { get; set; }

    public Form ParentForm
    {
      get { return m_ParentForm; }
      set
      {
        m_ParentForm = value;
        m_ParentForm.KeyPreview = true;
        m_ParentForm.KeyDown += ParentForm_KeyDown;
      }
    }

    // The line, offset and visibility of every bar in the dock sites, as XML.
    public string LayoutDefinition
    {
      get
      {
        return new XElement("Bars", Bars().Select(bar => new XElement("Bar", new XAttribute("Name", bar.Name),
          new XAttribute("DockLine", bar.DockLine), new XAttribute("DockOffset", bar.DockOffset), new XAttribute("Visible", bar.Visible)))).ToString();
      }
      set
      {
        foreach (XElement element in XElement.Parse(value).Elements("Bar"))
        {
          Bar bar = Bars().FirstOrDefault(candidate => candidate.Name == (string)element.Attribute("Name"));
          if (bar == null)
            continue;
          bar.DockLine = (int)element.Attribute("DockLine");
          bar.DockOffset = (int)element.Attribute("DockOffset");
          bar.Visible = (bool)element.Attribute("Visible");
          bar.RecalcLayout();
        }
      }
    }

    private IEnumerable<Bar> Bars()
    {
      return new[] { TopDockSite, BottomDockSite, LeftDockSite, RightDockSite, ToolbarTopDockSite, ToolbarBottomDockSite, ToolbarLeftDockSite, ToolbarRightDockSite }
        .Where(site => site != null).SelectMany(site => site.Controls.OfType<Bar>());
    }

    private static IEnumerable<BaseItem> AllItems(IEnumerable<BaseItem> items)
    {
      return items.SelectMany(item => new[] { item }.Concat(AllItems(item.SubItems.Cast<BaseItem>())));
    }

    // Clicks the button of the pressed shortcut; the control with the focus gets only the keys of AutoDispatchShortcuts.
    private void ParentForm_KeyDown(object sender, KeyEventArgs e)
    {
      eShortcut shortcut = (eShortcut)e.KeyData;
      ButtonItem button = AllItems(Bars().SelectMany(bar => bar.Items.Cast<BaseItem>())).OfType<ButtonItem>()
        .FirstOrDefault(item => item.Enabled && item.Visible && item.Shortcuts.Contains(shortcut));
      if (button == null)
        return;
      button.View.PerformClick();
      e.SuppressKeyPress = !AutoDispatchShortcuts.Contains(shortcut);
    }
  }

  // Sets the colour style of all DotNetBar controls: bars, panels and the colour scheme parts.
  public class StyleManager : Component
  {
    private static Color m_BaseColor = Color.Empty;

    public StyleManager(IContainer container)
    {
      container.Add(this);
    }

    public static eStyle Style { get; private set; } = eStyle.Office2007Blue;

    public eStyle ManagerStyle
    {
      get { return Style; }
      set { ChangeStyle(value, Color.Empty); }
    }

    internal static Color BaseColor
    {
      get { return m_BaseColor; }
    }

    public static void ChangeStyle(eStyle style, Color baseColor)
    {
      Style = style;
      m_BaseColor = baseColor;
      foreach (Form form in Application.OpenForms)
        form.Refresh();
    }
  }
}
