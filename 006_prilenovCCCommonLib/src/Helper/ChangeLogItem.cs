using System;
using prileno.vCCAPI;
using prileno.vCCAPI.Modules;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.ModuleAccess;

namespace prileno.vCCCommonLib.Helper
{
    /// <summary>
    /// This class represents one entry in the changelog database.
    /// The class provides properties for assembling the record and for retrieving the
    /// plain text resource string in a specified language
    /// </summary>
    public class ChangeLogItem
    {
        #region private members
        private int m_Id;
        private int m_DataItemId;
        private string m_DataItemName = String.Empty;
        private string m_ExternalIdentifier = String.Empty;
        private int m_DataItemType;
        private int m_TopicType;
        private int m_ModuleType;
        private int m_ActionId;
        private string m_UserName;
        private string m_Workstation;
        private DateTime m_InsertDate;
        private string m_ResourceId;
        private string m_Parameter;
        private bool m_ResourceTextError;
        
        #endregion

        #region public properties

        /// <summary>
        /// This property represents the unique id of a database entry
        /// </summary>
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// This property represents the id of the related data item object
        /// </summary>
        public int DataItemId
        {
            get { return m_DataItemId; }
            set { m_DataItemId = value; }
        }

        /// <summary>
        /// This property stores the name of the related data item object
        /// </summary>
        /// <remarks>This property can be assigned by the caller.
        /// If the caller does not set this property it will not be saved to the
        /// database and not be returned on loading
        /// </remarks>
        public string DataItemName
        {
            get { return m_DataItemName; }
            set { m_DataItemName = value; }
        }

        /// <summary>
        /// This property represents the type of the related data item object
        /// </summary>
        public int DataItemType
        {
            get { return m_DataItemType; }
            set { m_DataItemType = value; }
        }
        /// <summary>
        /// This property stores the ExternalIdentifier of the related item
        /// </summary>
        /// <remarks>This property can be assigned by the caller.
        /// If the caller does not set this property it will not be saved to the
        /// database and not be returned on loading
        /// </remarks>
        public string ExternalIdentifier
        {
            get { return m_ExternalIdentifier; }
            set { m_ExternalIdentifier = value; }
        }
        /// <summary>
        /// This property represents the topic type type of the related item
        /// </summary>
        public int TopicType
        {
            get { return m_TopicType; }
            set { m_TopicType = value; }
        }
        /// <summary>
        /// This property represents the module type type of the related item
        /// </summary>
        public int ModuleType
        {
            get { return m_ModuleType; }
            set { m_ModuleType = value; }
        }

        /// <summary>
        /// This property represents the action that is stored to the changelog
        /// </summary>
        public int ActionType
        {
            get { return m_ActionId; }
            set { m_ActionId = value; }
        }

        /// <summary>
        /// This property represents the user that added the entry to the changelog
        /// </summary>
        public string Username
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }
        /// <summary>
        /// This property represents the workstation on which the action was performed
        /// </summary>
        public string Workstation
        {
            get { return m_Workstation; }
            set { m_Workstation = value; }
        }

        /// <summary>
        /// This property represents the resource identifier that should be used to get the
        /// plain text respresentation of this change
        /// </summary>
        public string ResourceId
        {
            get { return m_ResourceId; }
            set { m_ResourceId = value; }
        }

        /// <summary>
        /// This property represents the parameters that are replaced in the plain text resource string
        /// </summary>
        public string Parameter
        {
            get { return m_Parameter; }
            set { m_Parameter = value; }
        }

        /// <summary>
        /// This property represents the plain text resource string in the current language
        /// </summary>
        public string ResourceText
        {
            get
            {
                // In case resource Id is empty then no resource text
                // can be returned
                if (m_ResourceId == "")
                    return "";

                // Starts empty so an empty result from the module lookup below falls through to
                // the "could not be found" message rather than failing in String.Format.
                var resourceText = String.Empty;
                // read the resource text
	            try {
                    // The module type is cast to ModuleTypes and its ChangeLogResources are looked
                    // up at read time. Any exception in that lookup, not only a deactivated
                    // module, returns the deactivated-module text without setting
                    // ResourceTextError.
                    resourceText = ModuleAccessor.GetModule((ModuleTypes) m_ModuleType).ChangeLogResources.
	                                                  GetString(m_ResourceId);
                }
	            catch (Exception)
	            {
                    resourceText = GetResources.Res("ChangeLogItem.ModuleIsDeactivated.Text");
                    return resourceText;
                }

                // in case the resource can't be found return an default error message 
                if (resourceText == "")
                {
                    m_ResourceTextError = true;
                    // Sets ResourceTextError as a side effect of reading ResourceText, so that
                    // flag is only meaningful after this getter has run.
                    return "ChangeLog entry '" + m_ResourceId + "' could not be found.";
                }

                // A null Parameter, a missing '|' after a marker, a non-numeric object type, or
                // too few parameters for the format placeholders all end up in the catch below.
                try
                {
                    // now search in the paramter for any ObjectType values
                    while (m_Parameter.IndexOf("@@@@") >= 0)
                    {
                        // start position
                        int posStart = m_Parameter.IndexOf("@@@@");
                        // first position after 
                        int posNext1 = m_Parameter.IndexOf("|", posStart);
                        // get the number 

                        int iLength = (posNext1 - posStart) - 4;
                        // A marker has the form "@@@@<number>|". For example, in "@@@@12|abc",
                        // posStart is 0, posNext1 is 6, the length is 6 - 0 - 4 = 2 and objectType
                        // is "12".
                        var objectType = m_Parameter.Substring(posStart + 4, iLength);
                        // get the resource text
                        var resText = ModuleAccessor.GetTextForNewItemForObjectType((ObjectTypes)Convert.ToInt32(objectType));
                        // delete the replacement identifier 
                        m_Parameter = m_Parameter.Remove(posStart, 8);
                        // The Remove above takes exactly 8 characters, so only a one-digit object
                        // type plus its '|' is removed whole. The loop rewrites the m_Parameter
                        // field itself, so the substitution persists and a second read finds no
                        // markers left.
                        m_Parameter = m_Parameter.Insert(posStart, resText);

                    }
                    // assemble the result - format could also be empty
                    return String.Format(resourceText, m_Parameter.Split(new[] { '|' }));
                }
                catch (Exception)
                {
                    // The text is formatted with the '|'-separated parameters as {0}, {1}, and so
                    // on. A placeholder index beyond the parameter count throws a FormatException
                    // and lands here.
                    m_ResourceTextError = true;
                    return "ChangeLog entry '" + m_ResourceId + "' has invalid parameters.";
                }
            }
        }
        /// <summary>
        /// This property returns true if an error occured while reading the resources for the
        /// changelog item
        /// </summary>
        public bool ResourceTextError
        {
            // Stays false until ResourceText has been read and failed. Once set, nothing in this
            // class clears it.
            get { return m_ResourceTextError; }
        }

        /// <summary>
        /// The date on which the record was inserted to the database
        /// </summary>
        public DateTime InsertDate
        {
            get { return m_InsertDate; }
            set { m_InsertDate = value; }
        }
        #endregion


    }
}
