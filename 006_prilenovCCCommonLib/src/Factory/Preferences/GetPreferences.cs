/*
 * Keeps the program's preferences in one static Hashtable that every method here shares, and reads
 * them back as strings, numbers, booleans or XML-serialized objects. LoadConfigurationFromDatabase
 * fills the table: in file mode it adds the license and then the attributes of the settings file's
 * Preferences element, and otherwise it takes the table from the database loader. The getters look
 * a value up by the name of a PreferencesTypes member and fall back to an empty string, zero,
 * false or null. Until a load has run, the table is null, so getters hit their catch and return
 * those fallbacks, while the Add calls throw.
 */
using System;
using System.Collections;
using prileno.vCCCommonLib.Helper;
using System.Xml;
using System.IO;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Dialogs;
using System.Windows.Forms;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.ExceptionHandler;
using System.Reflection;
using Microsoft.Win32;
using prileno.CommonLib.License;

namespace prileno.vCCCommonLib.Factory.Preferences {
    public class GetPreferences {
        #region Constructor
        public GetPreferences() {
        }
        #endregion

        #region Allgemeine Eigenschaften

        #region Allgemeine Eigenschaften und Variablen
        public const string VCC_REGISTRYKEY = @"Software\prileno\jalraLia2011";
        /// <summary>
        /// CreateRootElem writes this as the root's Version attribute.
        /// </summary>
        private const string CONFIGVER = "4.1";
        /// <summary>
        /// Null until a load method, InitializeSettingsFile, UpdateConfigValue or the ConfigValues
        /// setter assigns it; file mode only stores string values in it.
        /// </summary>
        private static Hashtable m_config;
        public static Hashtable ConfigValues {
            get {
                return m_config;
            }
            set {
                m_config = value;
            }

        }


        #endregion

        #region Success

        public static string GetValueAsString(PreferencesTypes key) {
            return GetValueAsString(key, true);
        }

        /// <summary>
        /// A missing or empty value gives 0, and "15" gives 15. Text that is not a number makes
        /// Convert.ToInt32 throw, and this method does not catch that.
        /// </summary>
        public static int GetValueAsInt32(PreferencesTypes key) {
            string strVal = GetValueAsString(key, true);

            if (String.IsNullOrEmpty(strVal) == true) {
                return 0;
            }
            return Convert.ToInt32(strVal);
        }


        /// <summary>
        /// Like the overload above, except that a missing or empty value gives defaultVal.
        /// </summary>
        public static int GetValueAsInt32(PreferencesTypes key, int defaultVal) {
            string strVal = GetValueAsString(key, true);

            if (String.IsNullOrEmpty(strVal) == true) {
                return defaultVal;
            }
            return Convert.ToInt32(strVal);
        }

        /// <summary>
        /// The key is the enum member's name, so PreferencesTypes.EnvironmentProtection looks up
        /// "EnvironmentProtection". A missing key and a stored null both give String.Empty. A non-string
        /// value makes the cast throw, which is logged when logError is set and also gives
        /// String.Empty.
        /// </summary>
        public static string GetValueAsString(PreferencesTypes key, bool logError) {
            try {
                if (!m_config.ContainsKey(key.ToString())) {
                    return String.Empty;
                }

                string returnVal = (string)m_config[key.ToString()];
                if (returnVal == null) {
                    returnVal = String.Empty;
                }

                return returnVal;
            }
            catch (Exception e) {
                if (logError) {
                    vCCException.LogError(vCCExceptionType.Warning, e, vCCExceptionSource.vCC, "Warning", "Invalid configuration value '" + key.ToString() + "' - could not read value.");
                }
                return String.Empty;
            }
        }


        /// <summary>
        /// The stored string must be Base64 text holding XML written for typeOfObject. It is
        /// decoded to bytes and then deserialized; bad Base64 or XML that does not match the type
        /// gives null, which is logged when logError is set.
        /// </summary>
        public static object GetValueAsObject(PreferencesTypes key, Type typeOfObject, bool logError) {
            try {

                if (!m_config.ContainsKey(key.ToString())) {
                    return null;
                }
                String stringValue = (string) m_config[key.ToString()];
                if (stringValue == null) {
                    return null;
                }
                MemoryStream memStream = new MemoryStream(Convert.FromBase64String(stringValue));
                System.Xml.Serialization.XmlSerializer xmlSerial = new System.Xml.Serialization.XmlSerializer(typeOfObject);
                return xmlSerial.Deserialize(memStream);
            }
            catch (Exception e) {
                if (logError) {
                    vCCException.LogError(vCCExceptionType.Warning, e, vCCExceptionSource.vCC, "Warning", "Invalid configuration value '" + key.ToString() + "' - could not read value.");
                }
                return null;
            }
        }


