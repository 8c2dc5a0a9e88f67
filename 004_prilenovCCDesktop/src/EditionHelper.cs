using System.Reflection;
using prileno.CommonLib.License;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCAPI.Modules;

namespace prileno.vCCDesktop
{
    public static class EditionHelper
    {
        /// <summary>
        /// Returns the language Information as a string, which can be forwarded as
        /// analytics data.
        /// </summary>
        /// <param name="currentLCID"></param>
        /// <returns>
        /// Language information in the following format: L=[Language Information]
        /// 'Language Information' is 1 if the language is German, otherwise 0
        /// </returns>
        public static string GetLanguageInfo(int currentLCID)
        {
            string sResult = "L=";
            // LCID 1031 is German (Germany); other German locales such as de-AT (3079) yield
            // "L=0".
            const int lcid_deDE = 1031;

            if (currentLCID == lcid_deDE)
            {
                sResult += "1";
            }
            else
            {
                sResult += "0";
            }

            return sResult;
        }

        /// <summary>
        /// Returns the edition text according to the current license.
        /// </summary>
        /// <returns></returns>
        public static string GetvRDEditionText()
        {
            // Evaluation is checked before the product type, so an evaluation license reports
            // "eval" even when its type is Free.
            if (ModuleAccessor.License.EvalLicense)
            {
                return "producttype=eval";
            }
            if (ModuleAccessor.License.ProdLicType == ProductType.Freeware)
            {
                return "producttype=free";
            }

            return "producttype=full";
        }

        /// <summary>
        /// Gets the string value according to the given <see cref="ProductType"/>.
        /// </summary>
        /// <param name="prodType"></param>
        /// <returns></returns>
        public static string GetEditionText(ProductType prodType)
        {
            if (prodType == ProductType.Enterprise)
            {
                return "ENT";
            }
            if (prodType == ProductType.Advanced)
            {
                return "ADV";
            }

            // Any product type other than Enterprise or Advanced, including Free, maps to "STD".
            return "STD";
        }

        /// <summary>
        /// Returns a string containing the editions of each module.
        /// </summary>
        /// <returns></returns>
        public static string GetLicenseInfo()
        {
            // With no matching modules the result is just the vSM part, for example "vSM=ENT".
            string sLicenseInfo = string.Empty;

            // Get the vSM license
            sLicenseInfo = "vSM=" + GetEditionText(ModuleAccessor.License.ProdLicType);

            // Only web frontend modules add an entry; if several are loaded, each appends its own
            // "&vWM=" part.
            var mods = ModuleAccessor.Modules;

            foreach (IModuleComplete mod in mods)
            {
                if (mod.ModuleData.ModuleEnum == ModuleTypes.WebFrontendModuleEnum)
                {
                    sLicenseInfo += "&vWM=" + GetEditionText(mod.ModuleData.LicenseModule.ProdType);
                }
            }

            return sLicenseInfo;
        }

        /// <summary>
        /// Create string with format 'module1=1.2.3.4&module2=4.3.2.1'
        /// containing the modules with their assembly versions.
        /// </summary>
        /// <returns></returns>
        public static string GetModuleInfo()
        {
            string sModuleInfo = string.Empty;

            var mods = ModuleAccessor.Modules;

            foreach (IModuleComplete mod in mods)
            {
                // LoadFrom loads each module DLL by path into the load-from context; a missing or
                // invalid file throws and ends the whole call.
                Assembly modAssembly = Assembly.LoadFrom(mod.ModuleData.LicenseModule.DllName);

                if (!string.IsNullOrEmpty(sModuleInfo))
                {
                    sModuleInfo += "&";
                }

                sModuleInfo += mod.ModuleData.ModuleEnum + "=" +
                    modAssembly.GetName().Version.ToString(4);
            }

            return sModuleInfo;
        }

    }
}
