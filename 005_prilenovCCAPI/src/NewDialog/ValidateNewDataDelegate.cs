namespace prileno.vCCAPI.NewDialog
{
    /// <summary>
    /// Declare the handler-type for the ValidateNewData event
    /// </summary>
    public delegate ValidateResults ValidateNewDataDelegate(NewDialogData data, bool showWarningMessage, bool showCancelButton);
}
