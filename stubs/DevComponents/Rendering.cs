// Stands in for the DevComponents DotNetBar library, namespace DevComponents.DotNetBar.Rendering:
// the global renderer of the bars, its colour table and the named button colour tables.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Rendering
{
  public static class GlobalManager
  {
    public static ToolStripRenderer Renderer { get; } = new Office2007Renderer();
  }

  public class Office2007Renderer : ToolStripProfessionalRenderer
  {
    public Office2007Renderer() : base(new Office2007ColorTable())
    {
    }

    public new Office2007ColorTable ColorTable
    {
      get { return (Office2007ColorTable)base.ColorTable; }
    }
  }

  // Bar colours follow the colour scheme of the current StyleManager style.
  public class Office2007ColorTable : ProfessionalColorTable
  {
    /// <summary>
    /// The renderer never reads tables added here, while DotNetBar looks them up by name to colour
    /// buttons.
    /// </summary>
    public Office2007ButtonItemColorTableCollection ButtonItemColors { get; } = new Office2007ButtonItemColorTableCollection();

    /// <summary>
    /// Only the tool strip gradient and border follow the scheme; every other colour stays the
    /// WinForms professional default.
    /// </summary>
    public override Color ToolStripGradientBegin
    {
      get { return ColorScheme.Get(eColorSchemePart.BarBackground); }
    }

    public override Color ToolStripGradientMiddle
    {
      get { return ColorScheme.Get(eColorSchemePart.BarBackground); }
    }

    public override Color ToolStripGradientEnd
    {
      get { return ColorScheme.Get(eColorSchemePart.BarBackground2); }
    }

    public override Color ToolStripBorder
    {
      get { return ColorScheme.Get(eColorSchemePart.BarDockedBorder); }
    }
  }

  public class Office2007ButtonItemColorTableCollection : Collection<Office2007ButtonItemColorTable>
  {
  }

  public class Office2007ButtonItemColorTable
  {
    public string Name { get; set; }
    public Office2007ButtonItemStateColorTable Default { get; set; } = new Office2007ButtonItemStateColorTable();
    public Office2007ButtonItemStateColorTable MouseOver { get; set; } = new Office2007ButtonItemStateColorTable();
    public Office2007ButtonItemStateColorTable Pressed { get; set; } = new Office2007ButtonItemStateColorTable();
    public Office2007ButtonItemStateColorTable Disabled { get; set; } = new Office2007ButtonItemStateColorTable();
  }

  public class Office2007ButtonItemStateColorTable
  {
    public LinearGradientColorTable OuterBorder { get; } = new LinearGradientColorTable();
    public LinearGradientColorTable TopBackground { get; } = new LinearGradientColorTable();
    public LinearGradientColorTable BottomBackground { get; } = new LinearGradientColorTable();
    public LinearGradientColorTable BottomBackgroundHighlight { get; } = new LinearGradientColorTable();
    public Color Text { get; set; }
  }

  public class LinearGradientColorTable
  {
    public Color Start { get; set; }
    public Color End { get; set; }
  }
}
