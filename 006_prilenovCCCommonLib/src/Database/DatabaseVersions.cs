using System;

namespace prileno.vCCCommonLib.Database
{
    /// <summary>
    /// Collection of all jalraLia and Core database versions for installation.
    /// </summary>
    public static class DatabaseVersions
    {
        /// <summary>
        /// when no previous version exists
        /// </summary>
        public static string None = "";
        /// <summary>
        /// Version 6.1 2008
        /// </summary>
        public static string jalraLia_Version_2008 = "6.1.2299.1";
        /// <summary>
        /// Version 6.1 2008 SP1
        /// </summary>
        public static string jalraLia_Version_2008_SP1 = "6.1.2351.2";
        /// <summary>
        /// Version 6.2 2009
        /// </summary>
        public static string jalraLia_Version_2009 = "6.2.2576.1";
        /// <summary>
        /// Version 2010 R1 Beta
        /// </summary>
        public static string jalraLia_Version_2010_Pre = "6.5.2800.0";
        /// <summary>
        /// Version 2010 R1
        /// </summary>
        public static string jalraLia_Version_2010 = "6.5.2806.0";
        /// <summary>
        /// Version 2010 R2
        /// </summary>
        public static string jalraLia_Version_2010_R2 = "7.0.3020.0";
        /// <summary>
        /// Version 2010 R2 Patch 1
        /// </summary>
        public static string jalraLia_Version_2010_R2_Patch1 = "7.0.3033.0";
        /// <summary>
        /// Version 2010 R2 Patch 2
        /// </summary>
        public static string jalraLia_Version_2010_R2_Patch2 = "7.0.3067.0";
        /// <summary>
        /// Version 2010 R2 Patch 3
        /// </summary>
        public static string jalraLia_Version_2010_R2_Patch3 = "7.0.3088.0";
        /// <summary>
        /// Version 2011
        /// </summary>
        public static string jalraLia_Version_2011 = "7.0.3215.1";
        /// <summary>
        /// Version 2011 Patch 1
        /// </summary>
        public static string jalraLia_Version_2011_Patch1 = "7.0.3247.0";
        /// <summary>
        /// Version 2011 Patch 2
        /// </summary>
        public static string jalraLia_Version_2011_Patch2 = "7.0.3265.0";

        /// <summary>
        /// Version 2006
        /// </summary>
        public static string Version_2006 = "5.0.00.14";
        /// <summary>
        /// Version 2006 SP1
        /// </summary>
        public static string Version_2006_SP1 = "5.1.00.13";
        /// <summary>
        /// Version 2006 R2
        /// </summary>
        public static string Version_2006_R2 = "5.2.00.16";
        /// <summary>
        /// Version 2008
        /// </summary>
        public static string Version_2008 = "6.0.2180.1";
        /// <summary>
        /// Version 2008 SP1
        /// </summary>
        public static string Version_2008_SP1 = "6.0.2277.1";
        /// <summary>
        /// Version 2008 R2
        /// </summary>
        public static string Version_2008_R2 = "6.1.2502.1";
        /// <summary>
        /// Version 2008 R2 SP1
        /// </summary>
        public static string Version_2008_R2_SP1 = "6.2.2711.1";
    }
}
