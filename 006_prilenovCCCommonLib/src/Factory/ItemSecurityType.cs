using prileno.vCCAPI;

namespace prileno.vCCCommonLib.Factory
{
	/// <summary>
	/// Beschreibt einen SecurityTyp
	/// </summary>
	public class ItemSecurityType
	{
        /// <summary>
        /// Security object type
        /// </summary>
        ObjectTypes m_ObjectType;

        /// <summary>
        /// Indicates whether the data item is restricted via role security
        /// </summary>
        bool m_Standard;
	    /// <summary>
	    /// Identifier and resource text default to empty strings rather than null when the
	    /// parameterless constructor is used.
	    /// </summary>
	    private string m_SecurityIdent = string.Empty;
		private string m_ResourceText = string.Empty;

	    public ItemSecurityType()
		{
		}

        /// <summary>
        /// standard marks whether the data item is restricted via role security.
        /// </summary>
        public ItemSecurityType(ObjectTypes objectType, string securityIdent, string resourceText, bool standard)
        {
            m_ObjectType = objectType;
            m_SecurityIdent = securityIdent;
            m_ResourceText = resourceText;
            m_Standard = standard;
        }

        /// <summary>
        /// Returns or sets the object type
        /// </summary>
        public ObjectTypes ObjectType
        {
            get { return m_ObjectType; }
            set { m_ObjectType = value; }
        }

        /// <summary>
        /// Returns or sets a security identifier
        /// </summary>
        public string SecurityIdent
        {
            get { return m_SecurityIdent; }
            set { m_SecurityIdent = value; }
        }

        /// <summary>
        /// Returns or sets the Resource text
        /// </summary>
        public string ResourceText
        {
            get { return m_ResourceText; }
            set { m_ResourceText = value; }
        }

        /// <summary>
        /// Returns or sets if the data item is restricted via role security
        /// </summary>
        public bool Standard
        {
            get { return m_Standard; }
            set { m_Standard = value; }
        }



	}
}
