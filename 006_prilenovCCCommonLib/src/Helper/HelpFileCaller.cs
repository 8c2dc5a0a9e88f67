using System;
using System.IO;
using System.Windows.Forms;
using prileno.vCCCommonLib.Configuration;

namespace prileno.vCCCommonLib.Helper
{
	/// <summary>
	/// Opens the compiled help file (GetXmlConfiguration.HelpFile, beside the program unless a
	/// full path is given) at a topic id, a page or a navigator position.
	/// </summary>
	public class HelpFileCaller
	{
		/// <summary>
		/// Opens the topic with the help context id (one of HelpTopics).
		/// </summary>
		public static void OpenHelpTopic(int topicId)
		{
			Help.ShowHelp(null, GetHelpFilePath(GetXmlConfiguration.HelpFile), HelpNavigator.TopicId, topicId.ToString());
		}

		public static void OpenHelpFile(HelpNavigator navigator, string helpFile)
		{
			Help.ShowHelp(null, GetHelpFilePath(helpFile), navigator);
		}

		/// <summary>
		/// Opens a page of the help file by its name (without ".htm"); an empty name opens the
		/// start page.
		/// </summary>
		public static void OpenHelpPage(string page)
		{
			string helpFile = GetHelpFilePath(GetXmlConfiguration.HelpFile);
			if (string.IsNullOrEmpty(page))
				Help.ShowHelp(null, helpFile);
			else
				Help.ShowHelp(null, helpFile, page + ".htm");
		}

		private static string GetHelpFilePath(string helpFile)
		{
			if (Path.IsPathRooted(helpFile))
				return helpFile;
			return Path.Combine(Application.StartupPath, helpFile);
		}
	}
}
