/*
 * Creates, verifies and reads license XML. generateLicenseFile turns a LicenseClass into a
 * LicenseInfo element loaded into an XmlDataDocument whose DataSet takes its schema from an
 * embedded License.xsd resource. verifyLicense checks an RSA signature, stored as base64 in a
 * LicenseHash element, over the inner XML of LicenseInfo. readLicense parses LicenseInfo back into
 * a LicenseClass and fills its module list from ComponentStructure. SetTimeBombInfoToLicense and
 * GetTimeBombInfoFromLicense store and load a TimeBomb as the encrypted text of a LicenseDate
 * element. Unset values use sentinels (int.MaxValue, DateTime.MaxValue, 0, empty string), and the
 * writer and reader must keep these in step.
 */
using System;
using System.IO;
using System.Data;
using System.Xml;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Soap;
using System.Collections.Generic;
using System.Text;

using System.Security.Cryptography;
using prileno.CommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;

namespace prileno.CommonLib.License
{
    public class LicenseHandler
    {
        // replace with the 256 byte modulus of the license public key
        private static byte[] LIC_PUBKEY = new byte[256];
        /// <summary>
        /// Public exponent bytes, in the big-endian order RSAParameters expects, imported together
        /// with LIC_PUBKEY in verifyLicense.
        /// </summary>
        private static byte[] LIC_EXP = { 1, 0, 1 };

        public LicenseHandler()
        {
        }


