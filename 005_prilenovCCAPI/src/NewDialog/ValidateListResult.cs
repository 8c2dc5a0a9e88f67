using System.Collections.Generic;

namespace prileno.vCCAPI.NewDialog
{
    /// <summary>
    /// Result object for validate new data object result.
    /// </summary>
    public class ValidateListResult
    {
        #region private members
        /// <summary>
        /// Neither flag is set here. Both default to false until ValidateNewData assigns them.
        /// </summary>
        private bool validateOK;
        private bool validateCanceled;
        private Dictionary<NewDialogData, ValidateResults> validationList;
        #endregion

        #region public members
        /// <summary>
        /// true is validate ok, false is validate NOT ok
        /// </summary>
        public bool ValidateOK
        {
            get { return validateOK; }
            set { validateOK = value; }
        }
        /// <summary>
        /// true if validate was canceled by user
        /// </summary>
        public bool ValidateCanceled
        {
            get { return validateCanceled; }
            set { validateCanceled = value; }
        }

        /// <summary>
        /// Collection of validated NewDialogData objects with their validate results.
        /// </summary>
        public Dictionary<NewDialogData, ValidateResults> ValidationList
        {
            get
            {
                // The dictionary is created on first read, so ValidationList never returns null.
                // Assigning null makes the next read create a new, empty one.
                if(validationList == null)
                    validationList = new Dictionary<NewDialogData, ValidateResults>();
                return validationList;
            }
            set { validationList = value; }
        }
        #endregion
    }
}
