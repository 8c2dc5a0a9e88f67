/*
 * Immutable description of one licensed module: its names, version, comment, user limits,
 * evaluation flag, product type and a table of per-object-type maximums. Every constructor sets
 * the product type to Enterprise. The short constructors leave the type table null and set both
 * user limits to int.MaxValue, the value that GetMaxAmountForObjectType and ToString treat as no
 * limit. Equals compares all fields, including the table row by row.
 */
using System;

namespace prileno.CommonLib.License
{
	/// <summary>
	/// Class contain data for one module
	/// </summary>
	public class LicenseModule
	{
		#region Private Member

		private string m_DllName;
		private string m_UniqueName;
		private string m_Version;
		private string m_Comment;

		/// <summary>
		/// Rows are pairs {type id, maximum}; null means no per-type limits.
		/// </summary>
		private int[][] m_MaxObjectsFromType;

		private int m_NamedUsers;
		private int m_ConcurrentUsers;
		private bool m_EvalLicense;
        private ProductType m_ProductType;


		#endregion

		#region Constructor
        /// <param name="dllName">Dll name</param>
        /// <param name="uniqueName">Unique name</param>
        /// <param name="version">Version</param>
        /// <param name="comment">Comment</param>
        /// <param name="objectsFromType">Availability</param>
        /// <param name="namedUsers">Named User</param>
        /// <param name="concurrentUsers">Concurrent users</param>
        /// <param name="evalLicense">bool for eval license</param>
		///<remarks>
		///<b>objectsFromType:</b> TypeID, maximum
		///</remarks>
        public LicenseModule(string dllName, string uniqueName, string version, string comment, int[][] objectsFromType, int namedUsers, int concurrentUsers, bool evalLicense, ProductType productType)
		{
			this.m_DllName = dllName;
			this.m_UniqueName = uniqueName;
			this.m_Version = version;
			this.m_Comment = comment;
			this.m_MaxObjectsFromType = objectsFromType;
			this.m_NamedUsers = namedUsers;
			this.m_ConcurrentUsers = concurrentUsers;
			this.m_EvalLicense = evalLicense;
            this.m_ProductType = ProductType.Enterprise;
		}

        /// <param name="dllName">Dll name</param>
        /// <param name="uniqueName">Unique name</param>
		public LicenseModule(string dllName, string uniqueName)
		{
			this.m_DllName = dllName;
			this.m_UniqueName = uniqueName;
			this.m_Version = string.Empty;
			this.m_Comment = string.Empty;
			this.m_MaxObjectsFromType = null;
			// int.MaxValue marks an unlimited user count, which ToString leaves out.
			this.m_NamedUsers = int.MaxValue;
			this.m_ConcurrentUsers = int.MaxValue;
			this.m_EvalLicense = false;
            this.m_ProductType = ProductType.Enterprise; 
		}

		public LicenseModule(string dllName, string uniqueName, string versionNumber) 
		{
			this.m_DllName = dllName;
			this.m_UniqueName = uniqueName;
			this.m_Version = versionNumber;
			this.m_Comment = string.Empty;
			this.m_MaxObjectsFromType = null;
			this.m_NamedUsers = int.MaxValue;
			this.m_ConcurrentUsers = int.MaxValue;
			this.m_EvalLicense = false;
            this.m_ProductType = ProductType.Enterprise; 
		}

		///<remarks>
		///<b>maxObjectsFromType:</b> TypeID, maximum
		///</remarks>
		public LicenseModule(string dllName, string uniqueName, int[][] maxObjectsFromType) 
		{
			this.m_DllName = dllName;
			this.m_UniqueName = uniqueName;
			this.m_Version = string.Empty;
			this.m_Comment = string.Empty;
			this.m_MaxObjectsFromType = maxObjectsFromType;
			this.m_NamedUsers = int.MaxValue;
			this.m_ConcurrentUsers = int.MaxValue;
			this.m_EvalLicense = false;
            this.m_ProductType = ProductType.Enterprise; 
		}


		#endregion

        #region Public Member

		/// <summary>
		/// Name of the dll
		/// </summary>
		public string DllName
		{
			get{ return m_DllName; }
		}

		/// <summary>
		/// Unique module name
		/// </summary>
		public string UniqueName
		{
			get{ return m_UniqueName; }
		}

		/// <summary>
		/// Version number of module
		/// </summary>
		public string Version
		{
			get{ return m_Version; }
		}

		/// <summary>
		/// Comment
		/// </summary>
		public string Comment
		{
			get{ return m_Comment; }
		}

        public int[][] MaxObjectsFromType
        {
            get
            {
                return m_MaxObjectsFromType;
            }
        }

