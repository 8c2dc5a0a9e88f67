// Stands in for the DevComponents libraries: namespaces the code imports but takes no type from.
// A namespace only exists with a type in it, so each holds one empty marker.
namespace DevComponents.DotNetBar.Metro
{
  public static class NamespaceMarker
  {
  }
}

namespace DevComponents.DotNetBar.Metro.ColorTables
{
  public static class NamespaceMarker
  {
  }
}

namespace DevComponents.DotNetBar.Metro.ThemeAware
{
  public static class NamespaceMarker
  {
  }
}

namespace DevComponents.DotNetBar.Implementations.Ribbon.Controls
{
  public static class NamespaceMarker
  {
  }
}

namespace DevComponents.DotNetBar.Data
{
  public static class NamespaceMarker
  {
  }
}

namespace DevComponents.DotNetBar.Docking
{
  public static class NamespaceMarker
  {
  }
}

namespace DevComponents.Tree
{
  public static class NamespaceMarker
  {
  }
}

namespace DevComponents.Editors.IntegerInput
{
  public static class NamespaceMarker
  {
  }
}
