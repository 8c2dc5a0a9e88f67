using System;

namespace prileno.jalraLiaCommonLib.Params
{
	/// <summary>
	/// Every field is a value type or a string, so the shallow copy made by Clone shares no mutable
	/// state with the original.
	/// </summary>
	[Serializable]
	public class FolderParams : IComparable, ICloneable
	{
		public int Id;
		public int ParentId;
		public int DefaultCredId;
		public int CredentialsId;
		public DateTime LastUpdate;
		public int OrderNum;
		public bool SortAlpha;
		public FolderTypes FolderType;
		public TabColorStyle TabColorStyle;

		public string Name = Properties.Resources.FolderParams_NewFolder_Text;
		public string Description = "";
		public CredentialsUsage CredentialsUsage = CredentialsUsage.Inherit;
		public bool Sorted = true;
		public string LastUpdateBy = "";
		public string ImageId = string.Empty;
		public string TabColor = string.Empty;

		/// <summary>
		/// Used to store parent TabColor when browsing inheritance
		/// </summary>
		public string InheritedTabColor = string.Empty;

		public FolderParams()
		{
		}

		/// <summary>
		/// When SortAlpha is true, Compare by folder name, otherwise by order num
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public int CompareTo(object obj)
		{
			// Only this instance's SortAlpha decides the rule and the other folder's flag is
			// ignored, so siblings need the same setting to sort consistently. An argument that is
			// not a FolderParams throws on the cast.
			if (SortAlpha)
			{
				return Name.CompareTo(((FolderParams)obj).Name);
			}
			return OrderNum.CompareTo(((FolderParams)obj).OrderNum);
		}

		/// <summary>
		/// Clone folder params object
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			return MemberwiseClone();
		}

		/// <summary>
		/// Compare to objects byt their fields
		/// </summary>
		/// <param name="obj">The object to compare with</param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			if (!(obj is FolderParams))
				return false;
			// GetFields returns every public instance field, so InheritedTabColor, LastUpdate and
			// OrderNum all take part in equality.
			foreach (System.Reflection.FieldInfo fi in typeof(FolderParams).GetFields())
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
