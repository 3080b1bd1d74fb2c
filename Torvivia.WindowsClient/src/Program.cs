/*
 * Starts the Windows client as a single instance per user name: a named mutex decides whether this
 * process runs the UI or hands its command-line arguments to the window of an instance already
 * running in the same session. The running instance registers the imaging components, shows the
 * intro form, loads settings and the logger, starts background initialisation, loads resource
 * strings and then repeats server selection and logon until the user logs on or cancels. After
 * logon it loads per-server, per-user image caches and runs MainForm. On exit it uploads changes,
 * logs off, saves caches, settings and changed strings, then asks background threads to stop.
 */
using LanbeVo;
using LorvoMex;
using ZALVITRO.TSLogging;
using ZALVITRO.Utilities;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Torvivia.WindowsClient
{
    static partial class Program
    {
        #region Fields

        /// <summary>
        /// Command-line arguments kept for HandleArgs; the first element is the command, and the
        /// rest are written to a hand-over file.
        /// </summary>
        private static string[] _args;

        #endregion

        #region Properties

        internal static MainForm MainForm;

        internal static bool UseDefaultWebproxy;
        
        internal static TorviviaServiceReference.TorviviaServerInfo ServerInfo;

        internal static bool WebLinksEnabled;

        internal static bool EmailRegistrationEnabled;

        internal static bool PromotionCodesExists;
        
        internal static string[] EMailAttachmentBlackList;

        internal static string[] EMailAttachmentWhiteList;

        internal static TorviviaServiceReference.TorviviaServerType ServerType;

        internal static string ServiceKey { get; set; }

        /// <summary>
        /// Write-only: sets both culture and UI culture, but only for the calling thread, and
        /// passes the culture's name to ResourceStrings.
        /// </summary>
        internal static CultureInfo CurrentCulture
        {
            set
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = value;
                ResourceStrings.CurrentCulture = value.Name;
            }
        }

        internal static TSLogger Logger { get; private set; }

        internal static IntroForm IntroForm { get; private set; }

        internal static string DesktopPath { get; private set; }
        
        /// <summary>
        /// True only while a MainForm exists that is neither disposed nor in design mode, so it is
        /// false before logon and after the main window has been disposed.
        /// </summary>
        internal static bool ExecutionMode
        {
            get
            {
                return MainForm != null && !MainForm.IsDisposed && !MainForm.InDesignMode;
            }
        }

        #endregion

        #region Methods

        [STAThread]
        static void Main(string[] args)
        {
            _args = args;
            // No synchronization context on the UI thread: under Mono an HTTP request awaits its answer
            // on the context of the thread that sent it, and a service call on the UI thread then waits
            // for an answer that waits for the UI thread (until the call's timeout).
            WindowsFormsSynchronizationContext.AutoInstall = false;
            
            bool mutexCreatedNew;
            
            // The mutex name includes the user name, so each user account gets its own instance
            // and other accounts do not block this one; it is held until the using block ends,
            // after shutdown.
            using (Mutex mutex = new Mutex(true, "Torvivia_" + Environment.UserName, out mutexCreatedNew))
            {
                if (mutexCreatedNew)
                {
                    try
                    {
                        RegisterExternalComponents();

                        Application.EnableVisualStyles();
                        Application.SetCompatibleTextRenderingDefault(false);
                        
                        // The intro form must exist before Logon runs, because SelectServer and
                        // LogonDialog use it as their owner.
                        IntroForm = new IntroForm();
                        IntroForm.Show();

                        TorviviaClientSettings.Load();

                        #region Logger

                        // The logger needs LogsPath, so client settings must be loaded first, and
                        // it is handed to the exception class before anything logs through it.
                        Logger = TSLogger.Get(TorviviaClientSettings.LogsPath);
                        ClientExceptions.TorviviaClientException.Logger = Logger;

                        #endregion

                        // Init runs on a pool thread concurrently with the rest of startup, so its
                        // work may still be running while the logon dialogs are shown.
                        InitAsync();

                        Application.ThreadException += ApplicationOnThreadException;

                        TorviviaLocalSettings.Load();

                        new ClientExceptions.LogMessage("torvivia client started");
                        new ClientExceptions.LogMessage(String.Format("System info - OS: {0}", Environment.OSVersion.VersionString));

                        try
                        {
                            DesktopPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "torvivia");

                            // InitResources throws if strings.xml cannot be loaded; the catch
                            // below logs that and the client goes straight to shutdown without a
                            // logon dialog.
                            InitResources();

                            bool retryLogin = true;
                            bool logon = true;

                            // OK runs the main window and ends the loop, Cancel ends it, and any
                            // other result shows the dialogs again with firstCall set to false.
                            while (retryLogin)
                            {
                                switch (Logon(logon))
                                {
                                    case DialogResult.OK:
                                        {
                                            retryLogin = false;

                                            #region Caching

                                            // The user id is formatted with "N", 32 hex digits
                                            // without hyphens, so each server and user pair gets
                                            // its own folder holding the pi and li subfolders.
                                            var cacheBasePath = Path.Combine(TorviviaClientSettings.LocalApplicationPath, "previewcache", TorviviaClientSettings.SelectedTorviviaServerName,
                                                    LogonDialog.AuthenticatedUserId.ToString("N"));

                                            // CreateDirectory also creates missing parent folders
                                            // and does nothing when the folder already exists.
                                            Directory.CreateDirectory(cacheBasePath);

                                            string previewsCachePath = Path.Combine(cacheBasePath, "pi"),
                                            layersCachePath = Path.Combine(cacheBasePath, "li");

                                            TorviviaServiceReference.TorviviaContent.PreviewImageCache.Load(previewsCachePath);
                                            TorviviaServiceReference.TorviviaContent.LayerImageCache.Load(layersCachePath);

                                            #endregion

                                            // Blocks until the main window closes; all cleanup
                                            // below runs only after that.
                                            Application.Run((MainForm = new MainForm()));

                                            #region Caching

                                            // A TypeInitializationException from PersonalDesktop
                                            // is ignored so that logoff and cache saving still
                                            // take place.
                                            try
                                            {
                                                PersonalDesktop.AllContents.StopWatcher();
                                                PersonalDesktop.AllContents.UploadChanges(true);
                                            }
                                            catch (TypeInitializationException) { }

                                            // Logoff follows the upload of changes, and the caches
                                            // are saved to the same paths they were loaded from.
                                            ServiceClient.TorviviaServiceClient.LogOff(new TorviviaServiceReference.LogOffArg());
                                            TorviviaServiceReference.TorviviaContent.PreviewImageCache.Save(previewsCachePath);
                                            TorviviaServiceReference.TorviviaContent.LayerImageCache.Save(layersCachePath);

                                            #endregion

                                            break;
                                        }
                                    case DialogResult.Cancel:
                                        retryLogin = false;
                                        break;
                                    default:
                                        logon = false;
                                        break;
                                }
                            }
                        }
                        catch (Exception ex1)
                        {
                            ClientExceptions.TorviviaClientException.Log(ex1);

                            // A caught ThreadAbortException is raised again at the end of the
                            // catch block; ResetAbort cancels that so the saving and shutdown
                            // steps still run.
                            if (ex1 is ThreadAbortException)
                            {
                                Thread.ResetAbort();
                            }
                        }

                        try
                        {
                            Application.ThreadException -= ApplicationOnThreadException;

                            TorviviaClientSettings.Save();

                            // _resourcePath stays null only if InitResources never ran, and
                            // strings are written back only when ResourceStrings reports a change.
                            if (_resourcePath != null && ResourceStrings.Changed)
                            {
                                ResourceStrings.Save(_resourcePath);
                            }
                        }
                        catch (Exception ex2)
                        {
                            if (ex2 is ThreadAbortException)
                            {
                                Thread.ResetAbort();
                            }
                        }
                        finally
                        {
                            // Background threads are asked to stop here with false and again in
                            // the outer finally with true; the sleeps give them and the logger
                            // time to finish before the process ends.
                            BasicTools.RequestShutdownBackgroundThreads(null, new BasicTools.ShutdownBackgroundThreadsEventArgs(false));
                            Thread.Sleep(500);

                            new ClientExceptions.LogMessage("torvivia client finished");
                            Thread.Sleep(150);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (ex is ThreadAbortException)
                        {
                            Thread.ResetAbort();
                        }
                    }
                    finally
                    {
                        BasicTools.RequestShutdownBackgroundThreads(null, new BasicTools.ShutdownBackgroundThreadsEventArgs(true));

                        Thread.Sleep(350);
                    }
                }
                else
                {
                    // Another instance holds the mutex: look for other processes with this name in
                    // the same session and pass the arguments to a window of theirs, then return.
                    Process cp = Process.GetCurrentProcess();
                    
                    var cpId = cp.Id;
                    var cpSId = cp.SessionId;
                    
                    var name = cp.ProcessName;

                    // Only the strings are loaded, without default entries, so that the main
                    // window's title can be looked up.
                    InitResources(false);

                    bool p(Process process)
                    {
                        return (process.Id != cpId) && (process.SessionId == cpSId);
                    }

                    foreach (var process in Process.GetProcessesByName(name).Where(p))
                    {
                        var name2 = ResourceStrings.Get("MainForm.Headline");

                        var hWnd2 = IntPtr.Zero;

                        // Walks the top-level windows whose title equals that headline; each
                        // FindWindowEx call returns the next match after hWnd2, and IntPtr.Zero
                        // once none are left.
                        do
                        {
                            hWnd2 = FindWindowEx(IntPtr.Zero, hWnd2, null, name2);

                            int procId;

                            GetWindowThreadProcessId(hWnd2, out procId);

                            if (procId == process.Id)
                            {
                                // When HandleArgs sends no command, a fixed message is sent
                                // instead, which the receiving window handles.
                                if (!HandleArgs(hWnd2))
                                {
                                    SendMessage(hWnd2, 32769u, 0, 0);
                                }

                                // Only the first matching window owned by such a process is
                                // signalled.
                                return;
                            }

                        } while (!hWnd2.Equals(IntPtr.Zero));
                    }
                }
            }
        }

        /// <summary>
        /// The three steps run in order, so an exception in one skips the steps after it.
        /// </summary>
        private static void Init()
        {
            InitPrinterSettings();

            InitSendToSettings();

            DeleteOldLogFiles();
        }

        private static void InitAsync()
        {
            Task.Factory.StartNew(Init);
        }

        /// <summary>
        /// Registers the scanning and imaging libraries before any form is created; server editions
        /// of Windows get a different imaging and annotation registration than client editions.
        /// </summary>
        private static void RegisterExternalComponents()
        {
            Vintasoft.Twain.TwainGlobalSettings sett = new Vintasoft.Twain.TwainGlobalSettings();
            sett.Register("Example User",
                          "user@torvivia.example",
                          "<TWAIN_LICENSE_KEY>");

            if (WinApi.IsServerOs())
            {
                Vintasoft.Imaging.ImagingGlobalSettings.RegisterImaging(
                    "torvivia GmbH & Co KG",
                    "torvivia.example",
                    "<IMAGING_SERVER_LICENSE_KEY>");

                Vintasoft.Imaging.ImagingGlobalSettings.RegisterAnnotation(
                    "<ANNOTATION_SERVER_LICENSE_KEY>");
            }
            else
            {
                Vintasoft.Imaging.ImagingGlobalSettings.RegisterImaging(
                    "Example User",
                    "user@torvivia.example",
                    "<IMAGING_LICENSE_KEY>");

                Vintasoft.Imaging.ImagingGlobalSettings.RegisterAnnotation(
                    "<ANNOTATION_LICENSE_KEY>");
            }
        }

        /// <summary>
        /// Needs IntroForm to be set; afterwards the property is null.
        /// </summary>
        internal static void CloseIntroForm()
        {
            IntroForm.Close();
            IntroForm.Dispose();

            IntroForm = null;
        }

        /// <summary>
        /// The text is fixed German and English after the exception type and message, so it does
        /// not depend on resource strings being loaded; a TorviviaClientException is then created
        /// from the exception.
        /// </summary>
        private static void ApplicationOnThreadException(object s, ThreadExceptionEventArgs e)
        {
            MessageBox.Show(e.Exception.GetType() + Environment.NewLine + e.Exception.Message +
                            "\r\n\r\nEin Problem ist aufgetreten. Bitte melden Sie sich beim torvivia Support.\r\n\r\nAn error occured. Please contact the torvivia support.\r\n\r\nsupport@torvivia.example",
                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

            new ClientExceptions.TorviviaClientException(e.Exception, true);
        }

        /// <summary>
        /// A server selection that does not end with OK becomes Cancel; otherwise the logon
        /// dialog's own result is returned.
        /// </summary>
        private static DialogResult Logon(bool firstCall)
        {
            using (var selectServer = new SelectServer())
            {
                if (selectServer.ShowDialog(IntroForm, firstCall) != DialogResult.OK) return DialogResult.Cancel;
            }

            using (var logonDialog = new LogonDialog())
            {
                return logonDialog.ShowDialog(IntroForm);
            }
        }

        /// <summary>
        /// Returns the scan import folder under DesktopPath, creating it and marking it read-only
        /// when absent; its name has a no-break space on each side of scanimport. If creation
        /// fails, null is returned unless alwaysReturnPath is true; failing to set ReadOnly still
        /// returns the path.
        /// </summary>
        internal static string GetScanPath(bool alwaysReturnPath = false)
        {
            var dir = Path.Combine(DesktopPath, "_\U000000a0scanimport\U000000a0_");

            if (Directory.Exists(dir)) return dir;

            DirectoryInfo info;

            try
            {
                info = Directory.CreateDirectory(dir);
            }
            catch
            {
                return alwaysReturnPath ? dir : null;
            }

            try
            {
                info.Attributes |= FileAttributes.ReadOnly;
            }
            catch
            {
                return dir;
            }

            return dir;
        }

        /// <summary>
        /// Returns false when there are no arguments or the first is no known command, and the
        /// caller then sends its fixed message instead.
        /// </summary>
        internal static bool HandleArgs(IntPtr hWnd)
        {
            if (_args.IsNullOrEmpty()) return false;

            var arg = _args[0];

            // MINIMIZE acts only when MainForm exists in this process; in the second instance it
            // is null, so true is returned and nothing is sent.
            if (AppParameters.Eq(arg, "MINIMIZE"))
            {
                if (MainForm != null)
                {
                    MainForm.WindowState = FormWindowState.Minimized;
                }

                return true;
            }
            else if ((_args.Length == 2 && AppParameters.Eq(arg, "PRINT")) ||
                     AppParameters.Eq(arg, "PRINTCOMPLETE") ||
                     AppParameters.Eq(arg, "URL") ||
                     AppParameters.Eq(arg, "OPEN") ||
                     _args.Length > 1 && AppParameters.Eq(arg, "SENDTO"))
            {
                // PRINT needs exactly one argument after it and SENDTO at least one, while
                // PRINTCOMPLETE, URL and OPEN are accepted with any count, including none.
                int ctr;
                string path;

                // A random name under LocalApplicationPath is drawn until no file has that name;
                // the number itself goes out as lParam so the receiving window can find the file.
                do
                {
                    ctr = new Random().Next(int.MinValue, int.MaxValue);

                    path = Path.Combine(TorviviaClientSettings.LocalApplicationPath, ctr.ToString(CultureInfo.InvariantCulture));
                }
                while (File.Exists(path));

                using (var writer = new StreamWriter(path, false))
                {
                    // Writes the arguments after the command one per line with no line break after
                    // the last: SENDTO a b writes "a", a newline and "b".
                    for (var i = 1; i < _args.Length; i++)
                    {
                        writer.Write(_args[i] + (_args.Length > 1 && _args.Length > i + 1 ? Environment.NewLine : string.Empty));
                    }
                }

                // Each command maps to its own message number; OPEN is the only accepted command
                // that reaches the last one.
                SendMessage(hWnd, AppParameters.Eq(arg, "PRINT") ? 32770u :
                                  AppParameters.Eq(arg, "PRINTCOMPLETE") ? 32771u :
                                  AppParameters.Eq(arg, "SENDTO") ? 32772u :
                                  AppParameters.Eq(arg, "URL") ? 32773u : 32774u, 0, ctr);

                return true;
            }

            return false;

        }

        /// <summary>
        /// Windows API calls used to find the running instance's window and send it messages;
        /// SendMessage returns only after that window has handled the message.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string strClassName, string strWindowName);
        [DllImport("User32.dll")]
        static extern Int32 GetWindowThreadProcessId(IntPtr hWnd, out Int32 processId);
        [DllImport("User32.dll")]
        static extern int SendMessage(IntPtr hWnd, UInt32 msg, UInt32 wParam, int lParam);

        #endregion

        #region Resources

        /// <summary>
        /// Set by InitResources; Main saves changed strings back to this path at shutdown.
        /// </summary>
        private static string _resourcePath;

        /// <summary>
        /// Loads strings.xml together with strings.user.xml when that file exists, with German as
        /// the culture, and throws a TorviviaClientException on a load error. It then makes
        /// TorviviaMessageBox take its texts and captions from these strings.
        /// </summary>
        private static void InitResources(bool initDefault = true)
        {
            _resourcePath = Path.Combine(AppGlobal.ResourcesPath, "strings.xml");
            var userResourcePath = Path.Combine(AppGlobal.ResourcesPath, "strings.user.xml");

            if (!File.Exists(userResourcePath)) userResourcePath = null;

            var init = ResourceStrings.Load(_resourcePath, userResourcePath, new CultureInfo("de"));

            if (init.LoadResourcesException != null)
            {
                throw new ClientExceptions.TorviviaClientException("Could not load resource strings from " + _resourcePath, init.LoadResourcesException, true);
            }

            TorviviaMessageBox.MessageGetter = ResourceStrings.Get;
            TorviviaMessageBox.CaptionGetter = GetMessageBoxCaption;

            if (initDefault)
            {
                InitDefaultResourceEntries();
            }
        }

        /// <summary>
        /// Gives the message box titles a text when the strings file lacks them; such entries are
        /// recorded for German, the culture passed to Load.
        /// </summary>
        private static void InitDefaultResourceEntries()
        {
            ResourceStrings.Get("MessageBoxTitle.Error", "Fehler");
            ResourceStrings.Get("MessageBoxTitle.Question", "Frage");
            ResourceStrings.Get("MessageBoxTitle.Info", "Information");
        }

        #endregion
    }
}
