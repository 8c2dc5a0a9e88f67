using prileno.vCCAPI.Modules;

namespace prileno.jalraLiaCommonLib
{
	/// <summary>
	/// Values shared by the module's parts.
	/// </summary>
	public static class CommonConstants
	{
		/// <summary>
		/// The module whose resources hold the remote desktop icons.
		/// </summary>
		public const ModuleTypes RDModuleType = ModuleTypes.jalraLia;
	}
}
