using System;
using System.Collections.Generic;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Factory;

namespace prileno.vCCCommonLib.Helper
{
	/// <summary>
	/// The version texts of templates: a template is a data item below the item it belongs to,
	/// and its own text is the version. Each text is read from the database once.
	/// </summary>
	public class VersionsInCache
	{
		private static Dictionary<int, string> m_Versions = new Dictionary<int, string>();

		/// <summary>
		/// The version of the template, empty for no template (id 0 or less) or an unknown id.
		/// </summary>
		public static string GetVersion(int templateId)
		{
			if (templateId <= 0)
				return string.Empty;

			lock (m_Versions)
			{
				string version;
				if (!m_Versions.TryGetValue(templateId, out version))
				{
					TreeNodeItem template = DataItemsDb.GetDataItemById(templateId);
					version = template == null ? string.Empty : template.Text;
					m_Versions.Add(templateId, version);
				}
				return version;
			}
		}
	}
}
