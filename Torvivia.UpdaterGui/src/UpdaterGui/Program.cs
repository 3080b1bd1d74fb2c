/*
 * Checks for two arguments, the status file path and an executable to start, and runs MainForm
 * until it is closed. Only when the final code is NoUpdateNeeded or UpdateDone does it delete the
 * status file and start the executable, and failures in either step are ignored.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Torvivia.UpdaterGui
{
    internal static class Program
    {
        internal static string LogFilePath;

        [STAThread]
        private static void Main(string[] args)
        {
            // Any other argument count ends the program without showing a window.
            if (args == null || args.Length != 2)
            {
                return;
            }

            LogFilePath = args[0];
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var mainForm = new MainForm();
            Application.Run(mainForm);
            // After an error, or when the window was closed before a final code, the status file
            // stays in place and nothing is started.
            if (mainForm.StatusCode != MainForm.NoUpdateNeeded && mainForm.StatusCode != MainForm.UpdateDone)
            {
                return;
            }

            // remove the log file 
            try
            {
                File.Delete(LogFilePath);
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch
            {
            }

            // start the executable
            try
            {
                Process.Start(args[1]);
            }
            catch
            {
            }
        }
    }
}
