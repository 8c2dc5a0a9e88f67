/*
 * Keeps per-user settings as string-valued attributes on a single Data element of an XML profile,
 * loaded lazily on the first read of UserProfileData. LoadProfile parses the file once into a
 * cached XmlDocument, or builds an empty Profile document when the file is absent.
 * LoadValuesFromProfile then copies the attributes into a Hashtable and fills in defaults for
 * missing keys. SetValue and DeleteKey edit the cached XmlDocument and the table together, then
 * rewrite the whole file at ProfileFilePath. Both do nothing until the XmlDocument exists, so the
 * profile must be read before any value is set.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using prileno.CommonLib.Helper;
using prileno.CommonLib.License;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCCommonLib.Helper;
using DirectoryInfo = System.IO.DirectoryInfo;

namespace prileno.vCCCommonLib.Configuration
{
    public class ProfileData
    {
        #region vars
        /// <summary>
        /// Cached settings table keyed by ProfileKeys names, holding the attribute strings; it
        /// stays null until the first read of UserProfileData or until a setter assigns it.
        /// </summary>
        private static Hashtable m_Data = null;
        /// <summary>
        /// Explicit profile path; while it is empty, ProfileFilePath derives one from the user
        /// configuration folder.
        /// </summary>
        private static string m_ProfileFilePath = string.Empty;
        public static string DefaultProfileFileName = "profile.xml";
        #endregion

        #region props
        /// <summary>
        /// Assigning null makes the next read call LoadProfile again, which reuses the cached
        /// XmlDocument rather than rereading the file, so external edits to the file are not picked
        /// up.
        /// </summary>
        public static Hashtable UserProfileData
        {
            get
            {
                if (m_Data == null)
                    m_Data = LoadProfile();
                return m_Data;
            }
            set
            {
                m_Data = value;
            }
        }

        public static string ProfileFilePath
        {
            get
            {
                // Changing the path after the first load does not reload the cached document, but
                // every later save writes to the new path.
                if (!string.IsNullOrEmpty(m_ProfileFilePath))
                    return m_ProfileFilePath;
                
                // With no explicit path, a user configuration folder such as C:\cfg gives
                // C:\cfg\profile.xml.
                return Path.Combine(GetXmlConfiguration.ConfigurationFolderUser, DefaultProfileFileName);
            }
            set
            {
                m_ProfileFilePath = value;
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// A missing key returns defaultValue, and so does a stored value that Convert.ToInt32
        /// cannot parse, such as "abc"; the exception is swallowed.
        /// </summary>
        public static int GetValueAsInt32(ProfileKeys key, int defaultValue)
        {
            try
            {
                if (UserProfileData.ContainsKey(key.ToString()))
                    return Convert.ToInt32(UserProfileData[key.ToString()]);
            }
            catch (Exception)
            {
                return defaultValue;
            }
            return defaultValue;
        }

        public static int GetValueAsInt32(ProfileKeys key)
        {
            return GetValueAsInt32(key, 0);
        }

        public static string GetValueAsString(ProfileKeys key, string defaultValue)
        {
            try
            {
                if (UserProfileData.ContainsKey(key.ToString()))
                    return Convert.ToString(UserProfileData[key.ToString()]);
            }
            catch (Exception)
            {
                return defaultValue;
            }
            return defaultValue;
        }

        public static string GetValueAsString(ProfileKeys key)
        {
            return GetValueAsString(key, string.Empty);
        }

        /// <summary>
        /// Convert.ToBoolean parses "True" and "true" alike, so both forms of the stored defaults
        /// read as true; a value such as "1" throws, and defaultValue is returned.
        /// </summary>
        public static bool GetValueAsBoolean(ProfileKeys key, bool defaultValue)
        {
            try
            {
                if (UserProfileData.ContainsKey(key.ToString()))
                    return Convert.ToBoolean(UserProfileData[key.ToString()]);
            }
            catch (Exception)
            {
                return defaultValue;
            }
            return defaultValue;
        }

        public static bool GetValueAsBoolean(ProfileKeys key)
        {
            return GetValueAsBoolean(key, false);
        }

        /// <summary>
        /// Parsed profile shared by all reads and writes. It is created once per process, and each
        /// save writes its full current state.
        /// </summary>
        private static XmlDocument ProfileXmlData = null;

        public static Hashtable LoadProfile()
        {
            try
            {
                //
                // load the profilexml data at first time...
                //
                if (ProfileXmlData == null)
                {
                    ProfileXmlData = new XmlDocument();
                    // With a null resolver, the loader does not fetch external DTDs or entities
                    // referenced by the file.
                    ProfileXmlData.XmlResolver = null;

                    FileInfo fi = new FileInfo(ProfileFilePath);
                    if (fi.Exists)
                    {
                        ProfileXmlData.Load(ProfileFilePath);                        
                    }
                    else
                    {
                        // An absent file yields only an in-memory Profile root. The defaults added
                        // next by LoadValuesFromProfile go through SetValue, which saves, so the
                        // file is created during this same load.
                        ProfileXmlData.AppendChild(ProfileXmlData.CreateXmlDeclaration("1.0", "utf-16", null));
                        ProfileXmlData.AppendChild(ProfileXmlData.CreateElement("Profile"));
                    }
                }
            }
            catch (Exception e)
            {
                // When the file cannot be read or parsed, the error is logged with the path and
                // the application is asked to exit. An empty table is returned so callers still
                // receive a non-null result.
                vCCException.LogError(vCCExceptionType.Error, e, vCCExceptionSource.vCC, string.Format(GetResources.Res("ProfileData_Corrupt"), ProfileFilePath), true);
                Application.Exit();
                return new Hashtable();
            }

            //
            // get values from xml
            //
            return LoadValuesFromProfile(ProfileXmlData);
        }

        /// <summary>
        /// Copies every attribute of the Data element into a new table, creating the element if it
        /// is missing, then adds a default for each absent key. Each default goes through SetValue,
        /// which updates the cached XmlDocument and saves the file, so a brand-new profile is saved
        /// once per missing key.
        /// </summary>
        private static Hashtable LoadValuesFromProfile(XmlDocument xmlDoc)
        {
            //
            // load data into hashtable
            //
            Hashtable hash = new Hashtable();
            XmlNode n = xmlDoc.DocumentElement["Data"];
            if (n == null)
            {
                n = xmlDoc.DocumentElement.AppendChild(xmlDoc.CreateElement("Data"));
            }
            foreach (XmlAttribute a in n.Attributes)
            {
                if (!hash.Contains(a.Name))
                    hash.Add(a.Name, a.Value);
            }       

            //start time bomb
            string license = string.Empty;
            // Runs only when the profile has no License entry yet. A stored licence is never
            // re-stamped here. Without vCCInstall.dll there is nothing to stamp: the profile stays
            // without a licence, and the licence check refuses the start later.
            if (!(hash.ContainsKey(ProfileKeys.License.ToString())) && File.Exists("vCCInstall.dll"))
            {
                Stream s;
                // Beta builds read the beta licence template instead of the regular one; both come
                // from resources embedded in the assembly and are read as whole text.
                if (GetXmlConfiguration.BetaBuild)
                {
                    s = Assembly.LoadFrom("vCCInstall.dll").GetManifestResourceStream("prileno.vCCInstall.Licenses.vLicense.RemoteDesktop.Beta.xml");
                }
                else
                {
                    s = Assembly.LoadFrom("vCCInstall.dll").GetManifestResourceStream("prileno.vCCInstall.Licenses.vLicense.RemoteDesktop.xml");
                }
                
                StreamReader sr = new StreamReader(s);
                license = sr.ReadToEnd();

                // The stamp pairs the creation time of the current working directory with the
                // current time, both as UTC ticks. LicenseHandler receives the pair, and its
                // returned text is what gets stored under ProfileKeys.License.
                DirectoryInfo dir = new DirectoryInfo(Environment.CurrentDirectory);
                DateTime created = dir.CreationTime;

                
                license = LicenseHandler.SetTimeBombInfoToLicense(license, new TimeBomb(created.ToUniversalTime().Ticks, DateTime.UtcNow.Ticks));
                SetValue(hash, ProfileKeys.License, license);
            }
            //end time bomb

            if (!(hash.ContainsKey(ProfileKeys.LanguageId.ToString())))
            {
                string lcid = string.Empty;
                try
                {
                    // The installer language saved in the user registry takes precedence; any
                    // failure to read it is ignored and treated as no value.
                    RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\prileno\jalraLia2011", false);
                    if (key != null)
                    {
                        lcid = Convert.ToString(key.GetValue("Installer Language", string.Empty));
                    }
                }
                catch (Exception){}

                // Without a registry value, the UI culture decides: LCID 1031 is kept, and every
                // other LCID, for example 1036, becomes 1033.
                if (string.IsNullOrEmpty(lcid))
                {
                    lcid = System.Threading.Thread.CurrentThread.CurrentUICulture.LCID.ToString();
                    if ((lcid != "1031"))
                        lcid = "1033";
                }
                SetValue(hash, ProfileKeys.LanguageId, lcid);
            }

            // The remaining defaults are stored as strings. Booleans appear both as "True" (from
            // true.ToString()) and as "true", which GetValueAsBoolean reads the same way.
            if (!(hash.ContainsKey(ProfileKeys.ImportExportDelimiter.ToString())))
                SetValue(hash, ProfileKeys.ImportExportDelimiter, ";");

            if (!(hash.ContainsKey(ProfileKeys.CommonIconSize.ToString())))
                SetValue(hash, ProfileKeys.CommonIconSize, "0");

            if (!(hash.ContainsKey(ProfileKeys.SaveTree.ToString())))
                SetValue(hash, ProfileKeys.SaveTree, true.ToString());

            if (!(hash.ContainsKey(ProfileKeys.SaveLastSelected.ToString())))
                SetValue(hash, ProfileKeys.SaveLastSelected, true.ToString());

            if (!(hash.ContainsKey(ProfileKeys.CheckForNewsOnStartup.ToString())))
                SetValue(hash, ProfileKeys.CheckForNewsOnStartup, "true");

            if (!(hash.ContainsKey(ProfileKeys.ColoredTabs.ToString())))
                SetValue(hash, ProfileKeys.ColoredTabs, "true");

            if (!(hash.ContainsKey(ProfileKeys.MaxConnectedServers.ToString())))
                SetValue(hash, ProfileKeys.MaxConnectedServers, "50");

            if (!(hash.ContainsKey(ProfileKeys.ThumbnailSize.ToString())))
                SetValue(hash, ProfileKeys.ThumbnailSize, "1");

            if (!(hash.ContainsKey(ProfileKeys.ShowScreenshotVideoConfirmationDialog.ToString())))
                SetValue(hash, ProfileKeys.ShowScreenshotVideoConfirmationDialog, "true");

            if (!(hash.ContainsKey(ProfileKeys.UsePuttyForSSH_Telnet.ToString())))
                SetValue(hash, ProfileKeys.UsePuttyForSSH_Telnet, "true");

            if (!(hash.ContainsKey(ProfileKeys.ToolbarPositionTabView.ToString())))
                SetValue(hash, ProfileKeys.ToolbarPositionTabView, "2");

            if (!(hash.ContainsKey(ProfileKeys.Overview_ToolbarPosition.ToString())))
                SetValue(hash, ProfileKeys.Overview_ToolbarPosition, "2");

            if (!(hash.ContainsKey(ProfileKeys.VideoRecordingFPS.ToString())))
                SetValue(hash, ProfileKeys.VideoRecordingFPS, "5");

            if (!(hash.ContainsKey(ProfileKeys.VideoRecordingResolutionWidth.ToString())))
                SetValue(hash, ProfileKeys.VideoRecordingResolutionWidth, "640");

            if (!(hash.ContainsKey(ProfileKeys.VideoRecordingResolutionHeight.ToString())))
                SetValue(hash, ProfileKeys.VideoRecordingResolutionHeight, "480");

            if (!(hash.ContainsKey(ProfileKeys.VideoRecordingUseDefaultLocation.ToString())))
                SetValue(hash, ProfileKeys.VideoRecordingUseDefaultLocation, "true");

            if (!(hash.ContainsKey(ProfileKeys.ScreenshotUseDefaultLocation.ToString())))
                SetValue(hash, ProfileKeys.ScreenshotUseDefaultLocation, "true");

            return hash;
        }

        public static Hashtable LoadProfile(XmlDocument xmlDoc)
        {
            return null;
        }

        /// <summary>
        /// Removes the attribute from the cached document and the key from the table, then saves
        /// the whole document, even when the key was absent. It does nothing before the first load,
        /// and any failure is logged rather than rethrown.
        /// </summary>
        public static void DeleteKey(ProfileKeys key)
        {
            try
            {
                if (ProfileXmlData == null) return; 
                
                XmlNode n = ProfileXmlData.DocumentElement["Data"];
                if (n == null)
                    n = ProfileXmlData.DocumentElement.AppendChild(ProfileXmlData.CreateElement("Data"));

                if (n.Attributes[key.ToString()] != null)
                    n.Attributes.Remove(n.Attributes[key.ToString()]);

                if (m_Data.ContainsKey(key.ToString()))
                    m_Data.Remove(key.ToString());

                Files.GetDirectoryFromPath(ProfileFilePath);

                // Creates the profile folder if it does not exist, so that saving a first profile
                // into a new folder does not fail.
                DirectoryInfo dircInfo = new System.IO.FileInfo(ProfileFilePath).Directory;
                if (!dircInfo.Exists)
                    dircInfo.Create();

                ProfileXmlData.Save(ProfileFilePath);
            }
            catch (Exception e)
            {
                vCCException.LogError(vCCExceptionType.Error, e, vCCExceptionSource.vCC, string.Format(GetResources.ResError("ProfileData.ErrorDeleteValue.Text"), key.ToString()), true);
            }
        }

        /// <summary>
        /// The bool and int overloads store their ToString text in the cached table; for example,
        /// true becomes "True" and 5 becomes "5".
        /// </summary>
        public static bool SetValue(ProfileKeys key, bool val)
        {
            return SetValue(m_Data, key, val.ToString());
        }

        public static bool SetValue(ProfileKeys key, int val)
        {
            return SetValue(m_Data, key, val.ToString());
        }

        public static bool SetValue(ProfileKeys key, string val)
        {
            return SetValue(m_Data, key, val);
        }

        /// <summary>
        /// Writes val both as a Data attribute in the cached XmlDocument and into hash, then saves
        /// the full document. It returns false without writing when no document is loaded, and
        /// returns false after logging when any step throws.
        /// </summary>
        public static bool SetValue(Hashtable hash, ProfileKeys key, string val)
        {

            try
            {
                if(ProfileXmlData == null )return false;

                XmlNode n = ProfileXmlData.DocumentElement["Data"];
                if (n == null)
                    n = ProfileXmlData.DocumentElement.AppendChild(ProfileXmlData.CreateElement("Data"));

                XmlAttribute xAttrib;
                // The attribute is created on the first write and overwritten in place afterwards,
                // so each key occurs only once on Data.
                if (n.Attributes[key.ToString()] == null)
                {
                    xAttrib = ProfileXmlData.CreateAttribute(key.ToString());
                    xAttrib.Value = val;
                    n.Attributes.Append(xAttrib);
                }
                else
                {
                    n.Attributes[key.ToString()].Value = val;
                }

                if (hash == null)
                {
                    hash = new Hashtable();
                }

                if (hash.ContainsKey(key.ToString()))
                    hash[key.ToString()] = val;
                else
                    hash.Add(key.ToString(), val);



                Files.GetDirectoryFromPath(ProfileFilePath);

                DirectoryInfo dircInfo = new System.IO.FileInfo(ProfileFilePath).Directory;
                if (!dircInfo.Exists)
                    dircInfo.Create();

                ProfileXmlData.Save(ProfileFilePath);
            }
            catch (Exception e)
            {
                vCCException.LogError(vCCExceptionType.Error, e, vCCExceptionSource.vCC, string.Format(GetResources.ResError("ProfileData.ErrorSetValue.Text"), key.ToString()), true);
                return false;
            }
            return true;
        }
        #endregion
    }
}
