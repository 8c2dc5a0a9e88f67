/*
 * Keeps two process-wide ResourceManager instances, one for general texts and one for error texts,
 * and looks strings up in them by key. LoadResourceManager must run before any lookup: until then
 * both fields are null and every Res and ResError method throws NullReferenceException.
 */
using System.Text;
using System.Globalization;
using System.Resources;

namespace prileno.vCCCommonLib.Configuration
{
    public class GetResources
    {
        private static ResourceManager m_rm;
        public static ResourceManager Resource
        {
            get { return m_rm; }
        }

        private static ResourceManager m_rmError;
        public static ResourceManager ResourceError
        {
            get { return m_rmError; }
        }

        public static string Res(string resource)
        {
            return m_rm.GetString(resource);
        }

        public static string ResX(string resource)
        {
            // The X variants look the key up in the culture the operating system was installed
            // with, not in the calling thread's current UI culture.
            return m_rm.GetString(resource, CultureInfo.InstalledUICulture);
        }

        public static string ResError(string resource)
        {
            return m_rmError.GetString(resource);
        }

        public static string ResErrorX(string resource)
        {
            return m_rmError.GetString(resource, CultureInfo.InstalledUICulture);
        }

        public static CultureInfo[] GetAllInstalledLanguages()
        {
            // This is a fixed list, not one read from the system: en-US is always at index 0 and
            // de-DE at index 1.
            CultureInfo[] ret = new CultureInfo[2];

            CultureInfo ci = new CultureInfo("en-US");
            ret[0] = ci;
            CultureInfo ci2 = new CultureInfo("de-DE");
            ret[1] = ci2;

            return ret;
        }

        public static void LoadResourceManager(ResourceManager rm, ResourceManager rmError)
        {
            m_rm = rm;
            m_rmError = rmError;
        }

    }
}