        /// <summary>
        /// Elements are appended in a fixed order, and only for set values: strings when non-empty,
        /// counts other than int.MaxValue, dates other than their sentinel, and cloud user counts
        /// above 0. ProductType is always written. Dates use dd.MM.yyyy, the layout
        /// ConvertStringDate reads back by position. Company and Comment are escaped with
        /// XmlHelper.ReplaceSpecialChars, while the other strings are inserted as they are. Any
        /// exception, including one from a null string property, is rethrown as
        /// ApplicationException.
        /// </summary>
        public static XmlDataDocument generateLicenseFile(LicenseClass license)
        {
            // Null if no resource has this name; the finally block closes the stream only when it
            // is not null.
            Stream licenseXmlStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("prileno.CommonLib.License.License.xsd");
            try
            {
                XmlDataDocument myLicensedoc = new XmlDataDocument();

                StringBuilder licenseInfoSB = new StringBuilder(2024);
                licenseInfoSB.Append("<LicenseInfo>");

                if (license.Company.Length > 0)
                {
                    licenseInfoSB.Append("<Company>" + prileno.CommonLib.Helper.XmlHelper.ReplaceSpecialChars(license.Company) + "</Company>");
                }

                if (license.Comment.Length > 0)
                {
                    licenseInfoSB.Append("<Comment>" + prileno.CommonLib.Helper.XmlHelper.ReplaceSpecialChars(license.Comment) + "</Comment>");
                }

                if (license.vCustomerId.Length > 0)
                {
                    licenseInfoSB.Append("<vCustomerId>" + license.vCustomerId + "</vCustomerId>");
                }

                if (license.wCustomerId.Length > 0)
                {
                    licenseInfoSB.Append("<wCustomerId>" + license.wCustomerId + "</wCustomerId>");
                }

                if (license.Version.Length > 0)
                {
                    licenseInfoSB.Append("<Version>" + license.Version + "</Version>");
                }

                // Unlike the expiry and maintenance dates, whose unset value is DateTime.MaxValue,
                // the creation date is left out when it equals DateTime.MinValue.
                if (!license.Created.Equals(DateTime.MinValue))
                {
                    licenseInfoSB.Append("<CreateDate>" + license.Created.ToString("dd.MM.yyyy") + "</CreateDate>");
                }

                if (license.CreatedBy.Length > 0)
                {
                    licenseInfoSB.Append("<CreatedBy>" + license.CreatedBy + "</CreatedBy>");
                }

                licenseInfoSB.Append("<ProductType>" + license.ProdLicType.ToString() + "</ProductType>");

                if (license.AllowedHosts.Length > 0)
                {
                    licenseInfoSB.Append("<AllowedHosts>");

                    foreach (string host in license.AllowedHosts)
                    {
                        licenseInfoSB.Append("<ComputerName>" + host + "</ComputerName>");
                    }

                    licenseInfoSB.Append("</AllowedHosts>");
                }

                // int.MaxValue is the unset value; it matches the default readLicense uses when
                // ExpireDays is missing.
                if (!license.ExpireDays.Equals(int.MaxValue))
                {
                    licenseInfoSB.Append("<ExpireDays>" + license.ExpireDays + "</ExpireDays>");
                }

                if (!license.ExpireDate.Equals(DateTime.MaxValue))
                {
                    licenseInfoSB.Append("<ExpireDate>" + license.ExpireDate.ToString("dd.MM.yyyy") + "</ExpireDate>");
                }

                if (license.EvalLicense)
                {
                    licenseInfoSB.Append("<EvalLicense>true</EvalLicense>");
                }

                //CPU Count
                if (license.MaxCPUs != int.MaxValue)
                {
                    licenseInfoSB.Append("<MaxCPUs>" + license.MaxCPUs + "</MaxCPUs>");
                }

                //Cloud Users
                if (license.CloudAdminUsers > 0)
                {
                    licenseInfoSB.Append("<CloudAdminUsers>" + license.CloudAdminUsers.ToString() + "</CloudAdminUsers>");
                }

                if (license.CloudShaperUsers > 0)
                {
                    licenseInfoSB.Append("<CloudShaperUsers>" + license.CloudShaperUsers.ToString() + "</CloudShaperUsers>");
                }

                if (license.CloudRobotUsers > 0)
                {
                    licenseInfoSB.Append("<CloudRobotUsers>" + license.CloudRobotUsers.ToString() + "</CloudRobotUsers>");
                }

                if (license.CloudMasterUsers > 0)
                {
                    licenseInfoSB.Append("<CloudMasterUsers>" + license.CloudMasterUsers.ToString() + "</CloudMasterUsers>");
                }

                //Maintenance
                if (license.MaintenanceStart != DateTime.MaxValue)
                {
                    licenseInfoSB.Append("<vMaintenanceStart>" + license.MaintenanceStart.ToString("dd.MM.yyyy") + "</vMaintenanceStart>");
                }

                if (license.MaintenanceEnd != DateTime.MaxValue)
                {
                    licenseInfoSB.Append("<vMaintenanceEnd>" + license.MaintenanceEnd.ToString("dd.MM.yyyy") + "</vMaintenanceEnd>");
                }

                licenseInfoSB.Append("</LicenseInfo>");

                // The DataSet gets its schema before Load, because XmlDataDocument maps the loaded
                // elements onto the tables of that schema.
                myLicensedoc.DataSet.ReadXmlSchema(licenseXmlStream);
                myLicensedoc.Load(new StringReader(licenseInfoSB.ToString()));

                return myLicensedoc;
            }
            catch (Exception e)
            {
                throw new ApplicationException("Error generating Licensefile", e);
            }
            finally
            {
                if (licenseXmlStream != null)
                {
                    licenseXmlStream.Close();
                }
            }
        }

        /// <summary>
        /// Reads the whole stream as text, using StreamReader's default UTF-8 handling. Closing the
        /// reader in finally also closes xmlFile.
        /// </summary>
        public static bool verifyLicense(Stream xmlFile)
        {
            StreamReader sr = new StreamReader(xmlFile);
            try
            {
                return verifyLicense(sr.ReadToEnd());
            }
            finally
            {
                sr.Close();
            }
        }

        /// <summary>
        /// Checks that LicenseHash holds an RSA PKCS#1 v1.5 signature with SHA-1 over LicenseInfo's
        /// InnerXml, encoded with Encoding.Default. The signer must have signed exactly those bytes
        /// as XmlDocument re-serializes them. A missing LicenseInfo or LicenseHash node throws
        /// NullReferenceException instead of returning false, and a hash that is not valid base64
        /// throws FormatException.
        /// </summary>
        public static bool verifyLicense(string xmlDoc)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, LoadXml resolves no external DTDs or entities.
            doc.XmlResolver = null;
            doc.LoadXml(xmlDoc);
            XmlNode licInfoNode = doc.SelectSingleNode("descendant::LicenseInfo");
            XmlNode licHashNode = doc.SelectSingleNode("descendant::LicenseHash");

