/*
 * Reads a user-chosen CSV file of connections on a background worker, checks each row, lists the
 * rows that pass, and finally creates the listed folders and connections in the store. Activation
 * calls LoadCSVFile, which disables the wizard buttons and starts the worker. The worker writes a
 * schema.ini, copies the CSV beside it and reads it through the Jet text driver, sending each
 * valid row to ProgressChanged on the UI thread. RunWorkerCompleted restores the buttons and
 * removes duplicates through InternalValidateDetails. CreateItems then turns the remaining list
 * rows into store items. WizardTemplate must be set before activation, because every button access
 * casts it to DialogWizardTemplate.
 */
using System;
using System.Windows.Forms;
using prileno.vCCAPI;
using prileno.vCCAPI.Resources;
using prileno.vCCAPI.Wizard;
using prileno.vCCCommonLib.Dialogs;
using prileno.jalraLiaCommonLib;
using static prileno.jalraLiaCommonLib.StoreManager;
using prileno.jalraLiaControls.Properties;
using prileno.jalraLiaControls.TabPages;
using prileno.jalraLiaCommonLib.Params;
using prileno.vCCAPI.NewDialog;
using System.Collections.Generic;
using System.Text;
using System.IO;
using prileno.vCCCommonLib.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using prileno.vCCCommonLib.Database;

namespace prileno.jalraLiaControls.Dialogs
{
    public partial class ConnectionWizardPage3 : UserControl, IWizardUserControl, IWizardUserControlAccessParent, IWizardUserControlActivateFinished
    {
        /// <summary>
        /// Each value is an index into both m_csvImportErrorItems and m_ErrorTexts, so the order
        /// must match the order of the texts in LoadResources; Count is the number of categories,
        /// not an error.
        /// </summary>
        public enum CSVImportError
        {
            TooManyField = 0,
            InvalidConnName = 1,
            InvalidServerName = 2,
            InvalidMAC = 3,
            InvalidMgmt = 4,
            InvalidProtocol = 5,
            InvalidPort = 6,
            InvalidFolder = 7,
            Unknown = 8,
            Count = 9
        }

        /// <summary>
        /// Once a category's list of row numbers reaches this length, AddImportErrorItem appends a
        /// single "..., " marker instead of more numbers. The check runs before appending, so the
        /// text can run a few characters past 280.
        /// </summary>
        private const int maxCharsInErrorLine = 280;

        /// <summary>
        /// Supplies the CSV path, the target tree node and the CSVImp flag, and receives the
        /// CreateByList result.
        /// </summary>
        private ConnectionWizard m_ConnectionWizard;
        private IDialogWizardTemplate m_WizardTemplate;
        /// <summary>
        /// Holds one comma-separated list of row numbers per CSVImportError. It is rebuilt at the
        /// start of each DoWork run and set to null at its end.
        /// </summary>
        private List<string> m_csvImportErrorItems;

        /// <summary>
        /// Localized message prefixes, filled by LoadResources in CSVImportError order.
        /// </summary>
        private List<string> m_ErrorTexts = new List<string>();
        /// <summary>
        /// Limits the ExtApp warning to one showing. Only DoWork sets it, to false, so the warning
        /// appears once for the life of this page.
        /// </summary>
        private bool showCsvWarning = true;

        /// <summary>
        /// Sets up the list view columns, loads the error texts and wires the worker events;
        /// reading starts only when the page is activated.
        /// </summary>
        public ConnectionWizardPage3(ConnectionWizard connectionWizard)
        {
            InitializeComponent();

            //Set up the listview's columns
            listView.Columns.Add(prileno.jalraLiaControls.Properties.Resources.ConnectionWizardPage3_ColTitleConnectionName, 105, HorizontalAlignment.Left);
            // Column order matters: CreateItems and InternalValidateDetails read rows by sub-item
            // index (0 name, 1 server, 2 MAC, 3 management URL, 4 protocol, 5 port, 6 folder).
            listView.Columns.Add(prileno.jalraLiaControls.Properties.Resources.ConnectionWizardPage3_ColTitleServerName, 105, HorizontalAlignment.Left);
            listView.Columns.Add(prileno.jalraLiaControls.Properties.Resources.ConnectionWizardPage3_ColTitleMACAddress, 85, HorizontalAlignment.Left);
            listView.Columns.Add(prileno.jalraLiaControls.Properties.Resources.ConnectionWizardPage3_ColTitleMgmtBoardUrl, 130, HorizontalAlignment.Left);
            listView.Columns.Add(prileno.jalraLiaControls.Properties.Resources.ConnectionWizardPage3_ColTitleProtocol, 60, HorizontalAlignment.Left);
            listView.Columns.Add(prileno.jalraLiaControls.Properties.Resources.ConnectionWizardPage3_ColTitlePort, 70, HorizontalAlignment.Left);
            listView.Columns.Add(prileno.jalraLiaControls.Properties.Resources.ConnectionWizardPage3_ColTitleFolder, 120, HorizontalAlignment.Left);

            // Must run before any DoWork, which indexes m_ErrorTexts by category.
            LoadResources();

            m_ConnectionWizard = connectionWizard;

            // DoWork runs on a pool thread, while ProgressChanged and RunWorkerCompleted are
            // raised on the UI thread that started the worker.
            backgroundWorkerReadCsv.DoWork += new DoWorkEventHandler(backgroundWorkerReadCsv_DoWork);
            backgroundWorkerReadCsv.ProgressChanged += new ProgressChangedEventHandler(backgroundWorkerReadCsv_ProgressChanged);
            backgroundWorkerReadCsv.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorkerReadCsv_RunWorkerCompleted);
        }

