namespace prileno.vCCAPI.Helper
{
    /// <summary>
    /// Module registration in the database (vCCCommonLib's ModulesDb), for modules that reach it
    /// through ModulesDbAccessor.
    /// </summary>
    public interface IModulesDbHelper
    {
        /// <summary>
        /// Version of the module's database scheme, or an empty string when none is registered.
        /// </summary>
        string GetRegisteredModuleVersion(prileno.vCCAPI.Modules.ModuleTypes moduleType);
        /// <summary>
        /// Stores the version of the module's database scheme in the given database.
        /// </summary>
        void RegisterModuleVersion(prileno.vCCAPI.Modules.ModuleTypes moduleType, string moduleVersion, string connectionString);
        /// <summary>
        /// Activates or deactivates a module (custom: by dll name of a custom module).
        /// </summary>
        void SetModuleStatus(string connectionString, string dllName, bool custom, bool active);
    }
}
