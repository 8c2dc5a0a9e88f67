using System;

namespace prileno.jalraLiaCommonLib.Params
{
	public class ConnectionSecurityParams : ICloneable
	{
		public int DefaultCredId = 0;
		public CredentialsUsage CredentialsUsage = CredentialsUsage.None;
		public int CredentialsId = 0;

		public ConnectionSecurityParams()
		{
		}

		/// <summary>
		/// Clone
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			// All three fields are value types, so the shallow copy is fully independent of the
			// original.
			return MemberwiseClone();
		}

		/// <summary>
		/// Compare to objects by their fields
		/// </summary>
		/// <param name="obj">The object to compare with</param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			if (!(obj is ConnectionSecurityParams))
				return false;
			// Only the public instance fields are compared, by value after boxing.
			foreach (System.Reflection.FieldInfo fi in typeof(ConnectionSecurityParams).GetFields())
			{
				if (!fi.GetValue(this).Equals(fi.GetValue(obj)))
					return false;
			}
			return true;
		}
        /// <summary>
        /// Compute the hash-code of the object
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
	}
}