            //get the public key
            CspParameters parms = new CspParameters();
            // Opens the key container in the machine store instead of the current user's store.
            parms.Flags = CspProviderFlags.UseMachineKeyStore;
            RSACryptoServiceProvider provider = new RSACryptoServiceProvider(parms);

            try
            {
                RSAParameters keyInfo = new RSAParameters();
                keyInfo.Exponent = LIC_EXP;
                keyInfo.Modulus = LIC_PUBKEY;

                // Only modulus and exponent are imported, so the provider holds just a public key
                // and can verify but not sign.
                provider.ImportParameters(keyInfo);

                bool result = provider.VerifyData(
                                    System.Text.Encoding.Default.GetBytes(licInfoNode.InnerXml),
                                    new SHA1CryptoServiceProvider(),
                                    Convert.FromBase64String(licHashNode.InnerXml));

                return result;
            }
            finally
            {
                // Releases the provider's resources even when verification throws.
                provider.Clear();
            }
        }

        /// <summary>
        /// Same stream handling as verifyLicense(Stream): reads everything, then closes the reader
        /// and the stream.
        /// </summary>
        public static LicenseClass readLicense(Stream xmlFile)
        {
            StreamReader sr = new StreamReader(xmlFile);
            try
            {
                return readLicense(sr.ReadToEnd());
            }
            finally
            {
                sr.Close();
            }
        }

        /// <summary>
        /// Replaces the text of the first LicenseDate element anywhere in the document with
        /// TimeBomb.EncryptAndGetString(bomb), then returns the whole document as a string. If
        /// there is no such element, one is appended as the last child of the root element named
        /// License. If the root has another name, SelectSingleNode returns null and AppendChild
        /// throws.
        /// </summary>
        public static string SetTimeBombInfoToLicense(string xmlDoc, TimeBomb bomb)
        {
            XmlDataDocument myLicensedoc = new XmlDataDocument();
            myLicensedoc.XmlResolver = null;
            myLicensedoc.LoadXml(xmlDoc);
            XmlNode licDateNode = myLicensedoc.SelectSingleNode("descendant::LicenseDate");
            if (licDateNode == null)
            {
                licDateNode = myLicensedoc.CreateNode(XmlNodeType.Element, "LicenseDate", String.Empty);
                myLicensedoc.SelectSingleNode("License").AppendChild(licDateNode);
            }
            licDateNode.InnerXml = TimeBomb.EncryptAndGetString(bomb);
            return myLicensedoc.OuterXml;
        }

        /// <summary>
        /// Returns null when there is no LicenseDate element; otherwise TimeBomb decrypts that
        /// element's InnerXml.
        /// </summary>
        public static TimeBomb GetTimeBombInfoFromLicense(string xmlDoc)
        {
            XmlDataDocument myLicensedoc = new XmlDataDocument();
            myLicensedoc.XmlResolver = null;
            myLicensedoc.LoadXml(xmlDoc);
            XmlNode licDateNode = myLicensedoc.SelectSingleNode("descendant::LicenseDate");
            if (licDateNode == null)
            {
                return null;
            }
            return TimeBomb.DecryptAndGetClass(licDateNode.InnerXml);
        }

