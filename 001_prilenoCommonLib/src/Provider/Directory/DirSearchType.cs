/*
 * Scope of a directory search: the base object, one level below it, or the whole subtree.
 */
namespace prileno.CommonLib.Provider.Directory
{
	public enum DirSearchType
	{
		Base,
		OneLevel,
		SubTree
	}
}
