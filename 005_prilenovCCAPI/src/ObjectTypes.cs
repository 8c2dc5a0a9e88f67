/*
 * Gives every object type an explicit integer, grouped by name prefix into numeric blocks, and
 * then defines TopicTypes with implicit values. Examples of the blocks are vICM 1101-1180, vADS
 * 1201-1209, vBM 2101-2201, vAP 3101-3149, templates from 4100, roles 4301-4319 and other types
 * 9001-9014. Because each ObjectTypes member states its number, moving a line changes nothing, but
 * editing a number changes which type that integer denotes. Apart from All and None, which share
 * 0, no two members share a value, so a new member needs an unused number inside its block.
 */
namespace prileno.vCCAPI
{
    /// <summary>
    /// Defines the type of an internal root category item
    /// </summary>
    public enum ObjectTypes
    {
        /// <summary>
        /// The only negative member, below the zero shared by All and None.
        /// </summary>
        VirtualRootItem = -1,
        //Standard items
        All = 0,
        /// <summary>
        /// No object type: the value of a type field that is not set (0, like All).
        /// </summary>
        None = 0,
        //vCC
        vCC_TimeFrame = 1040,
        //vDeploy
        vDeploy_OSDeployment = 1050,
        /// <summary>
        /// Together with vCC_TimeFrame (1040), these sit below the vICM block that starts at 1101.
        /// </summary>
        vDeploy_SoftwareDeployment = 1051,
        //vICM
        vICM_Root = 1101,
        /// <summary>
        /// Declaration order here is not numeric: vICM_Category_Packages (1103) follows vICM_Site
        /// (1104), and vICM_InstallationScripts (1108) comes before its folder (1107). The explicit
        /// values make this harmless.
        /// </summary>
        vICM_Category_ICM = 1102,
        vICM_Site = 1104,
        vICM_Category_InstallationScripts = 1106,
        vICM_Category_InstallationScriptSets = 1109,
        vICM_Category_Packages = 1103,
        vICM_PackagesFolder = 1105,
        vICM_Packages = 1112,
        vICM_InstallationScripts = 1108,
        vICM_InstallationScriptsFolder = 1107,
        vICM_InstallationScriptSets = 1111,
        vICM_InstallationScriptSetsFolder = 1110,
        vICM_Category_Location = 1115,
        vICM_Location = 1116,
        vICM_PackagesImport = 1117,
        vICM_Category_Replication = 1120,
        vICM_Category_ReplicationService = 1179,
        vICM_ReplicationService = 1180,
        //vCPS
        vCPS_Category = 1452,
        /// <summary>
        /// The vCPS block runs from 1452 to 1473 with gaps, for example nothing between 1454 and
        /// 1462.
        /// </summary>
        vCPS_SiteFolder = 1453,
        vCPS_Site = 1454,
        vCPS_Category_Images = 1462,
        vCPS_ImagesFolder = 1463,
        vCPS_Images = 1464,
        vCPS_Category_ImageSysPrepSet = 1467,
        vCPS_ImageSysPrepSetFolder = 1468,
        vCPS_ImageSysPrepSet = 1469,
        vCPS_Category_PersonalSettings = 1470,
        vCPS_PersonalSettingsFolder = 1471,
        vCPS_PersonalSettings = 1472,
        vCPS_ITILStage = 1473,
        //vADS
        vADS_Category_ADS = 1201,
        vADS_Category_Images = 1202,
        vADS_ImagesFolder = 1203,
        vADS_Images = 1204,
        vADS_ImagesCapture = 1205,
        vADS_ADSServer = 1206,
        vADS_Category_ImageSysPrepSet = 1207,
        vADS_ImageSysPrepSetFolder = 1208,
        vADS_ImageSysPrepSet = 1209,
        //vOSDeploy
        vOSDeploy_Category_SysPrepStore = 1250,
        vOSDeploy_SysPrepStoreFolder = 1251,
        vOSDeploy_SysPrepConfiguration = 1252,
        vOSDeploy_PEAScriptStore = 1253,
        vOSDeploy_PEAScriptStoreFolder = 1254,
        vOSDeploy_PEAScript = 1255,
        vOSDeploy_Categorie_Templates = 1256,
        vOSDeploy_Templates_Folder = 1257,
        vOSDeploy_Template = 1258,
        //vVE
        vVE_RootCategorie = 1300,
        /// <summary>
        /// The ESX, CXS and MSH groups repeat one pattern of offsets from their Categorie member.
        /// For example, Host is Categorie + 5, giving 1306, 1316 and 1326, and GroupFolder is
        /// Categorie + 6.
        /// </summary>
        vVE_ESXCategorie = 1301,
        vVE_ESXEnvironment = 1302,
        vVE_ESXDatacenter = 1303,
        vVE_ESXFolder = 1304,
        vVE_ESXCluster = 1305,
        vVE_ESXHost = 1306,
        vVE_ESXGroupFolder = 1307,
        vVE_CXSCategorie = 1311,
        vVE_CXSEnvironment = 1312,
        vVE_CXSDatacenter = 1313,
        vVE_CXSFolder = 1314,
        vVE_CXSCluster = 1315,
        vVE_CXSHost = 1316,
        vVE_CXSGroupFolder = 1317,
        vVE_MSHCategorie = 1321,
        vVE_MSHEnvironment = 1322,
        vVE_MSHDatacenter = 1323,
        vVE_MSHFolder = 1324,
        vVE_MSHCluster = 1325,
        vVE_MSHHost = 1326,
        vVE_MSHGroupFolder = 1327,
        vVE_TemplateCategorie = 1399,
        //vBM
        vBM_Root = 2101,
        vBM_Folder = 2102,
        vBM_DataItemsFarm = 2103,
        vBM_DataItemsServer = 2104,
        /// <summary>
        /// Despite its vCM prefix, this value lies inside the vBM range between vBM_DataItemsServer
        /// (2104) and vBM_ServerFolder (2201).
        /// </summary>
        vCM_DataItemsClient = 2110,
        vBM_ServerFolder = 2201,
        //vAP
        vAP_Root = 3101,
        vAP_Category_Infrastructure = 3102,
        vAP_Category_UserInterfaceComponents = 3103,
        vAP_Category_Applications = 3104,
        vAP_Category_Operating = 3105,
        vAP_Category_Sites = 3106,
        vAP_Category_PortalOptions = 3107,
        vAP_Category_Page = 3108,
        vAP_Category_Design = 3109,
        vAP_Category_Webparts = 3110,
        vAP_Category_Resourcen = 3111,
        vAP_Category_Languages = 3112,
        vAP_Category_Categories = 3113,
        vAP_Category_IcaTemplates = 3114,
        vAP_Category_WebApplications = 3115,
        vAP_Category_WTSFarms = 3116,
        vAP_Farms = 3117,
        vAP_Category_News = 3118,
        vAP_Category_User = 3119,
        vAP_Category_Logs = 3120,
        vAP_Sites = 3121,
        vAP_Category_WebServerProperties = 3122,
        vAP_WebInterface = 3125,
        vAP_Virtual = 3127,
        vAP_SubFarm = 3128,
        vAP_Category_SecuritySettings = 3129,
        vAP_SecuritySetting = 3130,
        vAP_SiteFolder = 3131,
        vAP_FarmFolder = 3132,
        vAP_Environment = 3133,
        vAP_Category_Monitor = 3134,
        /// <summary>
        /// Citrix, WTS and External farms are 3135-3137 and their sub-farm counterparts are each
        /// three higher (3138-3140). The XenDesktop pair below is 3148 and 3149.
        /// </summary>
        vAP_Farm_Citrix = 3135,
        vAP_Farm_WTS = 3136,
        vAP_Farm_External = 3137,
        vAP_SubFarm_Citrix = 3138,
        vAP_SubFarm_WTS = 3139,
        vAP_SubFarm_External = 3140,
        vAP_Category_Gateway = 3141,
        vAP_Gateway_Citrix = 3142,
        vAP_Gateway_Microsoft = 3143,
        vAP_SecuritySettingGroup = 3144,
        vAP_Category_AppProvider = 3145,
        vAP_AppProvider = 3146,
        vAP_Category_Webtops = 3147,
        vAP_Farm_XenDesktop = 3148,
        vAP_SubFarm_XenDesktop = 3149,
        //vSRV
        vSRV_ServiceCategorie = 3501,
        vSRV_ServicesItem = 3505,
        vSRV_ServiceServer = 3510,
        //vMF
        vMFLoadEvaluators_Categorie = 3600,
        vMFLoadEvaluators_Folder = 3601,
        vMFLoadEvaluators_Item = 3611,
        vMFPoliciesProperties_Categorie = 3620,
        vMFComputerPoliciesProperties_Folder = 3621,
        vMFUserPoliciesProperties_Folder = 3622,
        vMFPoliciesComputerProperties_GroupFolder = 3627,
        vMFPoliciesUserProperties_GroupFolder = 3628,
        vMFComputerPolicyProperties_Item = 3631,
        vMFUserPolicyProperties_Item = 3632,
        //vBM TemplateManager
        vBM_Template_Root = 4100,
        vBM_Template_ParameterFolder = 4101,
        vBM_Template_ServerFolder = 4102,
        vBM_Template_DataItemsFarm = 4103,
        vBM_Template_DataItemsServer = 4104,
        vBM_Template_CustomRolesFolder = 4105,
        vCM_Template_DataItemsClient = 4110,
        vCM_Template_DataItemsClientFolder = 4120,
        vBM_Template_CustomRole = 4150,
        vBM_Template_Default = 4151,
        vBM_Template_WTS = 4152,
        vBM_Template_CustomSettings = 4153,
        vBM_Template_Webserver = 4154,
        vBM_Template_Database = 4155,
        vBM_Template_SoftGrid = 4156,
        vBM_Template_WebInterface = 4157,
        vBM_Template_vAP = 4158,
        vCM_Template_DefaultClient = 4159,
        vBM_Template_WebAccess = 4160,
        vBM_Template_CPSServer = 4161,
        vBM_Template_ManagementServer = 4170,
        vBM_Template_PowerSavingFarm = 4171,
        vBM_Template_QLSServer = 4172,
        vBM_Template_CategoryFarm = 4191,
        vBM_Template_CategoryServer = 4192,
        vCM_Template_CategoryClients = 4199,
        vBM_Template_MetaFrame = 4251,
        vBM_Template_Citrix_XenDesktopController = 4252,
        vBM_Template_Citrix_XenDesktopAgent = 4253,
        /// <summary>
        /// Each virtualization server template has its folder one higher: 4281/4282, 4286/4287 and
        /// 4291/4292.
        /// </summary>
        vVE_ESXServerTemplate = 4281,
        vVE_ESXTemplateFolder = 4282,
        vVE_CXSServerTemplate = 4286,
        vVE_CXSTemplateFolder = 4287,
        vVE_MSHServerTemplate = 4291,
        vVE_MSHTemplateFolder = 4292,
        //Role Manager
        vBM_Role_StandardServer = 4301,
        vBM_Role_StandardClient = 4302,
        vBM_Role_SQLServer = 4303,
        vBM_Role_WTS = 4304,
        vBM_Role_IIS = 4305,
        vBM_Role_vAC = 4306,
        vBM_Role_vQDS = 4307,
        vBM_Role_WebAccess = 4308,
        vBM_Role_Citrix_WebInterface = 4309,
        vBM_Role_Citrix = 4310,
        vBM_Role_vQLS = 4311,
        vBM_Role_PowerSaving = 4312,
        vBM_Role_Softgrid = 4313,
        vVE_Role_VM = 4314,
        vVE_Role_CXS = 4315,
        vVE_Role_MSH = 4316,
        vVE_Role_CitrixXenDesktopController = 4317,
        vVE_Role_CitrixProvisioningServices = 4318,
        vVE_Role_CitrixXenDesktopAgent = 4319,
        //vWDS
        vWDS_Category_WDS = 1501,
        vWDS_WDSServer = 1502,
        vWDS_Category_Images = 1503,
        vWDS_ImagesFolder = 1504,
        vWDS_Images = 1505,
        vWDS_ImagesCapture = 1506,
        vWDS_Category_ImageSysPrepSet = 1507,
        vWDS_ImageSysPrepScriptSet = 1509,
        //vSAL
        vSAL_Root = 7000,
        vSAL_Environment = 7100,
        vSAL_Options = 7110,
        vSAL_Resources = 7120,
        //Package Designer
        vPD_Root = 8001,
        vPD_Library = 8101,
        vPD_LibraryFolder = 8102,
        vPD_Project = 8103,
        //ConsoleOne
        jalraLia_Connections_Root = 8501,
        jalraLia_Credentials_Root = 8502,
        jalraLia_CredentialsPrivate = 8601,
        jalraLia_Connection = 8602,
        jalraLia_Folder = 8603,
        jalraLia_Session = 8604,
        jalraLia_CredentialsPublic = 8605,
        jalraLia_CredentialsFolder = 8606,
        jalraLia_ExternalApplications_Root = 8503,
        jalraLia_ExternalApplicationsFolder = 8621,
        jalraLia_ExternalApplications = 8622,
        /// <summary>
        /// Declared among the jalraLia members, ConfigurationRoot (8500) is one below the first
        /// connections root (8501).
        /// </summary>
        ConfigurationRoot = 8500,
        jalraLiaConnectionStatic = 8623,
        ModuleFolder = 8624,
        vRemoteDeskKey = 8625,
        LIST_ITEM = 8626,
        //Other object types
        BspFarm = 9001,
        Vcd = 9002,
        ClientApplication = 9003,
        ClientWorkstation = 9004,
        ServerApplication = 9005,
        Diagram = 9006,
        WebDiagram = 9007,
        WebPart = 9008,
        WebPartProperty = 9009,
        WebPartPagination = 9010,
        MasterItem = 9011,
        ObjectTypeMaster = 9012,
        vCCModuleExampleCategory = 9013,
        vCCModuleExample = 9014,
    }
    /// <summary>
    /// The topic type constants
    /// </summary>
    public enum TopicTypes { None = -1, SoftwareLibrary, Infrastructure, Workspace, Templates, PackageDesigner, RemoteDesktop,
        /// <summary>
        /// TopicTypes continues the implicit count from None = -1: SoftwareLibrary is 0,
        /// AdministrationTopic 6 and FarmDesign 17. A default(TopicTypes) therefore equals
        /// SoftwareLibrary, not None.
        /// </summary>
        AdministrationTopic, Common, Security, SecurityLog, Services, Items, InventLog, RentalItems, Incidents, Dossier, DynTimeEnergyConst, FarmDesign };
}
