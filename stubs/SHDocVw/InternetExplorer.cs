// Stand-in for SHDocVw (the Internet Explorer automation library, shdocvw.dll): the code only
// declares a field of the InternetExplorer coclass interface and uses none of its members.
namespace SHDocVw
{
	/// <summary>
	/// Coclass interface of the Internet Explorer automation object.
	/// </summary>
	public interface InternetExplorer
	{
	}
}
