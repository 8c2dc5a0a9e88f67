/*
 * Supplies fixed groups of license modules, one group per property. Each entry pairs a DLL file
 * name with a short code. Every read of a property builds and returns a new list, so a caller can
 * add or remove entries without changing what later reads return.
 */
using System.Collections.Generic;
using prileno.CommonLib.License;

namespace prileno.vCCCommonLib.ModuleAccess
{
    public static class ComponentStructure
    {

        public static List<LicenseModule> CloudConsole { 
            get { return new List<LicenseModule>() { new LicenseModule("vCCResources.dll", "vCC") }; } 
        }
        public static List<LicenseModule> CloudAdmin
        {
            get { return new List<LicenseModule>() { new LicenseModule("jalraLiaResources.dll", "jalraLia") }; }
        }
        public static List<LicenseModule> CloudMaster
        {
            // This group holds two entries, each with its own DLL.
            get { return new List<LicenseModule>()
            { 
                new LicenseModule("vWAResources.dll", "vSL"),
                new LicenseModule("vAPResources.dll", "vAC")
            };
            }
        }
        public static List<LicenseModule> CloudShaper
        {
            get
            {
                // One DLL can appear under more than one code: vICMResources.dll is listed for
                // both vICM and vIR. The code vAC is also used in CloudMaster, but there it is
                // paired with a different DLL.
                return new List<LicenseModule>() { 
                                new LicenseModule("vBMResources.dll", "vBM" ),
                                new LicenseModule("vCMResources.dll", "vCM"),
                                new LicenseModule("vICMResources.dll", "vICM"),
                                new LicenseModule("vICMResources.dll", "vIR"),
                                new LicenseModule("vMFResources.dll", "vMF"),
                                new LicenseModule("vIPResources.dll", "vIP"),
                                new LicenseModule("vINVResources.dll", "vINV"),
                                new LicenseModule("vSRVResources.dll", "vQM"),
                                new LicenseModule("vWDSModule.dll", "vWDS"),
                                new LicenseModule("vITILResources.dll", "vITIL"),
                                new LicenseModule("vCPSResources.dll", "vCPS"),
                                new LicenseModule("vOSDeployModule.dll", "vAC"),
                                new LicenseModule("vVECommonLib.dll", "vVE"),
                                new LicenseModule("vVEESXLogic.dll", "vVM"),
                                new LicenseModule("vCXSLogic.dll", "vCXS")
                       };
            }
        }
    }
}
