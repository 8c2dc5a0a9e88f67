using System;

namespace prileno.jalraLiaCommonLib.Params
{
	/// <summary>
	/// Web page settings of a connection. A page opened as a new window of another connection has
	/// NewWindowOnly set and ParentConnId pointing at that connection (-1 for none).
	/// </summary>
	public class ConnectionHttpParams : ICloneable
	{
		public bool NewWindowOnly;
		public int ParentConnId = -1;

		public ConnectionHttpParams()
		{
		}

		/// <summary>
		/// Every field is a value type, so a memberwise copy is independent of the source.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
