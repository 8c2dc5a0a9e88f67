/*
 * Groups lists of cached credentials, folders, connections, external applications, icons,
 * configuration keys and preferences as public fields. Also defines ConfigKeyParams, a string
 * key/value pair with static converters between a Hashtable and a list of pairs.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using prileno.vCCAPI;
using prileno.WinCommonLibC.ImageComboBox;

namespace prileno.jalraLiaCommonLib.Params
{
    public class OfflineData
    {
        public List<CredentialsParams> CachedCredentials;
        public List<FolderParams> CachedFolders;
        public List<ConnectionParams> CachedConnections;
        public List<ExternalAppParams> CachedExternalApps;
        public List<IconParams> CachedIcons;
        public List<ConfigKeyParams> CachedConfigKeys;
        public List<ConfigKeyParams> CachedPreferences;

        /// <summary>
        /// Assigns no field, so every list stays null until a caller sets it.
        /// </summary>
        public OfflineData()
        {
        }
    }

    public class ConfigKeyParams
    {
        public string Key;
        public string Value;

        public static List<ConfigKeyParams> TransformHashtableToList(Hashtable ht)
        {
            List<ConfigKeyParams> ret = new List<ConfigKeyParams>();
            // A null table gives an empty list rather than null.
            if (! object.ReferenceEquals(ht, null))
            {
                ConfigKeyParams cParam;
                // Keys are cast to string, so a non-string key throws InvalidCastException, and
                // the order follows the Hashtable's enumeration.
                foreach (string key in ht.Keys)
                {
                    cParam = new ConfigKeyParams();
                    cParam.Key = key;
                    // Convert.ToString turns a null value into an empty string.
                    cParam.Value = Convert.ToString(ht[key]);
                    ret.Add(cParam);
                }
            }
            return ret;
        }

        public static Hashtable TransformListToHashtable(List<ConfigKeyParams> myList)
        {
            Hashtable ht = new Hashtable();
            // A null list gives an empty table rather than null.
            if (!object.ReferenceEquals(myList, null))
            {
                foreach (ConfigKeyParams item in myList)
                {
                    // On duplicate keys the first entry wins; for ("a", "1") then ("a", "2") the
                    // table holds a = "1".
                    if (!ht.ContainsKey(item.Key))
                    {
                        ht.Add(item.Key, item.Value);
                    }
                }
            }
            return ht;
        }
    }
}
