using System;
using System.Collections;
using System.Collections.Specialized;

namespace prileno.CommonLib.Helper
{
	/// <summary>
	/// Zusammenfassung für DirectoryHelper.
	/// </summary>
	public class DirectoryHelper
	{
		/// <summary>
		/// Method to get all group memebership also in inside nested groups
		/// </summary>
        /// <param name="dirProvider">Directory provider used for the lookups</param>
		/// <param name="toSearchGroups">Startgroups for search</param>
		/// <param name="alreadyHaveGroups">Grpups for return with indirect members</param>
		/// <param name="depth">How deep you want to search in nested groups</param>
		/// <returns></returns>
        public static StringCollection GetRecursivGroupCollection(prileno.CommonLib.Provider.Directory.DirProvider dirProvider, StringCollection toSearchGroups, StringCollection alreadyHaveGroups, int depth, DelegateGroupHandling groupDelegate, int nestedCacheTime)
		{
         
            // Depth counts the remaining recursion levels. A negative start value never reaches 0
            // and only stops when no new groups are found.
            if (depth == 0)
                return alreadyHaveGroups;

            StringCollection retVal = new StringCollection();

     

            foreach (string one in toSearchGroups)
            {
                StringCollection gro = null;
                if (groupDelegate != null)
                {
                    // The delegate is first asked for a cached result. Null means not cached, and
                    // the directory is queried.
                    gro = groupDelegate(true, one, null, nestedCacheTime);
                }

                if (gro == null)
                {
                    if (dirProvider.SetDirObject(one))
                    {
                        gro = dirProvider.GetStringCollectionForObject("memberOf");
                        if (groupDelegate != null)
                        {
                            // The fresh memberOf result is handed back to the delegate so it can
                            // be stored.
                            groupDelegate(false, one, gro, nestedCacheTime);
                        }
                    }
                    else
                    {
                        // A group that cannot be bound adds nothing, but it does not stop the
                        // search.
                        gro = new StringCollection();
                    }
                }
                foreach (string wo in gro)
                {
                    // Already known groups are skipped. This dedup is what ends cycles in nesting
                    // before the depth runs out.
                    if (!alreadyHaveGroups.Contains(wo) && !retVal.Contains(wo))
                        retVal.Add(wo);
                }
    
            }

            if (retVal.Count > 0)
            {
                foreach (string one in retVal)
                {
                    // The caller's collection is changed in place and is also the return value.
                    alreadyHaveGroups.Add(one);
                }

                // Only the groups newly found at this level are searched in the next level.
                return GetRecursivGroupCollection(dirProvider,retVal, alreadyHaveGroups, depth - 1,groupDelegate,nestedCacheTime);
            }
            else
            {
                return alreadyHaveGroups;
            }

		}

		/// <summary>
		/// Get Hashtable for nested groups using this table for replication
		/// </summary>
        /// <param name="dir">Directory provider used for the search</param>
		/// <returns>Hashtable</returns>
        public static Hashtable GetNestedGroupsHashTable(prileno.CommonLib.Provider.Directory.DirProvider dir)
		{
			Hashtable retVal = new Hashtable();

            // Both the keys and the memberOf values are uppercased so that lookups are
            // case-insensitive. A duplicate DN would make Add throw.
            if (dir.SearchDirObject("(objectclass=group)", new string[] { "memberOf" }) > 0)
            {
                do
                {
                    string dn = dir.GetDirPathForSearchObject();
                    StringCollection memberOf = Helper.StringCollectionToUpper(dir.GetStringCollectionForSearchObject("memberOf"));
                    retVal.Add(dn.ToUpper(), memberOf);
                } while (dir.SetNextSearchObject());

            }

			return retVal;
		}

		/// <summary>
		/// Abschneiden der Domänennamen bei einer Collection von Gruppen
		/// </summary>
		/// <param name="collGroups"></param>
		/// <returns></returns>
		public static System.Collections.Specialized.StringCollection GetShortNames(System.Collections.Specialized.StringCollection collGroups)
		{
			System.Collections.Specialized.StringCollection retVal = new System.Collections.Specialized.StringCollection();
			foreach (string iD in collGroups)
			{
				retVal.Add(HelperUser.GetGroupNameNT(iD).ToUpper());
			}
			return retVal;
		}

	}
}
