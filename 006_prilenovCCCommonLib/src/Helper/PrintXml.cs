/*
 * Renders tab-page print lines as an XML document, styled by XSL and CSS files fetched from the
 * database, and opens it in Internet Explorer. The one-argument PrintDocument overloads load the
 * three style files and the keep-files preference, then call the five-argument overload, which
 * writes the styles into a Printouts folder under the temp directory, names a new XML file and
 * calls BuildAndShowXml. That method turns the lines into printing/printdata elements and passes
 * the document to ShowXmlData, which saves it and opens it with ShowXmlWithIEControl. The file
 * paths, the list of written XML files and the keep flag are shared fields that
 * ieForAutomation_OnQuit later reads to delete the files.
 */
using System;
using System.Collections.Generic;
using System.Text;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCAPI.TabPage ;
using System.Xml;
using SHDocVw;
using System.IO;


namespace prileno.vCCCommonLib.Helper
{
    public partial class PrintXml
    {
        SHDocVw.InternetExplorer ieForAutomation;
        /// <summary>
        /// Gains one path per five-argument PrintDocument call and is emptied only in
        /// ieForAutomation_OnQuit, so several printouts can pile up before cleanup.
        /// </summary>
        List<string> xmlFiles;
        string xmlPath;
        string cssFile;
        string cssPrintFile;
        string xslFile;
        bool keepXmlFileAfterShowing;
        /// <summary>
        /// Reset to 0 per print and raised once per line written, across all inner lists; e.g.
        /// lists of 3 and 2 lines leave it at 5.
        /// </summary>
        int m_CountOfLines;

        private static byte[] GetPrintFile(FileTypes type)
        {
            try
            {
                // Only the first row of the first table is used, and its FileData column must hold
                // a byte array; no rows, a database failure or another type all end in the catch.
                System.Data.DataSet ds = FilesDb.GetFile(GetDbProvider.GetProvider(), type);
                System.Data.DataRow row = ds.Tables[0].Rows[0];
                return (byte[])row["FileData"];
            }
            catch (Exception e)
            {
                vCCException.LogError(vCCExceptionType.Error, e, vCCExceptionSource.vCC, "Error while reading the print stylesheet files. Import the necessary stylesheets and try again.", true);
                // Null tells the caller the file could not be read; the error is already logged at
                // this point.
                return null;
            }
        }

        /// <summary>
        /// Prints a list of printline lists
        /// </summary>
        /// <param name="list"></param>
        public void PrintDocument(List<List<TabPagePrintLine>> list)
        {
            // The three files are loaded in the order xsl, css, print css. If any of them is null
            // the error has already been logged and nothing is printed.
            byte[] xslBytes = null;
            byte[] cssBytes = null;
            byte[] cssPrintBytes = null;
            try
            {
                xslBytes = GetPrintFile(FileTypes.DefaultXsl);
                cssBytes = GetPrintFile(FileTypes.DefaultCss);
                cssPrintBytes = GetPrintFile(FileTypes.DefaultPrintCss);
                if (xslBytes == null || cssBytes == null || cssPrintBytes == null)
                {
                    return;
                }
                // The keep-files preference decides whether ieForAutomation_OnQuit later deletes
                // the generated XML files.
                PrintDocument(list, GetPreferences.GetValueAsBoolean(PreferencesTypes.PrintingKeepFiles, false), cssBytes, cssPrintBytes, xslBytes);
            }
            finally
            {
                if (xslBytes != null)
                {
                    xslBytes = null;
                }
                if (cssBytes != null)
                {
                    cssBytes = null;
                }
                if (cssPrintBytes != null)
                {
                    cssPrintBytes = null;
                }
                // The caller's lists are emptied whatever the outcome, including the early return
                // and any exception from the inner overload, so callers must not reuse them after
                // printing.
                if (list != null)
                {
                    foreach (List<TabPagePrintLine> tlist in list)
                    {
                        if (tlist != null)
                        {
                            tlist.Clear();
                        }
                    }
                    list.Clear();
                }
            }
        }

        public void PrintDocument(List<TabPagePrintLine> list)
        {
            // The single list becomes the only page, so it gets pagebreak 0 and is emptied
            // afterwards like any list passed to the other overload.
            List<List<TabPagePrintLine>> myArray = new List<List<TabPagePrintLine>>();
            myArray.Add(list);
            PrintDocument(myArray);
        }