        public static bool GetValueAsBoolean(PreferencesTypes key) {
            return GetValueAsBoolean(key, true);
        }

        /// <summary>
        /// Values are normalized before conversion: missing or empty becomes "false", "0" or
        /// "false" in any case becomes "false", and "1" or "true" in any case becomes "true".
        /// "TRUE" gives true, while "yes" makes Convert.ToBoolean throw, which gives false.
        /// </summary>
        public static bool GetValueAsBoolean(PreferencesTypes key, bool logError) {

            try {
                string keyValueStr = String.Empty;
                if (m_config.ContainsKey(key.ToString())) {
                    keyValueStr = Convert.ToString(m_config[key.ToString()]);
                }
                if (String.IsNullOrEmpty(keyValueStr)) {
                    keyValueStr = "false";
                }
                if (keyValueStr == "0" || keyValueStr.ToLower() == "false") {
                    keyValueStr = "false";
                }
                if (keyValueStr == "1" || keyValueStr.ToLower() == "true") {
                    keyValueStr = "true";
                }

                return Convert.ToBoolean(keyValueStr);
            }
            catch (Exception e) {
                if (logError) {
                    vCCException.LogError(vCCExceptionType.Warning, e, vCCExceptionSource.vCC, "Warning", "Invalid configuration value '" + key.ToString() + "' - could not read value.");
                }
                return false;
            }
        }
        public static void AddValueToConfigs(XmlDocument xmlDoc, XmlNode curr, String configKey, String configValue) {
            AddValueToConfigs(xmlDoc, curr, configKey, configValue, false);
        }

        /// <summary>
        /// The attribute always goes onto curr, and the table gets the same pair too unless
        /// storeOnlyInXml is set. Hashtable.Add throws on a key that is already present, so this
        /// must not be used for a key already loaded.
        /// </summary>
        public static void AddValueToConfigs(XmlDocument xmlDoc, XmlNode curr, String configKey, String configValue, bool storeOnlyInXml) {
            XmlAttribute attr = xmlDoc.CreateAttribute(configKey);
            attr.Value = configValue;
            curr.Attributes.Append(attr);
            if (!storeOnlyInXml) {
                m_config.Add(configKey, configValue);
            }
        }
        /// <summary>
        /// Erstellt den Stamm-Eintrag f&uuml;r die Einstellungsdatei
        /// </summary>        
        /// <param name="xmlDoc">Die auszuf&uuml;llende Einstellungsdatei</param>
        public static void CreateRootElem(XmlDocument xmlDoc) {
            // Builds a root with six empty sections but no Preferences element;
            // InitializeSettingsFile adds that element on first use.
            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-16", null));
            XmlElement base1 = xmlDoc.CreateElement("jalraLiaConfig");
            XmlAttribute vers = xmlDoc.CreateAttribute("Version");
            vers.Value = CONFIGVER;
            base1.Attributes.Append(vers);
            base1.AppendChild(xmlDoc.CreateElement("Credentials"));
            base1.AppendChild(xmlDoc.CreateElement("Connections"));
            base1.AppendChild(xmlDoc.CreateElement("Folders"));
            base1.AppendChild(xmlDoc.CreateElement("IndexTable"));
            base1.AppendChild(xmlDoc.CreateElement("History"));
            base1.AppendChild(xmlDoc.CreateElement("ExternalApps"));

            xmlDoc.AppendChild(base1);
        }



        #endregion

