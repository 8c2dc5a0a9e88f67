using System;
using System.Diagnostics;


namespace prileno.CommonLib.Helper
{
    public static class StartProcess
    {
        /// <summary>
        /// Startet eine Url in einem neuen Prozess, schließt danach den Prozess
        /// damit keine Hanging-Prozesse entstehen.
        /// </summary>
        public static void StartUrlProcess(string url)
        {
            Process p = null;
            try
            {
                // Shell execute opens the URL with its registered handler. Start failures are
                // swallowed.
                p = new Process();
                p.StartInfo.ErrorDialog = false;
                p.StartInfo.FileName = url;
                p.StartInfo.UseShellExecute = true;
                p.StartInfo.CreateNoWindow = true;
                p.Start();
            }
            catch (Exception)
            {
                
            }
            finally
            {
                // Close releases the process handle; it does not end the started program.
                p.Close();
            }
        }
    }
}
