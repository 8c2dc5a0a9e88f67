using System;
using System.Collections.Generic;

namespace prileno.vCCAPI.NewDialog
{
    /// <summary>
    /// Class for validate new object capability
    /// </summary>
    public class ValidateNewData
    {
        /// <summary>
        /// Every overload funnels into this delegate, which receives the data, a show-message flag
        /// and a show-cancel flag.
        /// </summary>
        ValidateNewDataDelegate m_Validate;

        /// <summary>
        /// Cnstructor
        /// </summary>
        /// <param name="validate">validation delegate</param>
        public ValidateNewData(ValidateNewDataDelegate validate)
        {
            m_Validate = validate;
        }

        /// <summary>
        /// Validate single object from add to treeview.
        /// </summary>
        /// <param name="data">Object to check</param>
        /// <param name="showWarningMessage">Show warning message</param>
        /// <returns>true is validate ok, false is validate NOT ok</returns>
        public ValidateResults Validate(NewDialogData data, bool showWarningMessage)
        {
            //Call validate method, and return result
            return m_Validate(data, showWarningMessage, false);
        }

        /// <summary>
        /// Validate single object from add to treeview. With showing failure message.
        /// </summary>
        /// <param name="data">Object to check</param>
        /// <returns>true is validate ok, false is validate NOT ok</returns>
        public ValidateResults Validate(NewDialogData data)
        {
            //Call validate method, and return result
            return Validate(data, true);
        }

        /// <summary>
        /// Validate list of objects from add to treeview
        /// </summary>
        /// <param name="data">List of Objects to check</param>
        /// <param name="returnOnlyNotValid">true if return only NotValid objects, false is return all objects</param>
        /// <param name="showCancelButton">Show Cancel Button in Message if need</param>
        public ValidateListResult Validate(List<NewDialogData> data, bool returnOnlyNotValid, bool showCancelButton)
        {
            // Warning messages are always shown in this overload.
            return Validate(data, returnOnlyNotValid, true, showCancelButton);
        }

        /// <summary>
        /// Validate list of objects from add to treeview
        /// </summary>
        /// <param name="data">Object to check</param>
        /// <param name="returnOnlyNotValid">true if return only NotValid objects, false is return all objects</param>
        /// <param name="showWarningMessage">Show warning message</param>
        /// <param name="showCancelButton">Show Cancel Button in Message if need</param>
        public ValidateListResult Validate(List<NewDialogData> data, bool returnOnlyNotValid, bool showWarningMessage, bool showCancelButton)
        {
            // ValidateOK starts true and only turns false when some item fails. An empty list
            // therefore reports success with an empty ValidationList.
            ValidateListResult listResult = new ValidateListResult();
            listResult.ValidateOK = true;

            //Check all object
            ValidateResults result;
            foreach (NewDialogData nwd in data)
            {
                // Items are checked in list order, and each one may show its own message.
                result = m_Validate(nwd, showWarningMessage, showCancelButton);

                //If not ok add to list
                if (result != ValidateResults.OK)
                {
                    listResult.ValidateOK = false;

                    // Dictionary.Add throws if the same NewDialogData instance appears twice in
                    // the list.
                    listResult.ValidationList.Add(nwd, result);

                    // A user cancel stops the loop. Items after the canceled one are not validated
                    // and are not added to the list, even when returnOnlyNotValid is false.
                    if (result == ValidateResults.CanceledByUser)
                    {
                        listResult.ValidateCanceled = true;
                        break;
                    }
                }
                else if(!returnOnlyNotValid) listResult.ValidationList.Add(nwd, result);
            }

            //Return result            
            return listResult;            
        }
    }
}
