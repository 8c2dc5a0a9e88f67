namespace prileno.jalraLiaCommonLib.Params
{
    /// <summary>
    /// Selects which tree GetSubFolders and InheritTabColor work on; values are ordinals 0 to 2.
    /// </summary>
    public enum FolderTypes
    {
        ConnectionFolder, CredFolder, AppFolder,
        /// <summary>
        /// Other names of the same three trees used by callers.
        /// </summary>
        ConnFolder = ConnectionFolder, Standard = ConnectionFolder, Connections = ConnectionFolder, Folder = ConnectionFolder,
        Credentials = CredFolder, Credential = CredFolder, ExternalApps = AppFolder
    }
}
