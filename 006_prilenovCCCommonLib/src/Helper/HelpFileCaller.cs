using System;
using System.IO;
using System.Windows.Forms;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Configuration;

namespace prileno.vCCCommonLib.Helper
{
	/// <summary>
	/// Opens the compiled help file (GetXmlConfiguration.HelpFile, beside the program unless a
	/// full path is given) at a topic id, a page or a navigator position. A help file that is not
	/// there is reported instead.
	/// </summary>
	public class HelpFileCaller
	{
		/// <summary>
		/// Opens the topic with the help context id (one of HelpTopics).
		/// </summary>
		public static void OpenHelpTopic(int topicId)
		{
			string helpFile = GetHelpFilePath(GetXmlConfiguration.HelpFile);
			if (helpFile != null)
				Help.ShowHelp(null, helpFile, HelpNavigator.TopicId, topicId.ToString());
		}

		public static void OpenHelpFile(HelpNavigator navigator, string helpFile)
		{
			helpFile = GetHelpFilePath(helpFile);
			if (helpFile != null)
				Help.ShowHelp(null, helpFile, navigator);
		}

		/// <summary>
		/// Opens a page of the help file by its name (without ".htm"); an empty name opens the
		/// start page.
		/// </summary>
		public static void OpenHelpPage(string page)
		{
			string helpFile = GetHelpFilePath(GetXmlConfiguration.HelpFile);
			if (helpFile == null)
				return;
			if (string.IsNullOrEmpty(page))
				Help.ShowHelp(null, helpFile);
			else
				Help.ShowHelp(null, helpFile, page + ".htm");
		}

		/// <summary>
		/// The full path of the help file; null, after telling the user, when it is not there.
		/// </summary>
		private static string GetHelpFilePath(string helpFile)
		{
			if (!Path.IsPathRooted(helpFile))
				helpFile = Path.Combine(Application.StartupPath, helpFile);
			if (File.Exists(helpFile))
				return helpFile;
			MessageBox.Show(string.Format(GetResources.ResError("HelpFileCaller.HelpFileNotFound.Text"), helpFile),
				ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxErrorTitle), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return null;
		}
	}
}
