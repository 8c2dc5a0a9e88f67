using System;
using System.Resources;
using prileno.vCCAPI.Modules;

namespace prileno.vCCCommonLib.Factory
{
	/// <summary>
	/// Types of Worksheets.
	/// </summary>
	public enum DetailFormViewTypes
	{
		/// <summary>
		/// Selects how worksheets are shown.
		/// </summary>
		TabView				= 0,
		DocumentView		= 1,
		ListForm			= 2,
		NoDetailForm		= 3,
		OnlyOnNewCreationReadonlyOnEdit	= 4,
		Summarizing			= 5,
		UseTopicTemplate	= 6
	}

	/// <summary>
	/// Interface für alles an Methoden und Eigenschaften, die Zugriff auf die komplette
	/// Pluginstruktur erfordern. Es wird damit verhindert, dass core dlls "plugin"-spezifische
	/// Informationen enthalten (void ChangeDatabaseModuleGuid(Version version, Guid newModuleGuid)).
	/// </summary>
	public interface IModuleComplete : IModule, IComparable
    {
		/// <summary>
		/// Name(n) des Abschnittes, worin der XMLStruct für dieses Assembly zu finden ist
		/// </summary>
		string[] ModuleStructXmlName { get; set; }

		/// <summary>
		/// Gives the module's own localized strings.
		/// </summary>
		ResourceManager ResourceManager { get; set; }

		string ModuleName { get; set; }
		string ModuleDescription { get; set; }

		/// <summary>
		/// ModuleData and ChangeLogResources are part of the interface, so every module has to
		/// supply them.
		/// </summary>
		ModuleData ModuleData { get; set; }

		ResourceManager ChangeLogResources { get; set; }
	}

	/// <summary>
	/// SecurityGroupUserTypes.
	/// </summary>
	public enum SecurityGroupUserTypes
	{
		/// <summary>
		/// The numbers identify the account kind and must not be changed.
		/// </summary>
		ActiveDirectory = 0,
		LocalAccount	= 1,
		InternalUsername = 2
	}
}
