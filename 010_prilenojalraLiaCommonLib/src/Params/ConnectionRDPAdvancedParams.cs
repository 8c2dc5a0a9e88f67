/*
 * Advanced RDP settings with a shallow Clone and a reflection-based Equals. Every field is a value
 * type or an immutable string, so a clone shares no mutable state with its source.
 */
using System;
using System.Reflection;

using prileno.vCCCommonLib;

namespace prileno.jalraLiaCommonLib.Params
{
	public class ConnectionRDPAdvancedParams : ICloneable
	{
		public  bool                    TSGBypass       = false;
		/// <summary>
		/// This field has no initializer, so it starts at 0, and AuthenticationLevel likewise
		/// starts at its zero value.
		/// </summary>
		public  int                     TSGCredentialsId;
		public  TSGUsageMethod          TSGUsageMethod  = TSGUsageMethod.DoNotUse;
		public  string                  TSGServerName   = string.Empty;
		public  TSGCredMode             TSGCredMode     = TSGCredMode.Auto;

		public  AuthenticationLevel     AuthenticationLevel;

		public  bool                    UseStartProgram = false;
		public  string                  StartProgram    = string.Empty;
		public  string                  WorkDir         = string.Empty;

		public ConnectionRDPAdvancedParams()
		{
		}
		
		public object Clone()
		{
			return MemberwiseClone();
		}
		
		public override bool Equals(object obj)
		{
			if (!(obj is ConnectionRDPAdvancedParams))
				return false;
			
			// Compares each public field with that field's own Equals, so strings compare by text
			// and enums and numbers compare by value.
			foreach (FieldInfo field in typeof(ConnectionRDPAdvancedParams).GetFields())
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
