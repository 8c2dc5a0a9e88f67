using System;
using System.Windows.Forms;

using prileno.vCCAPI;
using prileno.vCCAPI.TabPage;

namespace prileno.vCCCommonLib.Factory
{
	/// <summary>
	/// Communication data for vCC
	/// </summary>
	[Serializable]
	public class TabPageData : ITabPageData
	{
		/// <summary>
		/// Serializing succeeds only while these fields are null or hold serializable objects.
		/// UserControl is not marked serializable, so a set TabPageUserControl makes serialization
		/// fail.
		/// </summary>
		private IDetailFormObject m_DetailFormObject;
		private ITabPageType m_TabPageType;
		private ITreeNodeHelper m_TreeNodeHelper;
		private ITreeNodeItem m_TreeNodeItem;
		private UserControl m_TabPageUserControl;
		private string m_ChangedValidationMessage;

		/// <summary>
		/// All references start as null. Setters store any value, including null, without checks.
		/// </summary>
		public TabPageData()
		{
		}

		#region Interface ITabPageData

		/// <summary>
		/// DetailFormObject
		/// </summary>
		public IDetailFormObject DetailFormObject
		{
			get
            {
                return m_DetailFormObject;
            }
			set
			{
				m_DetailFormObject = value;
			}
		}

        public ITreeNodeItem TreeNodeItem
        {
            get
            {
                return m_TreeNodeItem;
            }
            set
            {
                m_TreeNodeItem = value;
            }
        }

        public ITreeNodeHelper TreeNodeHelper
        {
            get
            {
                return m_TreeNodeHelper;
            }
            set
            {
                m_TreeNodeHelper = value;
            }
        }

        public ITabPageType TabPageType
        {
            get
            {

                return m_TabPageType;
            }
            set
            {
                m_TabPageType = value;
            }
        }

		/// <summary>
		/// Returns a Control of type Page - containing controls
		/// </summary>
        public UserControl TabPageUserControl
        {
            get
            {
                return m_TabPageUserControl;
            }
            set
            {
                m_TabPageUserControl = value;
            }
        }

		/// <summary>
		/// If String is null or empty no check for DBPageChanged will be available
		/// other wize a validation will be done in DBPageChanged with the given string
		/// </summary>
        public string ChangedValidationMessage
        {
            get
            {
                return m_ChangedValidationMessage;
            }

            set
            {
                m_ChangedValidationMessage = value;
            }
        }
		#endregion
	}
}
