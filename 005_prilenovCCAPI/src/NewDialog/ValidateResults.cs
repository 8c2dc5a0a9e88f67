namespace prileno.vCCAPI.NewDialog
{
    /// <summary>
    /// Enum for result of validation
    /// </summary>
    public enum ValidateResults
    { 
        /// <summary>All fine</summary>
        OK,
        /// <summary>Name is to short</summary>
        NameToShort,
        /// <summary>Name is to long</summary>
        NameToLong,
        /// <summary>Name contains illegal chars</summary>
        IncludeForbiddenChars,
        /// <summary>Name doesnt contain needed chars</summary>
        DoNotIncludeRequiredChars,
        /// <summary>Name already exists</summary>
        NameAlreadyExists,
        /// <summary>User has pressed on cancel</summary>
        CanceledByUser,
        /// <summary>The object type of the item is not valid</summary>
        ObjektTypeFatalError
    }
}
