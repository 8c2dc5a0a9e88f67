/*
 * Holds SSH connection settings with defaults; Clone copies them shallowly, and Equals compares
 * every public field by reflection.
 */
using System;

namespace prileno.jalraLiaCommonLib.Params
{
	public class ConnectionSSHParams : ICloneable
	{
		public string PuTTYSession = "Default Settings";
		public string Port = "22";
		public bool Compression = false;

		public object Clone()
		{
			// All fields are strings or a bool, so the copy shares only immutable values.
			return MemberwiseClone();
		}

		public override bool Equals(object obj)
		{
			if (!(obj is ConnectionSSHParams))
				return false;
			var fs = typeof(ConnectionSSHParams).GetFields();
			foreach (var f in fs)
				if (!f.GetValue(this).Equals(f.GetValue(obj)))
					return false;
			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
