// Stand-in for the DllExport attribute (the build tool that exports static methods as unmanaged
// entry points, here the MSI custom actions of CAClass). In namespace System, which CAClass sees
// without a using; this stand-in only marks the methods, it exports nothing.
namespace System
{
	/// <summary>
	/// Marks a static method to be exported as an unmanaged entry point.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
	public sealed class DllExportAttribute : Attribute
	{
	}
}
