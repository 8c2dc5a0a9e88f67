/*
 * Gives each guarded security function a fixed int code, grouped in numbered blocks: general
 * rights from 0, installation from 101, reporting from 201, remote administration at 301, release,
 * package and replication functions from 501, three three-member blocks at 601, 611 and 621, and
 * the jalraLia group from 801. Members with no explicit value take the previous value plus one.
 */
namespace prileno.vCCCommonLib.Factory.Security
{
	public enum SecurityFunctionTypes : int
	{
		SecurityAdmin = 0,
		LogAdmin,
		ImportLicense,
		ModuleActivation,
		CustomModulAdmin,
		DatabaseManagerAdmin,
		OverwriteTimeFrame,
		OverviewEditExclusiveAdmin,
		OverviewEditExclusiveReader,

		/// <summary>
		/// Stated explicitly, but it equals the implicit successor of OverviewEditExclusiveReader
		/// (8), so the run 0..17 has no gap.
		/// </summary>
		LogReaderError = 9,
		LogReaderChange,
		LogReaderSecurity,
		USBLog,
		DocumentLockAdministration,
		AddItemToMessageBoard,
		RemoveItemFromMessageBoard,
		ExportImportRelevanceEntryForms,
		ExportReleaseForms,

		/// <summary>
		/// Each explicit value restarts the count, so a block can grow only until it reaches the
		/// next block's start, because C# allows two enum members to share a value without error.
		/// </summary>
		InstallationStartStop = 101,
		InstallationParameter,
		InstallationServices,

		ReportingDelete = 201,
		ReportingChange,

		RemoteAdmin = 301,

		ITIL_ExportEnvironment = 501,
		ITIL_ImportEnvironment,
		ITIL_EnableChecksum,
		ITIL_ImportRelease,
		ITIL_CreateRelease,
		ITIL_ArchiveRelease,
		ITIL_TransferRelease,
		ITIL_ExecutionTime,
		ITIL_KeepStaging,
		ITIL_Emergency,
		ITIL_EnforceInstallation,
		ITIL_EnableReleaseStatus,
		ITIL_ChangeFarmstage,
		/// <summary>
		/// The ITIL members take 501 to 513, so 514 to 520 are unused before this block.
		/// </summary>
		PackagesMoveTo = 521,
		PackagesRemove,
		PackagesAdd,
		ReplicationServiceAssign = 530,
		ReplicationServiceEdit,
		ChangeMasterShare,

		vVEVMOperator = 601,
		vVEVMAdministrator,
		vVEVMSaveAccount,

		vVECXSCommands = 611,
		vVECXSDeleteCommand,
		vVECXSSaveAccount,

		vVEMSHCommands = 621,
		vVEMSHDeleteCommand,
		vVEMSHSaveAccount,

		jalraLiaBackupAndRestore = 801,
		jalraLiaComputerAdministration,
		jalraLiaConnectWithOptions,
		jalraLiaConnectWithProtocols,
		jalraLiaConnectAs,
		jalraLiaConnectionCredentialAdmin,
		jalraLiaConnectionFolderCredentialAdmin,
		jalraLiaLogbookCreateEntries,
		jalraLiaLogbookDeleteEntries,
		/// <summary>
		/// Set out of order: DeleteEntries is 809, EditEntries 811 and HistoryDelete 810.
		/// PortableVerson then restarts at 812, and the members after it take 813 to 818.
		/// </summary>
		jalraLiaLogbookEditEntries = 811,
		jalraLiaConnectionHistoryDelete = 810,
		jalraLiaPortableVerson = 812,
		jalraLiaConnectionDefaultCredAdmin,
		jalraLiaExportAndImport,
		jalraLiaConnectAll,
		/// <summary>
		/// These last three lack the jalraLia prefix, but they follow the 812 restart and take 816,
		/// 817 and 818.
		/// </summary>
		MainWindowInRead,
		ReadOnlySystemTopics,
		RemoteDesktopCredentialsMayUseDefaultCredentialInMonitoring,
	}
}