		/// <summary>
		/// Maximum named users
		/// </summary>
		public int NamedUsers
		{
			get{ return m_NamedUsers; }
		}

		/// <summary>
		/// Maximum concurrent users
		/// </summary>
		public int ConcurrentUsers
		{
			get{ return m_ConcurrentUsers; }
		}

		/// <summary>
		/// Indicator for eval license
		/// </summary>
		public bool EvalLicense
		{
			get{ return m_EvalLicense; }
		}

        public ProductType ProdType
        {
            get { return m_ProductType; }
        }

		/// <summary>
		/// Return maximum licensed ammount for an object from requested type
		/// </summary>
		/// <param name="objectTypeId">Requested object type</param>
		/// <returns>Ammount or Int.MaxValue if not in license</returns>
        public int GetMaxAmountForObjectType(int objectTypeId)
        {
            return GetMaxAmountForObjectType(this, objectTypeId);
        }

        /// <summary>
        /// Returns the maximum from the first row whose id matches; a missing table or no matching
        /// row gives int.MaxValue. Example: table {{1,5},{2,10}} gives 10 for id 2 and int.MaxValue
        /// for id 3. Each row needs at least two entries.
        /// </summary>
        public static int GetMaxAmountForObjectType(LicenseModule module, int objectTypeId)
        {
            if (module.MaxObjectsFromType != null)
            {
                foreach (int[] mo in module.MaxObjectsFromType)
                {
                    if (mo[0] == objectTypeId)
                        return mo[1];
                }
            }
			return int.MaxValue;
        }

        /// <summary>
        /// Overrides System.Object.ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string retVal = "Module Name: " + this.UniqueName + "(" + this.DllName + ")\n";
            retVal += "Version: " + this.Version;
            // Comment is also checked for null because the long constructor stores whatever the
            // caller passes, while the others use an empty string.
            if (this.Comment != null && this.Comment.Length > 0)
                retVal += "\nComment: " + this.Comment;

            // Limits of int.MaxValue are left out; other limits print with group separators, e.g.
            // 1500 as "1,500" in an English culture.
            if (this.NamedUsers < int.MaxValue)
                retVal += "\nNamed Users: " + this.NamedUsers.ToString("N0");
            if (this.ConcurrentUsers < int.MaxValue)
                retVal += "\nConcurrent Users: " + this.ConcurrentUsers.ToString("N0");

            // The eval line repeats the comment text after the marker.
            if (this.EvalLicense)
                retVal += "\nEval License! " + this.Comment;

            retVal += "\nModule License: " + this.ProdType;
 
            return retVal;
        }


        /// <summary>
        /// Equals for integration test
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (!(obj is LicenseModule))
                return false;
            LicenseModule lm = (LicenseModule)obj;
            // A null table equals only another null table.
            if (lm.MaxObjectsFromType == null && this.m_MaxObjectsFromType != null
                || lm.MaxObjectsFromType != null && this.m_MaxObjectsFromType == null)
                return false;

            if (lm.MaxObjectsFromType != null)
            {
                if (lm.MaxObjectsFromType.Length != this.m_MaxObjectsFromType.Length)
                    return false;

                for (int i = 0; i < lm.MaxObjectsFromType.Length; i++)
                {
                    // Reference-equal rows, including two null rows, match without further checks.
                    // Other rows are compared by position and value, so the same pairs in a
                    // different order make the modules unequal.
                    if (lm.MaxObjectsFromType[i] == this.m_MaxObjectsFromType[i])
                        continue;

                    if (lm.MaxObjectsFromType[i] == null || this.m_MaxObjectsFromType[i] == null)
                        return false;

                    if (lm.MaxObjectsFromType[i].Length != this.m_MaxObjectsFromType[i].Length)
                        return false;

                    for (int a = 0; a < lm.MaxObjectsFromType[i].Length; a++)
                    {
                        if (lm.MaxObjectsFromType[i][a] != this.m_MaxObjectsFromType[i][a])
                            return false;
                    }

                }
            }

            // String == compares text, so equal values held in separate string instances count as
            // equal.
            bool success = lm.Comment == this.m_Comment
                && lm.ConcurrentUsers == this.m_ConcurrentUsers 
                && lm.DllName == this.m_DllName 
                && lm.EvalLicense == this.m_EvalLicense 
                && lm.NamedUsers == this.m_NamedUsers 
                && lm.UniqueName == this.m_UniqueName 
                && lm.Version == this.m_Version
                && lm.ProdType == this.m_ProductType ;

            return success;
        }

		public override int GetHashCode()
		{

			return base.GetHashCode ();
		}
        #endregion
	}
}
