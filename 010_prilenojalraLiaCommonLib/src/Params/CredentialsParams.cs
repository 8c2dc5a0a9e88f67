using System;
using System.Reflection;

namespace prileno.jalraLiaCommonLib.Params
{
	/// <summary>
	/// One stored credential. Password holds the bytes made by vSecureIT2.SetClearTextPassword,
	/// never the clear text, and stays null while PasswordPrompt is set.
	/// </summary>
	[Serializable]
	public class CredentialsParams : IComparable, ICloneable
	{
		public int Id;
		public int ParentId;
		public int OrderNum;
		public bool SortAlpha;
		public DateTime LastUpdate;
		public string LastUpdateBy = "";

		public string Name = Properties.Resources.CredentialsParams_NewCredentials_Text;
		public string Description = "";
		public string UserName = "";
		public string Domain = "";
		public byte[] Password;
		public bool PasswordPrompt;
		public bool UseLocalComputer;
		/// <summary>
		/// Private credentials belong to one user; only the database store keeps this flag.
		/// </summary>
		public bool Private;
		/// <summary>
		/// Set by the store when the stored password could not be decrypted.
		/// </summary>
		public bool DecryptionError;

		public CredentialsParams()
		{
		}

		/// <summary>
		/// The name, or domain\user when the credential has no name.
		/// </summary>
		public string DisplayName
		{
			get
			{
				if (!string.IsNullOrEmpty(Name))
					return Name;
				return (string.IsNullOrEmpty(Domain) ? "" : Domain + "\\") + UserName;
			}
		}

		/// <summary>
		/// When SortAlpha is true, compare by name, otherwise by order num.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (SortAlpha)
				return Name.CompareTo(((CredentialsParams)obj).Name);
			return OrderNum.CompareTo(((CredentialsParams)obj).OrderNum);
		}

		/// <summary>
		/// The copy gets its own password bytes.
		/// </summary>
		public object Clone()
		{
			CredentialsParams o = (CredentialsParams)MemberwiseClone();
			if (Password != null)
				o.Password = (byte[])Password.Clone();
			return o;
		}

		/// <summary>
		/// Compares every public field; the password bytes are compared by content.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (!(obj is CredentialsParams))
				return false;
			foreach (FieldInfo fi in typeof(CredentialsParams).GetFields())
			{
				object a = fi.GetValue(this);
				object b = fi.GetValue(obj);
				if ((a is byte[]) && (b is byte[]))
				{
					if (Convert.ToBase64String((byte[])a) != Convert.ToBase64String((byte[])b))
						return false;
				}
				else if (!object.Equals(a, b))
					return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