        /// <summary>
        /// Starts an asynchronous reload of the CSV into the list. RunWorkerAsync throws if the
        /// worker is still busy.
        /// </summary>
        private void LoadCSVFile()
        {
            // Next, Back and Cancel stay disabled until RunWorkerCompleted enables them again, so
            // the user cannot leave the page mid-read.
            Cursor.Current = Cursors.WaitCursor;

            ((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = false;
            ((DialogWizardTemplate)m_WizardTemplate).buttonBack.Enabled = false;
            ((DialogWizardTemplate)m_WizardTemplate).buttonCancel.Enabled = false;

            // Rows are always rebuilt from the file, so any removals made earlier with the Remove
            // button are lost.
            listView.Items.Clear();

            // The UI culture is passed along so that resource strings fetched on the worker thread
            // use the same language.
            backgroundWorkerReadCsv.RunWorkerAsync(Thread.CurrentThread.CurrentUICulture);
        }

        /// <summary>
        /// Appends a row number followed by ", " to the category's list. For example, "" becomes
        /// "3, " and then "3, 7, ". DoWork later strips the trailing two characters to show "3, 7".
        /// </summary>
        private void AddImportErrorItem(CSVImportError importError, int nLineNum)
        {
            if (m_csvImportErrorItems[(int)importError].Length < maxCharsInErrorLine)
                m_csvImportErrorItems[(int)importError] += nLineNum + ", ";
            else
                if (!m_csvImportErrorItems[(int)importError].EndsWith("..., "))
                    m_csvImportErrorItems[(int)importError] += "..., ";
        }

        /// <summary>
        /// Runs on the worker thread. The Jet text driver treats the user configuration folder as
        /// the database and connections.csv as a table, with the columns described in schema.ini.
        /// </summary>
        private void backgroundWorkerReadCsv_DoWork(object sender, DoWorkEventArgs e)
        {
            // A new thread does not inherit the UI culture, so it is taken from the argument.
            Thread.CurrentThread.CurrentUICulture = (System.Globalization.CultureInfo)e.Argument;

            string sUserConfigFolder = vCCCommonLib.Configuration.GetXmlConfiguration.ConfigurationFolderUser;

            // The schema file and the temporary copy must share a folder, and the section name in
            // schema.ini must equal the copy's file name.
            string sSchemaIniFilePath = System.IO.Path.Combine(sUserConfigFolder, "schema.ini");
            string sCsvTempFilePath = System.IO.Path.Combine(sUserConfigFolder, "connections.csv");

            if (!System.IO.Directory.Exists(sUserConfigFolder))
                System.IO.Directory.CreateDirectory(sUserConfigFolder);

            // The delimiter defaults to ";" when no profile value exists.
            string sDelimiter = vCCCommonLib.Configuration.ProfileData.GetValueAsString(vCCCommonLib.Configuration.ProfileKeys.ImportExportDelimiter, ";");
            // The thousands symbol must differ from the field delimiter, so a comma delimiter
            // moves it to ";".
            string sCurrencyThousandSymbol = ",";
            if (sDelimiter == ",")
                sCurrencyThousandSymbol = ";";

            // The file is overwritten on every load. ColNameHeader=False makes the first line
            // data, and all columns are Memo text. The eighth column, Extra, catches any eighth
            // field so that over-long rows can be detected.
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(sSchemaIniFilePath))
            {
                sw.Write("[connections.csv]\r\n" +
                    ";CharacterSet=Unicode\r\n" +
                    "Format=Delimited(" + sDelimiter + ")" + "\r\n" +
                    "CurrencyThousandSymbol=" + sCurrencyThousandSymbol + "\r\n" +
                    "DecimalSymbol=.\r\n" +
                    "ColNameHeader=False\r\n" +
                    "Col1=ConnectionName Memo\r\n" +
                    "Col2=ServerName Memo\r\n" +
                    "Col3=MACAddress Memo\r\n" +
                    "Col4=MgmtBoardUrl Memo\r\n" +
                    "Col5=Protocol Memo\r\n" +
                    "Col6=Port Memo\r\n" +
                    "Col7=Folder Memo\r\n"+
                    "Col8=Extra Memo\r\n");
            }

            // bReadCsv becomes false only when an exception ends reading. bUnicodeCsv controls
            // which warning is shown at the end.
            bool bReadCsv = true;
            bool bUnicodeCsv = false;

            //Create the error texts list
            m_csvImportErrorItems = new List<string>();
            // One empty list per category; an empty entry means the category had no failing rows.
            for (int i = 0; i < (int)CSVImportError.Count; i++)
                m_csvImportErrorItems.Add("");

            // The whole read runs inside one try block, so any failure, such as a missing OLE DB
            // provider or an unreadable file, stops the import.
            try
            {
                // The user's file is copied under the fixed name that schema.ini describes,
                // replacing any earlier copy.
                System.IO.File.Copy(m_ConnectionWizard.CSVFilePath, sCsvTempFilePath, true);
                // StreamReader detects a byte order mark only once it has read, so one line is
                // read before CurrentEncoding is checked. A UTF-16 little-endian mark selects the
                // Unicode character set for Jet; anything else is read as ANSI.
                using (StreamReader sr = new StreamReader(sCsvTempFilePath))
                {
                    sr.ReadLine();
                    bUnicodeCsv = sr.CurrentEncoding.CodePage == System.Text.Encoding.Unicode.CodePage;
                }

                using (OleDbConnection csvConn = new OleDbConnection(
                    @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sUserConfigFolder + @";Extended Properties=""Text;CharacterSet=" + (bUnicodeCsv ? "Unicode" : "ANSI") + @""""))
                {
                    using (OleDbCommand csvCommand = new OleDbCommand(
                        "SELECT * FROM [connections.csv]", csvConn))
                    {
                        csvConn.Open();
                        
                        using (OleDbDataReader csvReader = csvCommand.ExecuteReader(CommandBehavior.SequentialAccess))
                        {
                            // Counts records rather than physical lines, starting at 1 for the
                            // first record. These are the numbers shown to the user.
                            int nLineNum = 0;
                            while (csvReader.Read())
                            {
                                ConnectionImportParams cParams = new ConnectionImportParams();
                                // A DBNull field leaves the ConnectionImportParams property at its
                                // default value.
                                if (csvReader["ConnectionName"] != DBNull.Value)
                                    cParams.ConnectionName = (string)csvReader["ConnectionName"];
                                if (csvReader["ServerName"] != DBNull.Value)
                                    cParams.ServerName = (string)csvReader["ServerName"];
                                if (csvReader["MACAddress"] != DBNull.Value)
                                    cParams.MACAddress = ((string)csvReader["MACAddress"]).ToUpper().Replace("-", "").Replace(":", "");
                                if (csvReader["MgmtBoardUrl"] != DBNull.Value)
                                    cParams.MgmtBoardUrl = (string)csvReader["MgmtBoardUrl"];
                                if (csvReader["Protocol"] != DBNull.Value)
                                    cParams.Protocol = (string)csvReader["Protocol"];
                                if (csvReader["Port"] != DBNull.Value)
                                    cParams.Port = (string)csvReader["Port"];
                                if (csvReader["Folder"] != DBNull.Value)
                                    cParams.Folder = (string)csvReader["Folder"];

                                nLineNum++;

                                //Check if the line is OK
                                bool bLineOK = true;

                                // A value in Extra means the row has more than seven fields.
                                if (csvReader["Extra"] != DBNull.Value)
                                {
                                    AddImportErrorItem(CSVImportError.TooManyField, nLineNum);
                                    bLineOK = false;
                                }

                                // A connection name is required and may have at most 255
                                // characters.
                                if ((cParams.ConnectionName == "") || (cParams.ConnectionName.Length > 255))
                                {
                                    AddImportErrorItem(CSVImportError.InvalidConnName, nLineNum);
                                    bLineOK = false;
                                }

                                // A server name may be empty but may not contain a space or exceed
                                // 255 characters.
                                if ((cParams.ServerName.Length > 255) || (cParams.ServerName.IndexOfAny(new char[] { ' ' }) != -1))
                                {
                                    AddImportErrorItem(CSVImportError.InvalidServerName, nLineNum);
                                    bLineOK = false;
                                }

                                // An empty MAC address passes. Otherwise it must have exactly 12
                                // hex digits after normalizing: "001A2B3C4D5E" passes,
                                // "001A2B3C4D" (10 digits) fails on length, and "00GG2B3C4D5E"
                                // fails on 'G'.
                                bool bValidMacAddress = (cParams.MACAddress.Length == 0) || (cParams.MACAddress.Length == 12);
                                foreach (char c in cParams.MACAddress)
                                    bValidMacAddress &= ((c >= '0') && (c <= '9')) || ((c >= 'A') && (c <= 'F'));
                                
                                if (!bValidMacAddress)
                                {
                                    AddImportErrorItem(CSVImportError.InvalidMAC, nLineNum);
                                    bLineOK = false;
                                }

                                // ExtApp rows are never reported to the list and never recorded as
                                // errors; they are dropped, with a warning on the first one.
                                if (ConnectionProtocolFromString(cParams.Protocol) == ConnectionProtocol.ExtApp)
                                {
                                    if (showCsvWarning)
                                    {
                                        MessageHandler.ShowMessage(prileno.jalraLiaControls.Properties.Resources.ConnectionImport_Csv_NoExtApp, MessageTypes.Warning);
                                        showCsvWarning = false;
                                    }
                                }
                                else
                                {
                                    // An empty or unrecognized protocol is an error.
                                    if ((cParams.Protocol == "") || (ConnectionProtocolFromString(cParams.Protocol) == ConnectionProtocol.Default))
                                    {
                                        AddImportErrorItem(CSVImportError.InvalidProtocol, nLineNum);
                                        bLineOK = false;
                                    }

                                    // An empty port passes. Otherwise it must parse as an integer
                                    // from 0 to 65535: "3389" passes, while "70000" and "abc"
                                    // fail.
                                    int n = 0;
                                    if (cParams.Port != "")
                                        if (!int.TryParse(cParams.Port, out n) || (n < 0) || (n > 65535))
                                        {
                                            AddImportErrorItem(CSVImportError.InvalidPort, nLineNum);
                                            bLineOK = false;
                                        }

                                    // The folder is split on backslashes, and each segment must be
                                    // non-empty and at most 255 characters. "A\B" passes, but
                                    // "\A", "A\" and "A\\B" fail on the empty segment. The break
                                    // records a row at most once.
                                    if (cParams.Folder != "")
                                    {
                                        string[] sFolders = cParams.Folder.Split(new char[] { '\\' });
                                        foreach (string sFolder in sFolders)
                                            if ((sFolder == "") || (sFolder.Length > 255))
                                            {
                                                AddImportErrorItem(CSVImportError.InvalidFolder, nLineNum);
                                                bLineOK = false;
                                                break;
                                            }
                                    }

                                    // Only rows with no error reach the list. The row travels as
                                    // UserState to ProgressChanged; the percentage value of 1 is
                                    // not used.
                                    if (bLineOK)
                                        backgroundWorkerReadCsv.ReportProgress(1, cParams);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // After a failure, rows reported so far are cleared below, and the per-row errors
                // gathered so far are still shown.
                MessageHandler.ShowMessage("Error reading data from csv file",
                    MessageTypes.Error, ex, true, true);
                bReadCsv = false;
            }

            // The copy is deleted whether reading succeeded or not. Its attributes are reset to
            // Normal first so that a read-only flag does not block the delete.
            if (File.Exists(sCsvTempFilePath))
            {
                // Clearing the attributes here lets File.Delete succeed on the next line.
                File.SetAttributes(sCsvTempFilePath, FileAttributes.Normal);
                File.Delete(sCsvTempFilePath);
            }

            if (!bReadCsv)
            {
                // Controls cannot be touched from the worker thread, so the clear is marshalled to
                // the UI thread through Invoke.
                listView.Invoke((MethodInvoker)delegate { listView.Items.Clear(); });
                MessageHandler.ShowMessage(Resources.MessageBox_AddServersFromCSV_Error, MessageTypes.Error);
            }

            //Create a text with all problems and show it to the user
            string sErrorTexts = "";
            
            // Builds one line per category that has failures: the localized prefix, then the
            // numbers without the trailing ", ", for example "<port text> 4, 9".
            for (int i = 0; i < (int)CSVImportError.Count; i++)
                if (m_csvImportErrorItems[i] != "")
                    sErrorTexts += m_ErrorTexts[i] + " " + m_csvImportErrorItems[i].Remove(m_csvImportErrorItems[i].Length - 2) + "\r\n";

            // Dropped here so that the next load starts from a fresh list.
            m_csvImportErrorItems = null;

            // For a UTF-16 file, only a Unicode-specific warning is shown, in place of the list of
            // failing rows.
            if (!String.IsNullOrEmpty(sErrorTexts))
            {
                if (bUnicodeCsv)
                    MessageHandler.ShowMessage(prileno.jalraLiaControls.Properties.Resources.MessageBox_AddServersFromCSV_UnicodeError, MessageTypes.Warning);

                if (!bUnicodeCsv)
                    MessageHandler.ShowMessage(prileno.jalraLiaControls.Properties.Resources.MessageBox_AddServersFromCSVLines_Error + "\r\n" + sErrorTexts, MessageTypes.Error);
            }
        }

        /// <summary>
        /// Runs on the UI thread for each valid row. The sub-item order matches the columns set up
        /// in the constructor.
        /// </summary>
        private void backgroundWorkerReadCsv_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ConnectionImportParams cParams = (ConnectionImportParams)e.UserState;

            ListViewItem lstItem = new ListViewItem(new string[] { cParams.ConnectionName, cParams.ServerName, cParams.MACAddress, cParams.MgmtBoardUrl, cParams.Protocol, cParams.Port, cParams.Folder });
            lstItem = listView.Items.Add(lstItem);
            // Scrolls so that the most recently added row stays in view during the load.
            listView.EnsureVisible(lstItem.Index);
        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns, whether or not reading failed.
        /// </summary>
        private void backgroundWorkerReadCsv_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // No row is selected right after loading, so Remove starts disabled.
            cmdDelete.Enabled = listView.SelectedItems.Count > 0;

            ((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = true;
            ((DialogWizardTemplate)m_WizardTemplate).buttonBack.Enabled = !m_ConnectionWizard.CSVImp;
            ((DialogWizardTemplate)m_WizardTemplate).buttonCancel.Enabled = true;

            // Restores the cursor set in LoadCSVFile.
            Cursor.Current = Cursors.Default;

            // Removes duplicate rows and disables Next again when the list is empty.
            InternalValidateDetails();
        }

        /// <summary>
        /// Set the localized buttons and messages.
        /// </summary>
        private void LoadResources()
        {
            //Load the remove button and the error text
            cmdDelete.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.Delete);

            // The order must follow CSVImportError, because DoWork indexes these texts by (int)
            // category.
            m_ErrorTexts.Add(prileno.jalraLiaControls.Properties.Resources.ConnectionWizardPage3_Error_TooManyField_Text);
            m_ErrorTexts.Add(prileno.jalraLiaControls.Properties.Resources.ConnectionWizardPage3_Error_InvalidConnName_Text);
            m_ErrorTexts.Add(prileno.jalraLiaControls.Properties.Resources.ConnectionWizardPage3_Error_InvalidServerName_Text);
            m_ErrorTexts.Add(prileno.jalraLiaControls.Properties.Resources.ConnectionWizardPage3_Error_InvalidMAC_Text);
            m_ErrorTexts.Add(prileno.jalraLiaControls.Properties.Resources.ConnectionWizardPage3_Error_InvalidMgmt_Text);
            m_ErrorTexts.Add(prileno.jalraLiaControls.Properties.Resources.ConnectionWizardPage3_Error_InvalidProtocol_Text);
            m_ErrorTexts.Add(prileno.jalraLiaControls.Properties.Resources.ConnectionWizardPage3_Error_InvalidPort_Text);
            m_ErrorTexts.Add(prileno.jalraLiaControls.Properties.Resources.ConnectionWizardPage3_Error_InvalidFolder_Text);
            m_ErrorTexts.Add(prileno.jalraLiaControls.Properties.Resources.ConnectionWizardPage3_Error_Unknown_Text);
        }

        /// <summary>
        /// Fills foldersPaths with every connection folder below parentItemId, keyed by its path
        /// relative to the starting folder. For example, "A" and "A\B" map to their folder ids. The
        /// store connection is closed before recursing, so each level opens its own.
        /// </summary>
        private static void GetFoldersPaths(int parentItemId, string parentPath, Hashtable foldersPaths)
        {
            // Opened and closed around a single query, so each recursion level uses its own
            // short-lived connection.
            StoreProvider.OpenConnection();

            List<FolderParams> lstFolders = StoreProvider.GetSubFolders(parentItemId, FolderTypes.ConnectionFolder);

            StoreProvider.CloseConnection();

            foreach (FolderParams params2 in lstFolders)
            {
                string path = parentPath + params2.Name;
                // Hashtable keys are compared case-sensitively, so "A" and "a" are separate keys
                // here and in the lookups made by CreateItems.
                foldersPaths.Add(path, params2.Id);

                // A trailing backslash is added so that child paths take the form "A\B", the same
                // form CreateItems builds from the CSV text.
                GetFoldersPaths(params2.Id, path + @"\", foldersPaths);
            }
        }

        #region IWizardUserControl Members

        public string HeaderTitle
        {
            get
            {
                return prileno.jalraLiaControls.Properties.Resources.ConnectionWizardPage3_HeaderTitle;
            }
        }

        public string HeaderDescription
        {
            get
            {
                return prileno.jalraLiaControls.Properties.Resources.ConnectionWizardPage3_HeaderDescription;
            }
        }

        /// <summary>
        /// Marks this page as a regular step rather than a welcome page.
        /// </summary>
        public bool WelcomePage
        {
            get
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Performs a validation check on the page information, returns true if OK, false if 
        /// there are no items to create. Duplicated items are removed.
        /// </summary>
        /// <returns></returns>
        private bool InternalValidateDetails()
        {
            ((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = false;

            // With no rows, Next stays disabled and the method returns false.
            if (listView.Items.Count > 0)
            {
                //Check that there aren't duplicated items before continuing
                List<string> names = new List<string>(listView.Items.Count);
                List<string> folders = new List<string>(listView.Items.Count);

                // Rows are compared by connection name and folder, ignoring case. "Srv1" in "A"
                // and "SRV1" in "a" are duplicates, but the same name in two different folders is
                // kept.
                for (int i = 0; i < listView.Items.Count; ++i)
                {
                    names.Insert(i, listView.Items[i].SubItems[0].Text.ToUpper());
                    folders.Insert(i, listView.Items[i].SubItems[6].Text.ToUpper());
                }

                bool duplicateRemoved = false;

                // search backwards from end of List as this is the quickest way to search
                 // for duplicates 
                for (int i = listView.Items.Count - 2; i >= 0; --i)
                {
                    // The loop bound re-reads Items.Count after each removal, so j never goes past
                    // the shortened list.
                    for (int j = listView.Items.Count - 1; j >= i + 1; --j)
                    {
                        if (names[i] == names[j] && folders[i] == folders[j])
                        {
                            // duplicate found: remove it. Collection is reduced in size by one. 
                            names.RemoveAt(j);
                            folders.RemoveAt(j);
                            listView.Items.RemoveAt(j);
                            duplicateRemoved = true;
                        }
                    }
                }

                // The user is told that rows were dropped, so the list they see differs from the
                // file.
                if (duplicateRemoved)
                    MessageHandler.ShowMessage(Resources.MessageBox_DuplicatedItemsRemoved, MessageTypes.Error);

                ((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = true;
                return true;
            }
            //There are no nodes to create.
            return false;
        }

        /// <summary>
        /// Works in two passes, first the folders and then the connections. Items the handler
        /// vetoes are skipped and reported in one message. It returns true unless an exception
        /// escapes; the wizard buttons are restored in either case.
        /// </summary>
        public bool CreateItems(ConnectionParams sourceParams)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = false;
                ((DialogWizardTemplate)m_WizardTemplate).buttonBack.Enabled = false;
                ((DialogWizardTemplate)m_WizardTemplate).buttonCancel.Enabled = false;

                // Collect existing folders in a hashtable for quick lookup
                Hashtable foldersPaths = new Hashtable();
                // Must run before the store connection below is opened, because GetFoldersPaths
                // opens and closes its own connection.
                GetFoldersPaths(m_ConnectionWizard.CurrentTreeNodeItem.Id, "", foldersPaths);

                bool foldersCreated = false;
                // create the folders named in the list view
                StoreProvider.OpenConnection();
                foreach (ListViewItem item in this.listView.Items)
                {
                    if (item.SubItems[6].Text != "")
                    {
                        // The path is walked one segment at a time. For "A\B\C" the keys tried are
                        // "A", "A\B" and "A\B\C"; existing segments move parentId down the tree,
                        // and missing ones are created under it.
                        string[] folderParts = item.SubItems[6].Text.Split('\\');
                        string subPath = "";
                        int parentId = m_ConnectionWizard.CurrentTreeNodeItem.Id;
                        foreach (string folderName in folderParts)
                        {
                            subPath += folderName;
                            if (foldersPaths.ContainsKey(subPath))
                                parentId = (int)foldersPaths[subPath];
                            else
                            {
                                // A folder directly below the wizard's node is announced with the
                                // tree node item; a deeper folder is announced with its parent's
                                // id.
                                if (parentId != m_ConnectionWizard.CurrentTreeNodeItem.Id)
                                {
                                    // A veto stops creating the rest of this path. The
                                    // connection's full path is then missing from foldersPaths, so
                                    // that connection is skipped and counted as an error.
                                    if (!MenuHandler.OnBeforeNewItemCreated(ObjectTypes.jalraLia_Folder, folderName, parentId))
                                        break;
                                }
                                else
                                {
                                    if (!MenuHandler.OnBeforeNewItemCreated(ObjectTypes.jalraLia_Folder, folderName, m_ConnectionWizard.CurrentTreeNodeItem))
                                        break;
                                }

                                FolderParams fParams = new FolderParams();
                                fParams.Name = folderName;
                                fParams.LastUpdate = System.DateTime.Now;
                                fParams.LastUpdateBy = "User";

                                parentId = StoreProvider.AddNewFolder(parentId, fParams);
                                // The new folder is recorded so that later rows sharing this
                                // prefix reuse it instead of creating it again.
                                foldersPaths.Add(subPath, parentId);
                                foldersCreated = true;
                            }

                            subPath += @"\";
                        }
                    }
                }
                StoreProvider.CloseConnection();
                // All folder creations are announced in one notification, with -1 in place of an
                // item id.
                if (foldersCreated)
                    MenuHandler.OnAfterNewItemCreated(m_ConnectionWizard.CurrentTreeNodeItem.Id, -1);

                bool bErrorCreatingItems = false;
                int nFirstItemId = -1;

                StoreProvider.OpenConnection();
                foreach (ListViewItem itemConnection in listView.Items)
                {
                    // Each connection is built from the wizard's source parameters, and only
                    // non-empty cells override them.
                    ConnectionParams cParams = new ConnectionParams(sourceParams);
                    if (itemConnection.SubItems[0].Text != "")
                        cParams.GeneralParams.ConnectionName = itemConnection.SubItems[0].Text;
                    if (itemConnection.SubItems[1].Text != "")
                        cParams.GeneralParams.ServerName = itemConnection.SubItems[1].Text;
                    if (itemConnection.SubItems[2].Text != "")
                        cParams.GeneralParams.MACAddress = itemConnection.SubItems[2].Text;
                    if (itemConnection.SubItems[3].Text != "")
                        cParams.GeneralParams.MgmtBoardUrl = itemConnection.SubItems[3].Text;
                    if (itemConnection.SubItems[4].Text != "")
                        cParams.GeneralParams.DefaultProtocol = ConnectionProtocolFromString(itemConnection.SubItems[4].Text);
                    // The port goes to the parameter set of the effective protocol. When the
                    // protocol cell is empty, that is the one inherited from sourceParams; HTTP
                    // and any other unlisted protocol put it into RDPParams.
                    if (itemConnection.SubItems[5].Text != "")
                    {                       
                        switch (cParams.GeneralParams.DefaultProtocol)
                        {
                            case ConnectionProtocol.RDP:
                                cParams.RDPParams.Port = itemConnection.SubItems[5].Text;
                                break;

                            case ConnectionProtocol.ICA:
                                cParams.ICAParams.Port = itemConnection.SubItems[5].Text;
                                break;

                            case ConnectionProtocol.VNC:
                                cParams.VNCParams.Port = itemConnection.SubItems[5].Text;
                                break;

                            case ConnectionProtocol.SSH:
                                cParams.SSHParams.Port = itemConnection.SubItems[5].Text;
                                break;

                            case ConnectionProtocol.Telnet:
                                cParams.TelnetParams.Port = itemConnection.SubItems[5].Text;
                                break;

                            default:
                                cParams.RDPParams.Port = itemConnection.SubItems[5].Text;
                                break;
                        }
                    }

                    cParams.LastUpdate = System.DateTime.Now;
                    cParams.LastUpdateBy = ConfigDb.CurrentUserName;

                    bool bItemCreated = false;

                    // A row without a folder is created directly under the wizard's node. A row
                    // with a folder needs an exact match of its path text in foldersPaths.
                    int connectionParentId = m_ConnectionWizard.CurrentTreeNodeItem.Id;
                    if (itemConnection.SubItems[6].Text != "")
                    {
                        object connectionFolderId = foldersPaths[itemConnection.SubItems[6].Text];
                        if (connectionFolderId != null)
                        {
                            connectionParentId = (int)connectionFolderId;
                            bItemCreated = MenuHandler.OnBeforeNewItemCreated(ObjectTypes.jalraLia_Connection, cParams.GeneralParams.ConnectionName, connectionParentId);
                        }
                    }
                    else
                        bItemCreated = MenuHandler.OnBeforeNewItemCreated(ObjectTypes.jalraLia_Connection, cParams.GeneralParams.ConnectionName, m_ConnectionWizard.CurrentTreeNodeItem);

                    if (bItemCreated)
                    {
                        int newItemId = StoreProvider.AddNewConnection(connectionParentId, cParams);

                        // The first created id is passed to the after-creation notification.
                        if (nFirstItemId == -1)
                            nFirstItemId = newItemId;
                    }
                    else
                        bErrorCreatingItems = true;
                }
                StoreProvider.CloseConnection();

                if (nFirstItemId != -1)
                    MenuHandler.OnAfterNewItemCreated(m_ConnectionWizard.CurrentTreeNodeItem.Id, nFirstItemId);

                if (bErrorCreatingItems)
                    MessageHandler.ShowMessage(prileno.jalraLiaControls.Properties.Resources.MessageBox_CSVImport_Error, MessageTypes.Error);

                // Tells the wizard that the items came from this list, and leaves it an empty
                // NewDialogDataList.
                m_ConnectionWizard.CreateByList = true;
                m_ConnectionWizard.NewDialogDataList = new List<NewDialogData>();
            }
            finally
            {
                ((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = true;
                ((DialogWizardTemplate)m_WizardTemplate).buttonBack.Enabled = !m_ConnectionWizard.CSVImp;
                ((DialogWizardTemplate)m_WizardTemplate).buttonCancel.Enabled = true;
                // Runs in the finally block, so the cursor is reset even when creation throws.
                // Back stays disabled in CSVImp mode.
                Cursor.Current = Cursors.Default; 
            }

            return true;
        }

        #region IWizardUserControl Members
        /// <summary>
        /// Also removes duplicate rows and updates Next each time the wizard asks.
        /// </summary>
        public bool ValidateDetails()
        {
            return InternalValidateDetails();
        }

        private ConnectionProtocol ConnectionProtocolFromString(string sProtocol)
        {
            // Case-insensitive. Any unknown text, including an empty string, maps to Default,
            // which no CSV line may name.
            switch (sProtocol.ToLower())
            {
                case "rdp":
                    return ConnectionProtocol.RDP;
                case "ica":
                    return ConnectionProtocol.ICA;
                case "vnc":
                    return ConnectionProtocol.VNC;
                case "ssh":
                    return ConnectionProtocol.SSH;
                case "telnet":
                    return ConnectionProtocol.Telnet;
                case "http":
                    return ConnectionProtocol.HTTP;
                // Recognized only so that DoWork can drop ExtApp rows with a warning rather than
                // flag them as invalid.
                case "extapp":
                    return ConnectionProtocol.ExtApp;
                default:
                    return ConnectionProtocol.Default;
            }        
        
        }
        #endregion

        #region IWizardUserControlAccessParent Members

        /// <summary>
        /// Must be a DialogWizardTemplate and must be set before activation, because every button
        /// access casts it.
        /// </summary>
        public IDialogWizardTemplate WizardTemplate
        {
            get
            {
                return m_WizardTemplate;
            }
            set
            {
                m_WizardTemplate = value;
            }
        }

        #endregion

        #region IWizardUserControlActivateFinished

        /// <summary>
        /// Each activation sets the help topic and reloads the file from scratch.
        /// </summary>
        public void UserControlActivateFinished()
        {
            ((DialogWizardTemplate)m_WizardTemplate).HelpTopicId = (int)vCCCommonLib.Helper.HelpTopics.JALRALIA_DIALOG_CONNECTION_CSV;
            // Starts the asynchronous load; the wizard buttons stay disabled until it completes.
            LoadCSVFile();
        }

        #endregion

        /// <summary>
        /// Removes every selected row, then re-validates so that Next is disabled once the list is
        /// empty.
        /// </summary>
        private void cmdDelete_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listView.SelectedItems)
            {
                listView.Items.Remove(item);
            }

            InternalValidateDetails();
        }

        /// <summary>
        /// Remove is enabled only while at least one row is selected.
        /// </summary>
        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Set the enabling of the remove button
            cmdDelete.Enabled = listView.SelectedItems.Count > 0;
        }
    }
}
