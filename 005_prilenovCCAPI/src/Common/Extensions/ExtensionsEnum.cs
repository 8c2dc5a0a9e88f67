namespace prileno.vCCAPI.Common.Extensions
{
    /// <summary>
    /// The dataitem extension ids for servers
    /// </summary>
    /// <remarks>Please attend: Extension keys are depended from the product. 
    /// The ranges are clearly assigned in XXAPI_Setup. 
    /// Important naming convention: Extensionkeys should start with the object type, followed by an underscore and the extension name! </remarks>
    public enum ExtensionsServerBM
    {
        //Base management extension keys area from 1000-1999
        IPAddress = 1001,
        /// <summary>
        /// Server base management keys take 1001–1026 in steps of one. Append new keys after the
        /// last one used.
        /// </summary>
        FQDN = 1002,
        MACAddress = 1003,
        /// <summary>
        /// Kept so the number 1004 stays taken and cannot be reused for a different meaning.
        /// </summary>
        CPUCount = 1004, //(Obsolete ItemExtensionValues Table is now used for that)
        NetworkStatus = 1005,
        InstallationStatus = 1006,
        RSBTelnetIPAdress = 1007,
        RSBTelnetPort = 1008,
        RSBHttpUrl = 1009,
        /// <summary>
        /// Kept only to reserve 1010. Do not assign the number to a new key.
        /// </summary>
        RemoteApplication = 1010, //(obsolete not used, not removed for compatibility)
        FarmParameterTypes = 1011,
        WinStationsDisabled = 1012,
        LastNetworkStatusRefresh = 1013,
        RDPPortNumber = 1014,
        CPUBusWidth = 1015, //(Obsolete ItemExtensionValues Table is now used for that)
        InstallationStatusInPercent = 1016,
        FarmParameterTemplates = 1017,
        SubnetMask = 1018,
        InstallationPackage = 1019,
        InstallationDateTime = 1020,
        ListenerServiceAvailable = 1021,
        Cmd = 1022,
        CmdParams = 1023,
        ITILStage = 1024,
        Gateway = 1025,
        WOLPortNumber = 1026
    }
    /// <summary>
    /// The dataitem extension ids for farms
    /// </summary>
    public enum ExtensionsFarm
    {
        /// <summary>
        /// Extension ids reach IDataItemExtensions as plain ints, so the enum type is not part of
        /// the key. The value alone has to be unique among the extensions stored on one dataitem.
        /// </summary>
        XmlPort = 1401,
        ReleaseManufacturerName = 1402,
        FarmAccount = 1403,
        FarmDomain = 1404,
        FarmRouterService = 1405,
        vIPWTSVersion = 1406,
        FarmWorkflow = 1407,
        FarmCitrixVersion = 1408
    }
    /// <summary>
    /// The dataitem extension ids for servers
    /// </summary>
    public enum ExtensionsServerCTX
    {
        /// <summary>
        /// Sits in 1450–1451, just after the farm keys in 1401–1408.
        /// </summary>
        CitrixVersion = 1450,
        XmlPort = 1451
    }
    /// <summary>
    /// The dataitem extension ids for sites
    /// </summary>
    public enum ExtensionsSiteCPS
    {
        //ProvisioningService management extension keys are from 1850-1879
        DeploymentServer = 1850,
        MAPIPort = 1851,
        MAPIUsername = 1852,
        MAPIPassword = 1853,
        PVSSite = 1854,
        DeviceAdmin = 1855,
        DeviceAdminPassword = 1856
    }
    /// <summary>
    /// The dataitem extension ids for servers
    /// </summary>
    public enum ExtensionsServerCPS
    {
        //ProvisioningService management extension keys are from 1880-1909
        SiteID = 1880,
        SysprepSetID = 1881,
        BootFrom = 1882,
        ADDomain = 1883,
        ADOU = 1884,
        //ImageWizard
        ImgWizImageName = 1885,
        ImgWizStatus = 1886,
        ImgWizVolumes = 1887,
        ImgWizVolumeCapacities = 1888,
        ImgWizUseFarmAccount = 1889,
        ImgWizSpecialAccount = 1890,
        ImgWizSpecialPassword = 1891,
        ImgWizVDiskType = 1892
    }
    /// <summary>
    /// The dataitem extension ids for images
    /// </summary>
    public enum ExtensionsImageCPS
    {
        //ProvisioningService management extension keys area from 1860-1879
        DiskLocatorName = 1860,
        DiskLocatorID = 1861,
        StoreName = 1862,
        OSVersion = 1863,
        CacheType = 1864
    }
    /// <summary>
    /// The dataitem extension ids for servers
    /// </summary>
    public enum ExtensionsServerICM
    {
        //ImageCenter-Manager management extension keys area from 1600-1699
        SiteID = 1600,
        ScriptSetID = 1601,
        SiteName = 1602,
        ScriptSetName = 1603,
        LocationID = 1604,
        LocationName = 1605,
        ReleaseMode = 1606
    }
    /// <summary>
    /// The dataitem extension ids for servers
    /// </summary>
    public enum ExtensionsServerSMS
    {
        //SiteManager management extension keys area from 2000-2099
        SiteID = 2000,
        ScriptSetID = 2001,
        SiteName = 2002,
        ScriptSetName = 2003,
        LocationID = 2004,
        LocationName = 2005,
    }
    /// <summary>
    /// The dataitem extension ids for servers
    /// </summary>
    public enum ExtensionsServerADS
    {
        //Application Deployment Services extension keys area from 1201-1299
        SiteID = 1201,
        SysprepSetId = 1202,
        PartitionMode = 1203,
        InstallMode = 1204,
        SetName = 1205,
        SysprepSetName = 1206,
        SiteName = 1207,
        ExtXMLDOS = 1208,
        ExtXMLDA = 1209,
        ExtXMLSysprep = 1210,
        ExtXMLAA = 1211
    }
    /// <summary>
    /// The dataitem extension ids for servers
    /// </summary>
    public enum ExtensionsServerWDS
    {
        //UniPXE extension keys area from 1730-1739
        SiteID = 1730,
        SysprepSetID = 1731,
        PartitionMode = 1203,
        InstallMode = 1733,
        Script = 1734,
        Image = 1735,
        TargetProfile = 1736,
        Template = 1737,
        /// <summary>
        /// The key is named UIFile, but it is used for RemoteAgentAdresses, as the trailing comment
        /// says.
        /// </summary>
        UIFile = 1738, // Used for RemoteAgentAdresses
        Target = 1739
    }
    /// <summary>
    /// The dataitem extension ids for servers
    /// </summary>
    public enum ExtensionsServerIR
    {
        /// <summary>
        /// Uses 1101–1102, which is below the 1201 start of the ADS keys.
        /// </summary>
        HistoryValue = 1101,
        LogMode = 1102
    }
    /// <summary>
    /// The dataitem extension ids for servers
    /// </summary>
    public enum ExtensionsServerOS
    {
        InstallationStatus = 2100
    }
    /// <summary>
    /// The dataitem extension ids for servers
    /// </summary>
    public enum ExtensionsServerVAP
    {
        /// <summary>
        /// Uses 1301–1304, and the farm VAP keys continue at 1501.
        /// </summary>
        vAPServerId = 1301,
        Master = 1302,
        RealServerId = 1303,
        AdminServiceUrl = 1304
    }
    /// <summary>
    /// The dataitem extension ids for farms
    /// </summary>
    public enum ExtensionsFarmVAP
    {
        /// <summary>
        /// 1504 and 1505 are not assigned, and vPMSSupport takes 1506.
        /// </summary>
        RealFarmId = 1501,
        vAPFarmId = 1502,
        licenseChanged = 1503,
        vPMSSupport = 1506
    }
    /// <summary>
    /// The dataitem extension ids for sites
    /// </summary>
    public enum ExtensionsSiteVAP
    {
        vAPRealFarmId = 2200
    }
    /// <summary>
    /// The dataitem extension ids for farms
    /// </summary>
    public enum ExtensionsFarmBM
    {
        /// <summary>
        /// Value 1950.
        /// </summary>
        TemplateVersionInfo = 1950
    }
}
