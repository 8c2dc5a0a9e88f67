using System;
using System.Windows.Forms;

namespace prileno.vCCCommonLib.Helper
{
    public partial class PrintXml
    {
        /// <summary>
        /// Shows the XML file (which the browser transforms with its stylesheet) in a window with
        /// a browser control, from which it can be printed. Closing the window does the same
        /// clean-up as quitting the browser.
        /// </summary>
        /// <param name="xmlFile">the XML file to show</param>
        /// <param name="maximized">if true the window opens maximized</param>
        void ShowXmlWithIEControl(string xmlFile, bool maximized)
        {
            Form viewer = new Form();
            viewer.Text = System.IO.Path.GetFileName(xmlFile);
            viewer.Width = 800;
            viewer.Height = 600;
            if (maximized)
                viewer.WindowState = FormWindowState.Maximized;

            WebBrowser browser = new WebBrowser();
            browser.Dock = DockStyle.Fill;
            viewer.Controls.Add(browser);
            viewer.FormClosed += delegate(object sender, FormClosedEventArgs e) { ieForAutomation_OnQuit(); };

            viewer.Show();
            browser.Navigate(new Uri(System.IO.Path.GetFullPath(xmlFile)));
        }
    }
}
