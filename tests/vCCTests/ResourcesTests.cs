using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Xml;
using prileno.CommonLib.License;
using prileno.vCCAPI.Helper;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCCommonLib.Factory.Security;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using Xunit;

namespace vCCTests
{
    /// <summary>
    /// Part 008 (vCCResources): the host's string tables and the core module's structure document,
    /// read the way Desktop.Main and ModuleAccessor read them.
    /// </summary>
    public class ResourcesTests
    {
        /// <summary>
        /// The resource set-up of Desktop.Main (004 Desktop.Startup.cs), in its order.
        /// </summary>
        private static void SetUpResourcesLikeMain()
        {
            TraceLogAccessor.TraceLog = new TraceLogHelper(null);
            ResourcesAccessor.StandardStrings = new StandardResources();
            GetResources.LoadResourceManager(new System.Resources.ResourceManager("prileno.vCCResources.vCCStrings", Assembly.Load("vCCResources")),
              new System.Resources.ResourceManager("prileno.vCCResources.vCCErrors", Assembly.Load("vCCResources")));
        }

        /// <summary>
        /// Loads the licence modules through ModuleAccessor's own loader (LoadModulesByList), the step
        /// LoadModules takes once the licence is verified, into the module lists the readers use.
        /// </summary>
        private static List<IModuleComplete> LoadThroughModuleAccessor(LicenseModule licenseModule)
        {
            // The schema the loader reads each structure document into (embedded by 006). Without it the
            // loader only logs, and logging without a loaded configuration does not return.
            Assert.NotNull(typeof(ModuleAccessor).Assembly.GetManifestResourceStream("prileno.vCCCommonLib.ModuleAccess.ModuleStructure.xsd"));
            List<IModuleComplete> modules = new List<IModuleComplete>();
            List<IModuleComplete> allModules = new List<IModuleComplete>();
            Type accessor = typeof(ModuleAccessor);
            accessor.GetField("m_Modules", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, modules);
            accessor.GetField("m_AllModules", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, allModules);
            ModuleAccessor.ClearCache();

            // true: no list of deactivated modules is read from the database.
            bool loaded = (bool)accessor.GetMethod("LoadModulesByList", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new ArrayList { licenseModule }, true, modules, allModules });
            Assert.True(loaded);
            return allModules;
        }

        private static string ResourceAssemblyPath
        {
            get { return typeof(prileno.vCCResources.ModuleStructure).Assembly.Location; }
        }

        [Fact]
        public void GetResources_ReturnsStringAndErrorTextsAfterMainLoadsTheResourceManagers()
        {
            SetUpResourcesLikeMain();

            Assert.Equal("This user has already been logged on since {0} {1} on {2}. Do you want to continue?",
                GetResources.Res("UserLogOn.AlreadyLoggedOn.Text"));
            Assert.Equal("An error occurred while validating the license.",
                GetResources.ResError("Desktop.ErrorValidatingLicense.Text"));
        }

        [Fact]
        public void StandardStrings_ReadMappedKeysAndKeysNamedAfterTheType()
        {
            SetUpResourcesLikeMain();

            // Mapped to "General.MessageBox.DataChanged.Text"; the callers put the item's name in {0}.
            Assert.Equal("The data of 'Roles' has been changed. Do you want to save the changes?",
                string.Format(ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxDataChangedText), "Roles"));
            // No case in StandardResources: read under the type's own name.
            Assert.Equal("&OK", ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.OK_AsterixOnNextKey));
        }

        [Fact]
        public void ModuleAccessor_ValidatesAndReadsTheCoreModuleStructure()
        {
            SetUpResourcesLikeMain();

            List<IModuleComplete> allModules = LoadThroughModuleAccessor(new LicenseModule(ResourceAssemblyPath, "vCC", "7.0"));

            Assert.True(ModuleAccessor.IsModuleLoaded(ModuleTypes.vCC));
            IModuleComplete core = ModuleAccessor.GetModule(ModuleTypes.vCC);
            Assert.Equal("Core", core.ModuleName);
            Assert.Equal("7.0", core.ModuleData.ModuleVersion);
            Assert.True(core.ModuleData.IsAlwaysActive);
            Assert.Equal("prileno.vCCResources.Icons.earth.ico", core.ModuleData.ImagePath);

            // The document was read into the DataSet of ModuleStructure.xsd: its elements became rows.
            XmlDataDocument structure = Assert.Single(core.ModuleData.ModuleStructData);
            Assert.Equal(structure.SelectNodes("//SecurityFunction").Count, structure.DataSet.Tables["SecurityFunction"].Rows.Count);

            SecurityFunction securityAdmin = ModuleAccessor.GetSecurityFunction(SecurityFunctionTypes.SecurityAdmin.ToString());
            Assert.Equal("Manage permissions", securityAdmin.DisplayText);
            Assert.Equal("Administration", securityAdmin.CategoryName);

            SecurityRolePredefined superUser = ModuleAccessor.GetRole(PredefinedRoles.SuperUser);
            Assert.Equal("Super user", superUser.RoleName);
            // IsSecurityAdmin and IsLogAdmin of the role grant these two functions.
            Assert.Equal(new[] { "SecurityAdmin", "LogAdmin" }, superUser.SecurityForFunctions.Cast<SecurityFunction>().Select(f => f.SecFunctionUniqueId).ToArray());

            string[] preferencePages = ModuleAccessor.GetPreferencesTabPages().Cast<PreferencesTabPage>().Select(p => p.ControlFullName).ToArray();
            Assert.Equal(new[] { "prileno.vCCDesktopFrontend.Controls.CommonPreferences", "prileno.vCCDesktopFrontend.Controls.CommonUserPreferences" }, preferencePages);
        }

        [Fact]
        public void ChangeLogItem_ReadsItsTextFromTheCoreModuleChangeLogs()
        {
            SetUpResourcesLikeMain();
            LoadThroughModuleAccessor(new LicenseModule(ResourceAssemblyPath, "vCC", "7.0"));

            // As DialogSecurity logs a changed role: name|new|old.
            ChangeLogItem item = new ChangeLogItem();
            item.ModuleType = (int)ModuleTypes.vCC;
            item.ResourceId = "ChangeLogActions.DialogSecurity.UpdateRole";
            item.Parameter = "Admins|Administrators|Admins";

            Assert.Equal("The role 'Admins' was changed from 'Admins' to 'Administrators'.", item.ResourceText);
            Assert.False(item.ResourceTextError);
        }

        [Fact]
        public void ModuleAccessor_DoesNotRegisterTheCoreModuleForALicenceOfAnotherVersion()
        {
            SetUpResourcesLikeMain();

            List<IModuleComplete> allModules = LoadThroughModuleAccessor(new LicenseModule(ResourceAssemblyPath, "vCC", "5.0"));

            Assert.False(ModuleAccessor.IsModuleLoaded(ModuleTypes.vCC, allModules));
        }
    }
}
