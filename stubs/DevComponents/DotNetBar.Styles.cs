// Stands in for the DevComponents DotNetBar library: style objects, colour scheme and their enums.
// Style objects hold what is set on them; colours and fonts reach the WinForms control that carries them.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
  public enum eCornerType { Square = 1, Rectangular = 2 }

  public enum eColorSchemePart
  {
    PanelBackground = 1, PanelBackground2, PanelBorder, PanelText, ItemText, BarBackground, BarBackground2, BarDockedBorder,
    ItemCheckedBackground, ItemCheckedBackground2, ItemPressedBackground, ItemPressedBackground2
  }

  public enum eBorderType { SingleLine = 1, RaisedInner = 2 }

  [Flags]
  public enum eBorderSide { Bottom = 8 }

  public enum eStyleBorderType { Solid = 1 }

  public enum eStyleTextAlignment { Center = 1 }

  public enum eBackgroundImagePosition { Left = 1 }

  // Colours of the eColorSchemePart slots, taken from the style chosen in StyleManager.
  internal static class ColorScheme
  {
    internal static Color Get(eColorSchemePart part)
    {
      // Scheme colours are blended here from a single base colour per style, so they only
      // approximate the colour tables DotNetBar ships for each style.
      Color baseColor = StyleManager.BaseColor.IsEmpty ? StyleColor(StyleManager.Style) : StyleManager.BaseColor;
      switch (part)
      {
        case eColorSchemePart.PanelBackground:
        case eColorSchemePart.BarBackground:
          return Blend(baseColor, Color.White, 0.6);
        case eColorSchemePart.PanelBackground2:
        case eColorSchemePart.BarBackground2:
          return baseColor;
        case eColorSchemePart.PanelBorder:
        case eColorSchemePart.BarDockedBorder:
          return Blend(baseColor, Color.Black, 0.35);
        case eColorSchemePart.PanelText:
        case eColorSchemePart.ItemText:
          return SystemColors.ControlText;
        case eColorSchemePart.ItemCheckedBackground:
          return ProfessionalColors.ButtonCheckedGradientBegin;
        case eColorSchemePart.ItemCheckedBackground2:
          return ProfessionalColors.ButtonCheckedGradientEnd;
        case eColorSchemePart.ItemPressedBackground:
          return ProfessionalColors.ButtonPressedGradientBegin;
        case eColorSchemePart.ItemPressedBackground2:
          return ProfessionalColors.ButtonPressedGradientEnd;
        default:
          return Color.Empty;
      }
    }

    private static Color StyleColor(eStyle style)
    {
      string name = style.ToString();
      if (name.EndsWith("Silver"))
        return Color.FromArgb(208, 212, 221);
      if (name.EndsWith("Black"))
        return Color.FromArgb(120, 120, 120);
      if (style == eStyle.Office2007VistaGlass)
        return Color.FromArgb(200, 213, 228);
      return Color.FromArgb(191, 219, 255);
    }

    private static Color Blend(Color from, Color to, double amount)
    {
      return Color.FromArgb((int)(from.R + (to.R - from.R) * amount), (int)(from.G + (to.G - from.G) * amount), (int)(from.B + (to.B - from.B) * amount));
    }
  }

  public class ColorEx
  {
    public Color Color { get; set; }
    public eColorSchemePart ColorSchemePart { get; set; }

    internal Color Value
    {
      get { return Color.IsEmpty ? ColorScheme.Get(ColorSchemePart) : Color; }
    }
  }

  // Style of a whole panel or title bar (PanelEx.Style, ExpandablePanel.TitleStyle); painted by its owner.
  public class ItemStyle
  {
    private readonly Control m_Owner;
    private Image m_BackgroundImage;

    internal ItemStyle(Control owner)
    {
      m_Owner = owner;
    }

    public ColorEx BackColor1 { get; } = new ColorEx();
    public ColorEx BackColor2 { get; } = new ColorEx();
    public ColorEx BorderColor { get; } = new ColorEx();
    public ColorEx ForeColor { get; } = new ColorEx();
    public int GradientAngle { get; set; }
    public eBorderType Border { get; set; }
    public eBorderSide BorderSide { get; set; }
    public StringAlignment Alignment { get; set; }
    public int MarginLeft { get; set; }
    /// <summary>
    /// Only stored: Paint always puts the background image at the left edge, 2 pixels in and
    /// centred vertically, whatever position is set.
    /// </summary>
    public eBackgroundImagePosition BackgroundImagePosition { get; set; }
    public Font Font { get; set; }

    public Image BackgroundImage
    {
      get { return m_BackgroundImage; }
      set { m_BackgroundImage = value; m_Owner.Invalidate(); }
    }

    internal void Paint(Graphics graphics, Rectangle bounds, string text, Font font)
    {
      if (bounds.Width <= 0 || bounds.Height <= 0)
        return;

      Color back1 = BackColor1.Value;
      Color back2 = BackColor2.Value;
      if (!back1.IsEmpty)
      {
        using (Brush brush = new LinearGradientBrush(bounds, back1, back2.IsEmpty ? back1 : back2, GradientAngle))
          graphics.FillRectangle(brush, bounds);
      }

      if (m_BackgroundImage != null)
        graphics.DrawImage(m_BackgroundImage, bounds.Left + 2, bounds.Top + (bounds.Height - m_BackgroundImage.Height) / 2, m_BackgroundImage.Width, m_BackgroundImage.Height);

      if (!string.IsNullOrEmpty(text))
      {
        TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis |
          (Alignment == StringAlignment.Center ? TextFormatFlags.HorizontalCenter : Alignment == StringAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left);
        Color textColor = ForeColor.Value.IsEmpty ? SystemColors.ControlText : ForeColor.Value;
        TextRenderer.DrawText(graphics, text, Font ?? font, Rectangle.FromLTRB(bounds.Left + MarginLeft, bounds.Top, bounds.Right, bounds.Bottom), textColor, flags);
      }

      // Any non-empty BorderSide draws the bottom edge only, since Bottom is the one side defined
      // here, whereas DotNetBar draws each flagged side.
      Border3DSide sides = BorderSide == 0 ? Border3DSide.All : Border3DSide.Bottom;
      if (Border == eBorderType.RaisedInner)
      {
        ControlPaint.DrawBorder3D(graphics, bounds, Border3DStyle.RaisedInner, sides);
      }
      else if (Border == eBorderType.SingleLine)
      {
        Rectangle line = new Rectangle(bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
        using (Pen pen = new Pen(BorderColor.Value.IsEmpty ? SystemColors.ControlDark : BorderColor.Value))
        {
          if (sides == Border3DSide.All)
            graphics.DrawRectangle(pen, line);
          else
            graphics.DrawLine(pen, line.Left, line.Bottom, line.Right, line.Bottom);
        }
      }
    }
  }

  // Style of a single control (BackgroundStyle, Border, NodeStyle); back and text colour go to the owning control.
  public class ElementStyle
  {
    private Control m_Owner;
    private Color m_BackColor;
    private eColorSchemePart m_BackColorSchemePart;
    private Color m_TextColor;

    public ElementStyle()
    {
    }

    internal ElementStyle(Control owner)
    {
      m_Owner = owner;
    }

    public string Name { get; set; }
    public string Class { get; set; }
    /// <summary>
    /// Corner type, text alignment, second back colour, gradient angle, top border and margin are
    /// only stored. Just the plain back colour and text colour reach the owner control, where
    /// DotNetBar paints gradients, rounded corners and borders itself.
    /// </summary>
    public eCornerType CornerType { get; set; }
    public eStyleTextAlignment TextAlignment { get; set; }
    public eColorSchemePart BackColor2SchemePart { get; set; }
    public int BackColorGradientAngle { get; set; }
    public eStyleBorderType BorderTop { get; set; }
    public eColorSchemePart BorderTopColorSchemePart { get; set; }
    public int BorderTopWidth { get; set; }
    public int MarginLeft { get; set; }

    public Color BackColor
    {
      get { return m_BackColor; }
      set { m_BackColor = value; Apply(); }
    }

    public eColorSchemePart BackColorSchemePart
    {
      get { return m_BackColorSchemePart; }
      set { m_BackColorSchemePart = value; Apply(); }
    }

    public Color TextColor
    {
      get { return m_TextColor; }
      set { m_TextColor = value; Apply(); }
    }

    internal Control Owner
    {
      set { m_Owner = value; Apply(); }
    }

    private void Apply()
    {
      if (m_Owner == null)
        return;
      Color back = m_BackColor.IsEmpty ? ColorScheme.Get(m_BackColorSchemePart) : m_BackColor;
      if (!back.IsEmpty)
        m_Owner.BackColor = back;
      if (!m_TextColor.IsEmpty)
        m_Owner.ForeColor = m_TextColor;
    }
  }

  public class ElementStyleCollection : Collection<ElementStyle>
  {
  }
}
