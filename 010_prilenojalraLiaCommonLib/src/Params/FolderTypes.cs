namespace prileno.jalraLiaCommonLib.Params
{
    /// <summary>
    /// Selects which tree GetSubFolders and InheritTabColor work on; values are ordinals 0 to 2.
    /// </summary>
    public enum FolderTypes
    {
        ConnectionFolder, CredFolder, AppFolder
    }
}
