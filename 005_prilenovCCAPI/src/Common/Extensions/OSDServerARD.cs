/*
 * Declares two enums of fixed integer codes: 1930 to 1931 for the server enum and 1900 to 1908 for
 * the site enum.
 */
namespace prileno.vCCAPI.Common.Extensions
{
    public enum ExtensionsServerARD
    {
        SiteID = 1930,
        SysprepSetID = 1931
    }

    public enum ExtensionsSiteARD
    {
        DeploymentServer = 1900,
        DBDatasource = 1901,
        DBName = 1902,
        DBIntegrated = 1903,
        DBUsername = 1904,
        DBPassword = 1905,
        Share = 1906,
        ShareUsername = 1907,
        SharePassword = 1908
    }
}
