/*
 * Holds two int settings, with a shallow Clone and a reflection-based Equals.
 */
using System;
using System.Reflection;

using prileno.vCCCommonLib;

namespace prileno.jalraLiaCommonLib.Params
{
	public class ConnectionExtAppParams : ICloneable
	{
		public  int ExternalAppId;
		public  int Port;

		public ConnectionExtAppParams()
		{
		}
		
		public object Clone()
		{
			return MemberwiseClone();
		}
		
		public override bool Equals(object obj)
		{
			if (!(obj is ConnectionExtAppParams))
				return false;
			
			// Compares every public field of both objects. Both fields are ints, so a Clone always
			// compares equal to its source.
			foreach (FieldInfo field in typeof(ConnectionExtAppParams).GetFields())
				if (!field.GetValue(this).Equals(field.GetValue(obj)))
					return false;
			
			return true;
		}

		public override int GetHashCode() 
		{
			return base.GetHashCode();
		}
	}
}
