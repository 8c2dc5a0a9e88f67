/*
 * Declares two enums of fixed integer codes, 1820 to 1823 and 1830 to 1840, whose ranges do not
 * overlap.
 */
namespace prileno.vCCAPI.Common.Extensions
{
    public enum ExtensionsFRDSite
    {
        URL = 1820,
        Username = 1821,
        Password = 1822,
        Hostname = 1823
    }

    public enum ExtensionsServerFRD
    {
        /// <summary>
        /// Each value is set explicitly, so adding or reordering members keeps the existing codes.
        /// </summary>
        RDSiteID = 1830,
        ImageName = 1831,
        RDHostname = 1832,
        DomainName = 1833,
        DomainUser = 1834,
        DomainPassword = 1835,
        CustomScriptCmd = 1836,
        CustomScriptUser = 1837,
        CustomScriptPassword = 1838,
        LogicalDiskNo = 1839,
        JobID = 1840
    }
}