        /// <summary>
        /// Reuses the license stored in the profile. When there is none, it reads the beta or
        /// regular embedded license from vCCInstall.dll and stamps time-bomb data on it, made from
        /// the current directory's creation time and the present time as UTC ticks. It then saves
        /// that license to the profile so later runs take the first branch.
        /// </summary>
        public static void ReadLicenseOffline() {

            string regLic = "";

            regLic = prileno.vCCCommonLib.Configuration.ProfileData.GetValueAsString(ProfileKeys.License);

            if (String.IsNullOrEmpty(regLic)) {
                Stream s = null;
                if (GetXmlConfiguration.BetaBuild) {
                    s = Assembly.LoadFrom("vCCInstall.dll").GetManifestResourceStream("prileno.vCCInstall.vLicense.RemoteDesktop.Beta.xml");
                }
                else {
                    s = Assembly.LoadFrom("vCCInstall.dll").GetManifestResourceStream("prileno.vCCInstall.vLicense.RemoteDesktop.xml");
                }

                StreamReader reader = new StreamReader(s);
                regLic = reader.ReadToEnd();
                DirectoryInfo dir = new DirectoryInfo(Environment.CurrentDirectory);
                DateTime creationDate = dir.CreationTime;

                regLic = LicenseHandler.SetTimeBombInfoToLicense(regLic, new TimeBomb(creationDate.ToUniversalTime().Ticks, DateTime.UtcNow.Ticks));

                prileno.vCCCommonLib.Configuration.ProfileData.SetValue(ProfileKeys.License, regLic);
            }
            // Add throws if CoreLicense is already in the table, which is why
            // LoadConfigurationFromDatabase clears the table before calling this.
            m_config.Add(PreferencesTypes.CoreLicense.ToString(), regLic);
        }
        #region LoadFunction
        /// <summary>
        /// Returns false only when the settings file is missing and the user refuses to create it.
        /// Errors while loading, reading or saving the file are logged and still give true, which
        /// leaves the table holding whatever was added before the failure.
        /// </summary>
        public static bool LoadConfigurationFromDatabase() {

            if (GetXmlConfiguration.FileMode) {

                if (m_config == null) {
                    m_config = new Hashtable();
                }
                else {
                    m_config.Clear();
                }
                // This call is outside the try, so a failure to read the license propagates to the
                // caller.
                ReadLicenseOffline();
                try {
                    String settingsFilePath = GetXmlConfiguration.SettingsFilePath;
                    // Uses the document already held by GetXmlConfiguration when there is one;
                    // only a null result leads to reading the file from disk.
                    XmlDocument settingsFile = GetXmlConfiguration.SettingsFile;
                    if (settingsFile == null) {
                        settingsFile = new XmlDocument();
                        settingsFile.XmlResolver = null;
                        FileInfo inf = new FileInfo(settingsFilePath);
                        if (inf.Exists) {
                            settingsFile.Load(settingsFilePath);
                        }
                        else {
                            // Answering No ends the application; answering Yes builds an empty
                            // skeleton, which the Save below writes to the path.
                            if (MessageBox.Show(String.Format(GetResources.Res("SettingsFileNotExist.Text"), settingsFilePath),
                                Application.ProductName,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Warning) == DialogResult.No) {
                                Application.Exit();
                                return false;
                            }
                            CreateRootElem(settingsFile);
                        }
                    }
                    // Protection mode 1 is only written when the document has no Preferences
                    // element yet.
                    InitializeSettingsFile(settingsFile, 1);

                    // The document is saved even when nothing changed, so a newly added
                    // Preferences element is persisted.
                    settingsFile.Save(settingsFilePath);
                }
                catch (Exception e) {
                    //Log error
                    vCCException.LogError(vCCExceptionType.Error, e, vCCExceptionSource.vCC, "Error reading configuration file", false);
                }

            }
            else {
                m_config = prileno.vCCCommonLib.Database.ConfigDb.LoadConfigurationValues();
            }

            return true;

        }
        #endregion

        /// <summary>
        /// Übernimmt die Einstellungen aus der Einstellungsdatei
        /// </summary>
        /// <param name="xmlDoc">Die Einstellungsdatei</param>
        /// <param name="protectionMode">Protection-Mode</param>
        public static void InitializeSettingsFile(XmlDocument xmlDoc, int protectionMode) {

            if (m_config == null)
                m_config = new Hashtable();

            XmlNode preferences = xmlDoc.DocumentElement["Preferences"];
            if (preferences == null) {
                // storeOnlyInXml is true here because the loop below copies every attribute into
                // the table; adding the value to the table here as well would put the same key in
                // twice.
                preferences = xmlDoc.DocumentElement.AppendChild(xmlDoc.CreateElement("Preferences"));
                AddValueToConfigs(xmlDoc, preferences, PreferencesTypes.EnvironmentProtection.ToString(), protectionMode.ToString(), true);

            }

            // Keys already in the table win, so an attribute with the same name as the license
            // key, for example, is ignored rather than overwriting the license.
            foreach (XmlAttribute attr in preferences.Attributes) {
                if (!m_config.Contains(attr.Name))
                    m_config.Add(attr.Name, attr.Value);
            }
        }

        /// <summary>
        /// Inserts a new key or overwrites an existing one, so unlike AddValueToConfigs it never
        /// throws on a duplicate. It changes only the in-memory table, not the settings file.
        /// </summary>
        public static void UpdateConfigValue(String key, String val) {
            if (m_config == null)
                m_config = new Hashtable();

            if (m_config.Contains(key)) {
                m_config[key] = val;
            } else {
                m_config.Add(key, val);
            }
        }

        #endregion Allgemeine Eigenschaften
    }

}
