// Stands in for the DevComponents DotNetBar library: the items of bars, menus and buttons.
// Each item is a Component that shows itself through a WinForms ToolStripItem (its view); SubItems put
// the views of their items into the owner's ToolStrip, drop-down or context menu.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
  public enum eButtonStyle { ImageAndText = 1 }

  public enum eItemAlignment { Far = 2 }

  public enum eMenuVisibility { VisibleAlways = 1 }

  public enum eShortcut
  {
    F1 = (int)Keys.F1, F2 = (int)Keys.F2, F5 = (int)Keys.F5, F8 = (int)Keys.F8, Del = (int)Keys.Delete, Ins = (int)Keys.Insert,
    CtrlA = (int)(Keys.Control | Keys.A), CtrlC = (int)(Keys.Control | Keys.C), CtrlF = (int)(Keys.Control | Keys.F), CtrlP = (int)(Keys.Control | Keys.P),
    CtrlS = (int)(Keys.Control | Keys.S), CtrlV = (int)(Keys.Control | Keys.V), CtrlX = (int)(Keys.Control | Keys.X), CtrlY = (int)(Keys.Control | Keys.Y),
    CtrlZ = (int)(Keys.Control | Keys.Z), CtrlF5 = (int)(Keys.Control | Keys.F5),
    CtrlShiftF1 = (int)(Keys.Control | Keys.Shift | Keys.F1), CtrlShiftF2 = (int)(Keys.Control | Keys.Shift | Keys.F2), CtrlShiftF3 = (int)(Keys.Control | Keys.Shift | Keys.F3),
    AltDown = (int)(Keys.Alt | Keys.Down), AltF4 = (int)(Keys.Alt | Keys.F4)
  }

  public class PopupOpenEventArgs : EventArgs
  {
  }

  public class BaseItem : Component
  {
    private readonly ToolStripItem m_View;
    private readonly ToolStripSeparator m_Separator = new ToolStripSeparator();
    private readonly SubItemsCollection m_SubItems;
    private bool m_BeginGroup;
    internal SubItemsCollection m_Collection;

    internal BaseItem(ToolStripItem view)
    {
      m_View = view;
      m_View.Tag = this;
      m_View.Click += (sender, e) => Click?.Invoke(this, e);
      m_Separator.Available = false;
      m_SubItems = new SubItemsCollection(this, null, (view as ToolStripDropDownItem)?.DropDownItems);
    }

    public event EventHandler Click;

    public string Name
    {
      get { return m_View.Name; }
      set { m_View.Name = value; }
    }

    public string Text
    {
      get { return m_View.Text; }
      set { m_View.Text = value; }
    }

    public bool Enabled
    {
      get { return m_View.Enabled; }
      set { m_View.Enabled = value; }
    }

    public bool Visible
    {
      get { return m_View.Available; }
      set { m_View.Available = value; m_Separator.Available = value && m_BeginGroup; }
    }

    public bool BeginGroup
    {
      get { return m_BeginGroup; }
      set { m_BeginGroup = value; m_Separator.Available = value && Visible; }
    }

    public string Tooltip
    {
      get { return m_View.ToolTipText; }
      set { m_View.ToolTipText = value; }
    }

    public Color ForeColor
    {
      get { return m_View.ForeColor; }
      set { m_View.ForeColor = value; }
    }

    public object Tag { get; set; }

    public SubItemsCollection SubItems
    {
      get { return m_SubItems; }
    }

    public BaseItem Parent
    {
      get { return m_Collection?.m_ParentItem; }
    }

    // The control that shows the item: its bar, pane or button, also for the items of its drop-downs.
    public object ContainerControl
    {
      get { return m_Collection == null ? null : (object)m_Collection.m_Container ?? Parent?.ContainerControl; }
    }

    public void Refresh()
    {
      m_View.Invalidate();
    }

    internal ToolStripItem View
    {
      get { return m_View; }
    }

    internal ToolStripSeparator Separator
    {
      get { return m_Separator; }
    }
  }

  public class PopupItem : BaseItem
  {
    internal PopupItem(ToolStripDropDownItem view) : base(view)
    {
      view.DropDownOpening += (sender, e) => PopupOpen?.Invoke(this, new PopupOpenEventArgs());
    }

    public event DotNetBarManager.PopupOpenEventHandler PopupOpen;
  }

  public class ButtonItem : PopupItem
  {
    private readonly ToolStripMenuItem m_Menu;
    private readonly ShortcutsCollection m_Shortcuts;

    public ButtonItem() : this(new ToolStripMenuItem())
    {
    }

    public ButtonItem(string name) : this()
    {
      Name = name;
    }

    private ButtonItem(ToolStripMenuItem menu) : base(menu)
    {
      m_Menu = menu;
      m_Shortcuts = new ShortcutsCollection(menu);
      m_Menu.CheckedChanged += Menu_CheckedChanged;
    }

    public event EventHandler CheckedChanged;

    public Image Image
    {
      get { return m_Menu.Image; }
      set { m_Menu.Image = value; }
    }

    public bool Checked
    {
      get { return m_Menu.Checked; }
      set { m_Menu.Checked = value; }
    }

    public bool AutoCheckOnClick
    {
      get { return m_Menu.CheckOnClick; }
      set { m_Menu.CheckOnClick = value; }
    }

    // Checking a button unchecks the other buttons of the same option group next to it.
    public string OptionGroup { get; set; }

    /// <summary>
    /// Only the first shortcut added becomes the menu item's ShortcutKeys, and later ones are held
    /// but never fire. Removing a shortcut leaves ShortcutKeys as it was. DotNetBar instead
    /// responds to every shortcut in the collection.
    /// </summary>
    public eButtonStyle ButtonStyle { get; set; }

    public ShortcutsCollection Shortcuts
    {
      get { return m_Shortcuts; }
    }

    public bool CanCustomize { get; set; }

    /// <summary>
    /// The cursor is only stored and never reaches the view, so the pointer does not change over
    /// the item as it does in DotNetBar. CanCustomize is likewise only stored and changes nothing
    /// here.
    /// </summary>
    public Cursor Cursor { get; set; }

    // On a tool bar a button shows its image only, unless it has none or asks for image and text.
    internal void ApplyDisplayStyle(bool menuBar)
    {
      m_Menu.DisplayStyle = ButtonStyle == eButtonStyle.ImageAndText || menuBar || m_Menu.Image == null
        ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
    }

    private void Menu_CheckedChanged(object sender, EventArgs e)
    {
      if (m_Menu.Checked && !string.IsNullOrEmpty(OptionGroup) && m_Collection != null)
      {
        foreach (BaseItem item in m_Collection)
        {
          ButtonItem button = item as ButtonItem;
          if (button != null && button != this && button.OptionGroup == OptionGroup)
            button.Checked = false;
        }
      }
      CheckedChanged?.Invoke(this, e);
    }
  }

  public class LabelItem : BaseItem
  {
    private eItemAlignment m_ItemAlignment;

    public LabelItem() : base(new ToolStripLabel())
    {
    }

    public int PaddingLeft
    {
      get { return View.Padding.Left; }
      set { View.Padding = new Padding(value, View.Padding.Top, View.Padding.Right, View.Padding.Bottom); }
    }

    public eItemAlignment ItemAlignment
    {
      get { return m_ItemAlignment; }
      set
      {
        m_ItemAlignment = value;
        View.Alignment = value == eItemAlignment.Far ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
      }
    }
  }

  public class TextBoxItem : BaseItem
  {
    private readonly ToolStripTextBox m_TextBox;

    public TextBoxItem() : this(new TextBoxView())
    {
    }

    private TextBoxItem(ToolStripTextBox textBox) : base(textBox)
    {
      m_TextBox = textBox;
      m_TextBox.TextChanged += (sender, e) => TextChanged?.Invoke(this, e);
    }

    public event EventHandler TextChanged;

    public int TextBoxWidth
    {
      get { return m_TextBox.TextBox.Width; }
      set { m_TextBox.TextBox.Width = value; }
    }

    /// <summary>
    /// Only stored: no watermark is drawn in this stub, while DotNetBar paints the text box's
    /// watermark text in this colour.
    /// </summary>
    public Color WatermarkColor { get; set; }

    public void Focus()
    {
      m_TextBox.Focus();
    }

    // Keeps the width of its box, as on Windows; Mono's text box would take the width of its text.
    private class TextBoxView : ToolStripTextBox
    {
      public override Size GetPreferredSize(Size constrainingSize)
      {
        return new Size(TextBox.Width, base.GetPreferredSize(constrainingSize).Height);
      }
    }
  }

  public class ComboBoxItem : BaseItem
  {
    private readonly ToolStripComboBox m_Combo;

    public ComboBoxItem() : this(new ToolStripComboBox())
    {
    }

    private ComboBoxItem(ToolStripComboBox combo) : base(combo)
    {
      m_Combo = combo;
      m_Combo.DropDownStyle = ComboBoxStyle.DropDownList;
      m_Combo.SelectedIndexChanged += (sender, e) => SelectedIndexChanged?.Invoke(this, e);
    }

    public event EventHandler SelectedIndexChanged;

    public ComboBox.ObjectCollection Items
    {
      get { return m_Combo.Items; }
    }

    public object SelectedItem
    {
      get { return m_Combo.SelectedItem; }
      set { m_Combo.SelectedItem = value; }
    }

    public int SelectedIndex
    {
      get { return m_Combo.SelectedIndex; }
      set { m_Combo.SelectedIndex = value; }
    }

    public int ComboWidth
    {
      get { return m_Combo.Width; }
      set { m_Combo.Width = value; }
    }

    public string DisplayMember
    {
      get { return m_Combo.ComboBox.DisplayMember; }
      set { m_Combo.ComboBox.DisplayMember = value; }
    }

    public int DropDownHeight
    {
      get { return m_Combo.DropDownHeight; }
      set { m_Combo.DropDownHeight = value; }
    }

    public int ItemHeight
    {
      get { return m_Combo.ComboBox.ItemHeight; }
      set { m_Combo.ComboBox.ItemHeight = value; }
    }
  }

  public class ProgressBarItem : BaseItem
  {
    private readonly ToolStripProgressBar m_Bar;

    public ProgressBarItem() : this(new ToolStripProgressBar())
    {
    }

    private ProgressBarItem(ToolStripProgressBar bar) : base(bar)
    {
      m_Bar = bar;
    }

    /// <summary>
    /// BackStyle has no owner control, so colours set on it reach nothing. ChunkGradientAngle,
    /// MenuVisibility and RecentlyUsed are only stored too. The bar draws as a plain WinForms
    /// progress bar, without DotNetBar's chunk gradient or back style.
    /// </summary>
    public ElementStyle BackStyle { get; } = new ElementStyle();

    public int Value
    {
      get { return m_Bar.Value; }
      set { m_Bar.Value = value; }
    }

    public int Width
    {
      get { return m_Bar.Width; }
      set { m_Bar.Width = value; }
    }

    public float ChunkGradientAngle { get; set; }
    public eMenuVisibility MenuVisibility { get; set; }
    public bool RecentlyUsed { get; set; }
  }

  // The customize button at the end of a tool bar; shown only while CustomizeItemVisible is set.
  public class CustomizeItem : BaseItem
  {
    public CustomizeItem() : base(new ToolStripDropDownButton())
    {
    }

    public bool CustomizeItemVisible
    {
      get { return View.Available; }
      set { View.Available = value; }
    }
  }

  public class SubItemsCollection : IEnumerable
  {
    private readonly List<BaseItem> m_Items = new List<BaseItem>();
    private readonly ToolStripItemCollection m_Target;
    internal readonly BaseItem m_ParentItem;
    internal readonly Control m_Container;

    // Every item takes two places in the target: its group separator, then its view.
    internal SubItemsCollection(BaseItem parentItem, Control container, ToolStripItemCollection target)
    {
      m_ParentItem = parentItem;
      m_Container = container;
      m_Target = target;
    }

    public int Count
    {
      get { return m_Items.Count; }
    }

    public void Add(BaseItem item)
    {
      Insert(m_Items.Count, item);
    }

    public void AddRange(BaseItem[] items)
    {
      foreach (BaseItem item in items)
        Add(item);
    }

    public void Insert(int index, BaseItem item)
    {
      m_Items.Insert(index, item);
      item.m_Collection = this;
      if (m_Target != null)
      {
        m_Target.Insert(2 * index, item.View);
        m_Target.Insert(2 * index, item.Separator);
      }
    }

    public void Remove(BaseItem item)
    {
      int index = m_Items.IndexOf(item);
      if (index >= 0)
        RemoveAt(index);
    }

    public void RemoveAt(int index)
    {
      BaseItem item = m_Items[index];
      m_Items.RemoveAt(index);
      item.m_Collection = null;
      if (m_Target != null)
      {
        m_Target.Remove(item.View);
        m_Target.Remove(item.Separator);
      }
    }

    public void Clear()
    {
      while (m_Items.Count > 0)
        RemoveAt(m_Items.Count - 1);
    }

    public IEnumerator GetEnumerator()
    {
      return m_Items.GetEnumerator();
    }
  }

  // The first shortcut of a button becomes the shortcut key of its menu item.
  public class ShortcutsCollection : Collection<eShortcut>
  {
    private readonly ToolStripMenuItem m_Menu;

    internal ShortcutsCollection(ToolStripMenuItem menu)
    {
      m_Menu = menu;
    }

    protected override void InsertItem(int index, eShortcut item)
    {
      base.InsertItem(index, item);
      if (m_Menu != null && Count == 1)
        m_Menu.ShortcutKeys = (Keys)item;
    }
  }
}
