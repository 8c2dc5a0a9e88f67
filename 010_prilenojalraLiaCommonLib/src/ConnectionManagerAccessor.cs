using prileno.jalraLiaCommonLib.Interfaces;

namespace prileno.jalraLiaCommonLib
{
	/// <summary>
	/// Holds the module's connection manager once the connection tab has created it; until then
	/// ConnectionManager is null.
	/// </summary>
	public static class ConnectionManagerAccessor
	{
		private static IConnectionManager m_ConnectionManager;

		public static IConnectionManager ConnectionManager
		{
			get { return m_ConnectionManager; }
			set { m_ConnectionManager = value; }
		}
	}
}