        public void PrintDocument(List<List<TabPagePrintLine>> array, bool keepFileAfterViewing, byte[] cssBytes, byte[] cssPrintBytes, byte[] xslBytes)
        {
            m_CountOfLines = 0;
            // The folder and style file names are the same on every call, so each print overwrites
            // the style files of the previous one.
            xmlPath = Environment.GetEnvironmentVariable("temp") + "\\Printouts";
            cssFile = xmlPath + "\\default.css";
            cssPrintFile = xmlPath + "\\defaultprint.css";
            xslFile = xmlPath + "\\default.xsl";
            keepXmlFileAfterShowing = keepFileAfterViewing;
            char[] chars;
            // create Temp folder if not exists
            if (!Directory.Exists(xmlPath))
            {
                Directory.CreateDirectory(xmlPath);
            }
            UTF8Encoding encoding = new UTF8Encoding();

            // always update css and xsl files
            if (File.Exists(cssFile))
            {
                // Clearing the attributes first lets Delete succeed on a read-only file left from
                // an earlier run.
                File.SetAttributes(cssFile, FileAttributes.Normal);
                File.Delete(cssFile);
            }
            // The stored bytes are decoded as UTF-8 and written back through CreateText, which
            // also writes UTF-8.
            chars = encoding.GetChars(cssBytes);
            StreamWriter sw = File.CreateText(cssFile);
            sw.Write(new string(chars));
            sw.Close();

            if (File.Exists(cssPrintFile))
            {
                File.SetAttributes(cssPrintFile, FileAttributes.Normal);
                File.Delete(cssPrintFile);
            }
            chars = encoding.GetChars(cssPrintBytes);
            sw = File.CreateText(cssPrintFile);
            sw.Write(new string(chars));
            sw.Close();

            if (File.Exists(xslFile))
            {
                File.SetAttributes(xslFile, FileAttributes.Normal);
                File.Delete(xslFile);
            }
            chars = encoding.GetChars(xslBytes);
            sw = File.CreateText(xslFile);
            sw.Write(new string(chars));
            sw.Close();

            // Machine name plus tick count gives each print its own file, e.g. machine PC1 at tick
            // 52000 yields Printouts\PC1_52000.xml.
            string xmlFile = xmlPath + "\\" + Environment.MachineName + "_" + Environment.TickCount + ".xml";
            if (xmlFiles == null)
            {
                xmlFiles = new List<string>();
            }
            xmlFiles.Add(xmlFile);
            // The xsl path passed here is the one the XML will reference in its xml-stylesheet
            // instruction.
            BuildAndShowXml(array, xslFile, xmlFile);
        }

        private void ShowXmlData(XmlDataDocument xmlData, string tempFile)
        {
            bool hasXsl = false;
            foreach (XmlNode node in xmlData.ChildNodes)
            {
                // Only top-level nodes are scanned; a document without an xml-stylesheet
                // instruction is neither written nor shown, and BuildAndShowXml always adds one,
                // so on that path the check passes.
                if (node.NodeType == XmlNodeType.ProcessingInstruction && node.Name == "xml-stylesheet")
                {
                    hasXsl = true;
                    break;
                }
            }
            // Showing depends on the write succeeding; a failed write ends here with no message.
            if (hasXsl && WriteTempXml(tempFile, xmlData))
            {
                ShowXmlWithIEControl(tempFile, true);
            }
        }

