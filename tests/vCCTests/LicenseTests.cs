using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using prileno.CommonLib.License;
using Xunit;

namespace vCCTests
{
    /// <summary>
    /// Part 001 (CommonLib): the licence document, as LicenseHandler verifies and reads it.
    /// </summary>
    public class LicenseTests
    {
        private const string LICENSE_INFO =
            "<LicenseInfo>" +
            "<Company>Miller &amp; Sons</Company>" +
            "<Version>7.0</Version>" +
            "<CreateDate>15.03.2024</CreateDate>" +
            "<CreatedBy>sales</CreatedBy>" +
            "<ProductType>Enterprise</ProductType>" +
            "<ExpireDays>30</ExpireDays>" +
            "<EvalLicense>true</EvalLicense>" +
            "<MaxClients>25</MaxClients>" +
            "<CloudShaperUsers>2</CloudShaperUsers>" +
            "<vMaintenanceEnd>31.12.2025</vMaintenanceEnd>" +
            "</LicenseInfo>";

        /// <summary>
        /// A licence document signed the way LicenseHandler checks it (RSA/SHA1 over the inner XML of
        /// LicenseInfo), but with a key that is not the product's.
        /// </summary>
        private static string SignedWithForeignKey(string licenseInfo)
        {
            string innerXml = licenseInfo.Substring("<LicenseInfo>".Length, licenseInfo.Length - "<LicenseInfo></LicenseInfo>".Length);
            using (RSACryptoServiceProvider foreignKey = new RSACryptoServiceProvider(2048))
            {
                byte[] signature = foreignKey.SignData(Encoding.Default.GetBytes(innerXml), new SHA1CryptoServiceProvider());
                return "<License>" + licenseInfo + "<LicenseHash>" + Convert.ToBase64String(signature) + "</LicenseHash></License>";
            }
        }

        [Fact]
        public void VerifyLicense_RefusesALicenceNotSignedWithTheProductKey()
        {
            string license = SignedWithForeignKey(LICENSE_INFO);

            // The product key's modulus is all zeros, so the check either answers false or throws
            // (Mono: division by zero); the program takes both as a refused licence
            // (ModuleAccessor.LoadModules).
            bool accepted = false;
            Exception error = Record.Exception(() => accepted = LicenseHandler.verifyLicense(license));

            Assert.True(error != null || !accepted);
        }

        [Fact]
        public void ReadLicense_ReadsTheFieldsOfTheLicenceDocument()
        {
            LicenseClass license = LicenseHandler.readLicense(SignedWithForeignKey(LICENSE_INFO));

            Assert.Equal("Miller & Sons", license.Company);
            Assert.Equal(String.Empty, license.Comment);
            Assert.Equal("7.0", license.Version);
            Assert.Equal(new DateTime(2024, 3, 15), license.Created.Date);
            Assert.Equal("sales", license.CreatedBy);
            Assert.Equal(ProductType.Enterprise, license.ProdLicType);
            Assert.Equal(30, license.ExpireDays);
            Assert.Equal(DateTime.MaxValue, license.ExpireDate);
            Assert.True(license.EvalLicense);
            Assert.True(license.IsTimeBombed);
            Assert.Equal(25, license.MaxClients);
            Assert.Equal(int.MaxValue, license.MaxServers);
            Assert.Equal(2, license.CloudShaperUsers);
            Assert.Equal(DateTime.MaxValue, license.MaintenanceStart);
            Assert.Equal(new DateTime(2025, 12, 31), license.MaintenanceEnd.Date);
            // Console and admin modules always; the CloudShaper modules because the licence has CloudShaper users.
            string[] modules = license.Modules.Select(m => m.UniqueName).ToArray();
            Assert.Contains("vCC", modules);
            Assert.Contains("jalraLia", modules);
            Assert.Contains("vBM", modules);
            Assert.DoesNotContain("vSL", modules);
        }
    }
}
