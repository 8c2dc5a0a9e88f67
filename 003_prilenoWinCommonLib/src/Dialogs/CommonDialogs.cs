/*
 * Static wrappers around the folder browser and the open and save file dialogs. Each returns the
 * chosen path, or an empty string when the user cancels or anything throws. GetFileName picks the
 * dialog class from the mode and the filter text from the localized resource strings for the
 * format, then shows the dialog modally. Caught exceptions also reset the Visual Basic runtime
 * error state through ProjectData.ClearProjectError.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace prileno.WinCommonLib.Dialogs
{
    public class CommonDialogs
    {
        /// <summary>
        /// Each value selects one resource filter string in GetFileName.
        /// </summary>
        public enum FileFormat
        {
            INI,
            INF,
            TXT,
            XML,
            CSV,
            ZIP,
            REL
        }

        /// <summary>
        /// Chooses between OpenFileDialog and SaveFileDialog in GetFileName.
        /// </summary>
        public enum Dialog
        {
            Open,
            SaveAs
        }

        /// <summary>
        /// Text becomes the dialog's description, and a non-empty DefaultPath is preselected.
        /// </summary>
        public static string GetSavePath(string Text, string DefaultPath)
        {
            string tmpStr;

            try
            {
                DialogResult dlgRes;
                var dlg = new FolderBrowserDialog();

                dlg.Reset();
                dlg.Description = Text;

                // The inner try lets a null DefaultPath, whose Length throws, skip only the
                // preselection rather than abandoning the dialog.
                try
                {
                    if (DefaultPath.Length != 0)
                        dlg.SelectedPath = DefaultPath;
                }
                catch (Exception ex)
                {
                    ProjectData.ClearProjectError();
                }

                dlgRes = dlg.ShowDialog();
                if (dlgRes == DialogResult.OK)
                {
                    tmpStr = dlg.SelectedPath;
                }
                else
                {
                    // Cancel returns the empty string at once.
                    tmpStr = string.Empty;
                    return tmpStr;
                }

                dlg.Dispose();
            }
            catch (Exception ex)
            {
                tmpStr = string.Empty;
                ProjectData.ClearProjectError();
            }
            return tmpStr;
        }

        public static string GetFileName(FileFormat FileFormat, Dialog DialogMode, string FileName)
        {
            string tmpStr;

            try
            {
                DialogResult dlgRes;
                FileDialog dlg = null;

                // Only the two Dialog values create a dialog; any other value leaves dlg null, so
                // Reset below throws and the outer catch returns an empty string.
                switch (DialogMode)
                {
                    case Dialog.Open:
                        {
                            dlg = new OpenFileDialog();
                            break;
                        }

                    case Dialog.SaveAs:
                        {
                            dlg = new SaveFileDialog();
                            dlg.FileName = FileName;
                            break;
                        }
                }

                string stFilter = string.Empty;
                switch (FileFormat)
                {
                    // Datei-Auswahl setzen
                    case FileFormat.INF:
                        {
                            stFilter = My.Resources.Strings.General_FolderBrowserFilter_INF_Text;
                            break;
                        }

                    case FileFormat.INI:
                        {
                            stFilter = My.Resources.Strings.General_FolderBrowserFilter_INI_Text;
                            break;
                        }

                    case FileFormat.TXT:
                        {
                            stFilter = My.Resources.Strings.General_FolderBrowserFilter_TXT_Text;
                            break;
                        }

                    case FileFormat.CSV:
                        {
                            stFilter = My.Resources.Strings.General_FolderBrowserFilter_CSV_Text;
                            break;
                        }

                    case FileFormat.XML:
                        {
                            stFilter = My.Resources.Strings.General_FolderBrowserFilter_XML_Text;
                            break;
                        }

                    case FileFormat.ZIP:
                        {
                            stFilter = My.Resources.Strings.General_FolderBrowserFilter_ZIP_Text;
                            break;
                        }

                    case FileFormat.REL:
                        {
                            stFilter = My.Resources.Strings.General_FolderBrowserFilter_REL_Text;
                            break;
                        }
                }

                // Reset restores all dialog defaults, so the file name, filter and
                // RestoreDirectory must be set after it.
                dlg.Reset();
                dlg.FileName = FileName;
                // The filter comes from the resources for the current resource culture, so its
                // labels follow the UI language.
                dlg.Filter = stFilter;
                // Makes the dialog put the process's current directory back after it closes.
                dlg.RestoreDirectory = true;

                dlgRes = dlg.ShowDialog();

                if (dlgRes == DialogResult.OK)
                {
                    // Full path of the chosen file; with SaveAs the file need not exist yet.
                    tmpStr = dlg.FileName;
                }
                else
                {
                    tmpStr = string.Empty;
                }
                dlg.Dispose();
            }
            catch (Exception ex)
            {
                tmpStr = string.Empty;
                ProjectData.ClearProjectError();
            }

            return tmpStr;
        }
    }
}
