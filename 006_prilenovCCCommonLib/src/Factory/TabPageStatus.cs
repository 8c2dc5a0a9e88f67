using System;

namespace prileno.vCCCommonLib.Factory
{
	/// <summary>
	/// Whether the data of a tab page has been loaded and the page has been shown; one per page,
	/// at the same index as the page in TabPagesInternalData.TabPages.
	/// </summary>
	public class TabPageStatus
	{
		private TabPageType m_TabPageType;
		private bool m_LoadData;
		private bool m_Show;

		public TabPageStatus(TabPageType tabPageType)
		{
			m_TabPageType = tabPageType;
		}

		public TabPageType TabPageType
		{
			get { return m_TabPageType; }
		}

		public bool LoadData
		{
			get { return m_LoadData; }
			set { m_LoadData = value; }
		}

		public bool Show
		{
			get { return m_Show; }
			set { m_Show = value; }
		}
	}
}