        private void BuildAndShowXml(List<List<TabPagePrintLine>> myArray, string xslFileName, string tempFile)
        {

            XmlProcessingInstruction xmlInst;
            XmlDataDocument xmlData = new XmlDataDocument();
            if (xmlData.HasChildNodes)
            {
                xmlData.RemoveAll();
            }
            xmlInst = xmlData.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
            xmlData.AppendChild(xmlInst);
            // The href is the full local path of default.xsl, so the saved XML renders only while
            // that file exists, and ieForAutomation_OnQuit deletes it.
            xmlInst = xmlData.CreateProcessingInstruction("xml-stylesheet", "type=\"text/xsl\" href=\"" + xslFileName + "\"");
            xmlData.AppendChild(xmlInst);
            XmlNode nodeXml = xmlData.CreateNode(XmlNodeType.Element, "printing", string.Empty);
            xmlData.AppendChild(nodeXml);
            for (int i=0; i < myArray.Count; i++)
            {
                // Write data
                XmlNode myNode;
                XmlNode parentNode;
                List<TabPagePrintLine> imyArray = myArray[i];
                parentNode = xmlData.CreateNode(XmlNodeType.Element, "printdata", string.Empty);
                // LastChild is the printing element appended just above, so every printdata lands
                // under that single root.
                xmlData.LastChild.AppendChild(parentNode);
                for (int x = 0; x < imyArray.Count; x++)
                {
                    // Only the first line of each inner list adds a pagebreak: 0 for the first
                    // list, 1 for every later one, so the stylesheet can break pages between
                    // lists; an empty list gets an empty printdata with no pagebreak.
                    if (x == 0)
                    {
                        myNode = xmlData.CreateNode(XmlNodeType.Element, "pagebreak", string.Empty);
                        if (i == 0)
                        {
                            myNode.InnerText = "0";
                        }
                        else
                        {
                            myNode.InnerText = "1";
                        }
                        parentNode.AppendChild(myNode);

                    }
                    // A header line yields header/headertext holding only Value; any other line
                    // yields items holding item (Parameter), value and option, the option being
                    // LineOption written as its integer.
                    if (imyArray[x].IsHeaderLine)
                    {
                        parentNode.AppendChild(xmlData.CreateNode(XmlNodeType.Element, "header", string.Empty));
                        myNode = xmlData.CreateNode(XmlNodeType.Element, "headertext", string.Empty);
                        myNode.InnerText = imyArray[x].Value;
                        parentNode.LastChild.AppendChild(myNode);
                    }
                    else
                    {
                        myNode = xmlData.CreateNode(XmlNodeType.Element, "items", string.Empty);
                        parentNode.AppendChild(myNode);
                        myNode = xmlData.CreateNode(XmlNodeType.Element, "item", string.Empty);
                        myNode.InnerText = imyArray[x].Parameter;
                        parentNode.LastChild.AppendChild(myNode);
                        myNode = xmlData.CreateNode(XmlNodeType.Element, "value", string.Empty);
                        myNode.InnerText = imyArray[x].Value;
                        parentNode.LastChild.AppendChild(myNode);
                        myNode = xmlData.CreateNode(XmlNodeType.Element, "option", string.Empty);
                        myNode.InnerText = ((int)imyArray[x].LineOption).ToString();
                        parentNode.LastChild.AppendChild(myNode);
                    }
                    m_CountOfLines += 1;
                }
            }
            ShowXmlData(xmlData, tempFile);
        }

        bool WriteTempXml(string tempFile, XmlDataDocument xmlData)
        {
            try
            {
                StreamWriter sw = File.CreateText(tempFile);
                // InnerXml includes the processing instructions, so the file carries the
                // declaration and the stylesheet link; any exception yields false without logging.
                sw.Write(xmlData.InnerXml);
                sw.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        void ShowXmlWithIEProcess(string tempFile)
        {
	      System.Diagnostics.ProcessStartInfo startInfo = null;
	      if (startInfo == null)
	      {
		    startInfo = new System.Diagnostics.ProcessStartInfo();
	      }            
	      // The file path is the only argument, handed through the shell to iexplore.exe in a
	      // normal window with no error dialog.
	      startInfo.Arguments = tempFile;            
	      startInfo.ErrorDialog = false;
            startInfo.FileName = "iexplore.exe";
            startInfo.UseShellExecute = true;
            startInfo.Verb = "OPEN";                        
	      startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
	      System.Diagnostics.Process.Start(startInfo);
        }

        void ieForAutomation_OnQuit()
        {
            // The XML files are removed unless the keep flag from the most recent print is set.
            ieForAutomation = null;

            if (!keepXmlFileAfterShowing)
            {
                for (int i = 0; i < xmlFiles.Count; i++)
                {
                    File.Delete(xmlFiles[i]);
                }
            }
            // Style files are deleted regardless of the keep flag, so kept XML files point at a
            // missing stylesheet until the next print rewrites it.
            if (File.Exists(cssFile))
            {
                File.Delete(cssFile);
            }
            if (File.Exists(cssPrintFile))
            {
                File.Delete(cssPrintFile);
            }
            if (File.Exists(xslFile))
            {
                File.Delete(xslFile);
            }
            // Cleared even when the files were kept, so a later quit never deletes those kept
            // files.
            xmlFiles.Clear();
        }
    }
}