        /// <summary>
        /// Loads the XML with the embedded schema, then reads LicenseInfo's children. LicenseInfo,
        /// Version, Company, CreateDate and CreatedBy must be present, or the resulting exception
        /// is wrapped. Other elements fall back to the same sentinels generateLicenseFile uses to
        /// leave them out. No signature check happens here.
        /// </summary>
        public static LicenseClass readLicense(string xmlDoc)
        {
            Stream printxsd = null;
            string moduleName = string.Empty;
            try
            {
                printxsd = Assembly.GetExecutingAssembly().GetManifestResourceStream("prileno.CommonLib.License.License.xsd");

                XmlNode licenseInfoNode = null;
                XmlDataDocument xmlDoc2;
                string licVersion = string.Empty;

                xmlDoc2 = new XmlDataDocument();
                xmlDoc2.XmlResolver = null;
                xmlDoc2.DataSet.ReadXmlSchema(printxsd);
                xmlDoc2.LoadXml(xmlDoc);

                licenseInfoNode = xmlDoc2.SelectSingleNode("descendant::LicenseInfo");
                licVersion = licenseInfoNode.SelectSingleNode("Version").InnerXml;

                List<LicenseModule> licenseFeatures = new List<LicenseModule>();

                // Company and Comment are unescaped with ReplaceSpecialCharsBack. ProductType is
                // parsed ignoring case and defaults to Standard. EvalLicense counts only when
                // present and Convert.ToBoolean reads it as true.
                LicenseClass result = new LicenseClass(XmlHelper.ReplaceSpecialCharsBack(licenseInfoNode.SelectSingleNode("Company").InnerXml),
                                             (licenseInfoNode.SelectSingleNode("Comment") == null ? String.Empty : XmlHelper.ReplaceSpecialCharsBack(licenseInfoNode.SelectSingleNode("Comment").InnerXml)),
                                             licVersion,
                                             ConvertStringDate(licenseInfoNode.SelectSingleNode("CreateDate").InnerXml),
                                             licenseInfoNode.SelectSingleNode("CreatedBy").InnerXml,
                                             licenseInfoNode.SelectSingleNode("ProductType") == null ? ProductType.Standard : (ProductType)Enum.Parse(typeof(ProductType), licenseInfoNode.SelectSingleNode("ProductType").InnerXml, true),
                                             new string[0],
                                             !(licenseInfoNode.SelectSingleNode("ExpireDays") == null) ? Convert.ToInt32(licenseInfoNode.SelectSingleNode("ExpireDays").InnerXml) : int.MaxValue,
                                             !(licenseInfoNode.SelectSingleNode("ExpireDate") == null) ? ConvertStringDate(licenseInfoNode.SelectSingleNode("ExpireDate").InnerXml) : DateTime.MaxValue,
                                             licenseInfoNode.SelectSingleNode("EvalLicense") != null && Convert.ToBoolean(licenseInfoNode.SelectSingleNode("EvalLicense").InnerXml),
                                             !(licenseInfoNode.SelectSingleNode("MaxCPUs") == null) ? Convert.ToInt32(licenseInfoNode.SelectSingleNode("MaxCPUs").InnerXml) : int.MaxValue,
                                             !(licenseInfoNode.SelectSingleNode("MaxServers") == null) ? Convert.ToInt32(licenseInfoNode.SelectSingleNode("MaxServers").InnerXml) : int.MaxValue,
                                             !(licenseInfoNode.SelectSingleNode("MaxClients") == null) ? Convert.ToInt32(licenseInfoNode.SelectSingleNode("MaxClients").InnerXml) : int.MaxValue,
                                             !(licenseInfoNode.SelectSingleNode("MaxObjects") == null) ? Convert.ToInt32(licenseInfoNode.SelectSingleNode("MaxObjects").InnerXml) : int.MaxValue,
                                             licenseFeatures);

                if (licenseInfoNode.SelectSingleNode("vCustomerId") != null)
                {
                    result.vCustomerId = licenseInfoNode.SelectSingleNode("vCustomerId").InnerXml;
                }

                if (licenseInfoNode.SelectSingleNode("wCustomerId") != null)
                {
                    result.wCustomerId = licenseInfoNode.SelectSingleNode("wCustomerId").InnerXml;
                }

                // Top-level maintenance dates come first; each defaults to DateTime.MaxValue when
                // missing.
                result.MaintenanceStart = licenseInfoNode.SelectSingleNode("vMaintenanceStart") == null ? DateTime.MaxValue : ConvertStringDate(licenseInfoNode.SelectSingleNode("vMaintenanceStart").InnerXml);
                result.MaintenanceEnd = licenseInfoNode.SelectSingleNode("vMaintenanceEnd") == null ? DateTime.MaxValue : ConvertStringDate(licenseInfoNode.SelectSingleNode("vMaintenanceEnd").InnerXml);

                // For Backward Compatibility
                if (licenseInfoNode.SelectSingleNode("ContractDetails") != null)
                {
                    // A ContractDetails element overrides the top-level dates just read. A date
                    // missing inside it resets to DateTime.MaxValue, even if the top level had
                    // one.
                    XmlNode maintenanceInfo = licenseInfoNode.SelectSingleNode("ContractDetails");
                    result.MaintenanceStart = maintenanceInfo.SelectSingleNode("vMaintenanceStart") == null ? DateTime.MaxValue : ConvertStringDate(maintenanceInfo.SelectSingleNode("vMaintenanceStart").InnerXml);
                    result.MaintenanceEnd = maintenanceInfo.SelectSingleNode("vMaintenanceEnd") == null ? DateTime.MaxValue : ConvertStringDate(maintenanceInfo.SelectSingleNode("vMaintenanceEnd").InnerXml);
                }

                // Each cloud user count is only set when its element exists; otherwise it keeps
                // the value LicenseClass gave it.
                if (licenseInfoNode.SelectSingleNode("CloudShaperUsers") != null)
                {
                    result.CloudShaperUsers = Convert.ToInt32(licenseInfoNode.SelectSingleNode("CloudShaperUsers").InnerXml);
                }

                if (licenseInfoNode.SelectSingleNode("CloudMasterUsers") != null)
                {
                    result.CloudMasterUsers = Convert.ToInt32(licenseInfoNode.SelectSingleNode("CloudMasterUsers").InnerXml);
                }

                if (licenseInfoNode.SelectSingleNode("CloudRobotUsers") != null)
                {
                    result.CloudRobotUsers = Convert.ToInt32(licenseInfoNode.SelectSingleNode("CloudRobotUsers").InnerXml);
                }

                if (licenseInfoNode.SelectSingleNode("CloudAdminUsers") != null)
                {
                    result.CloudAdminUsers = Convert.ToInt32(licenseInfoNode.SelectSingleNode("CloudAdminUsers").InnerXml);
                }

                // CloudConsole and CloudAdmin modules are added for every license; CloudShaper and
                // CloudMaster only when their user counts are positive. For example,
                // CloudShaperUsers 3 and CloudMasterUsers 0 give CloudConsole, CloudShaper,
                // CloudAdmin in that order.
                licenseFeatures.AddRange(ComponentStructure.CloudConsole);

                if (result.CloudShaperUsers > 0)
                {
                    licenseFeatures.AddRange(ComponentStructure.CloudShaper);
                }

                if (result.CloudMasterUsers > 0)
                {
                    licenseFeatures.AddRange(ComponentStructure.CloudMaster);
                }

                licenseFeatures.AddRange(ComponentStructure.CloudAdmin);

                return result;
            }
            catch (Exception e)
            {
                if (string.IsNullOrEmpty(moduleName))
                {
                    // Rethrows every failure as ApplicationException, keeping the original as the
                    // inner exception.
                    throw new ApplicationException("Error reading LicenseFile", e);
                }
                else
                {
                    throw new ApplicationException("Error reading LicenseFile - Module: " + moduleName, e);
                }
            }
            finally
            {
                if (printxsd != null)
                {
                    printxsd.Close();
                }
            }
        }

        /// <summary>
        /// Parses the fixed dd.MM.yyyy layout by position: characters 0-1 are the day, 3-4 the
        /// month and 6-9 the year, and the separators are not checked. The time is set to
        /// 23:59:59.999 UTC, so a comparison with the result includes the whole day. A string
        /// shorter than 10 characters throws ArgumentOutOfRangeException, and an impossible day or
        /// month throws from the DateTime constructor.
        /// </summary>
        internal static DateTime ConvertStringDate(string dateString)
        {
            return new DateTime(
                Convert.ToInt32(dateString.Substring(6, 4)),
                Convert.ToInt32(dateString.Substring(3, 2)),
                Convert.ToInt32(dateString.Substring(0, 2)),
                23,
                59,
                59,
                999,
                DateTimeKind.Utc);
        }
    }
}
