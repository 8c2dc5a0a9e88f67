/*
 * Declares two enums whose members carry fixed integer codes, 1801 to 1805 and 1700 to 1702, in
 * separate ranges.
 */
using System.Windows.Forms;

namespace prileno.vCCAPI.Common.Extensions
{
    public enum ExtensionsOSDSite
    {
        OSDDBDatasource = 1801,
        OSDDBName = 1802,
        OSDDBIntegrated = 1803,
        OSDDBUser = 1804,
        OSDDBPassword = 1805
    }
    
    public enum ExtensionsServerEnteo
    {
        OSDServerID = 1700,
        OSDSetupID = 1701,
        OSDSetupname = 1702
    }
}
