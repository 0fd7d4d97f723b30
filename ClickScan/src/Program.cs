/*
 * Starts the program as a single instance and runs its windows. The first instance parses
 * command-line arguments into shared static state: a profile name, an output path and a tri-state
 * start mode. It then loops, running a scan window when the named profile exists and a settings
 * window otherwise, and checks for updates once before the first window. Later launches hand their
 * arguments to the first instance, which re-parses them and brings its window forward. The class
 * also logs unhandled exceptions, holds the licence and keeps a scan counter in the registry.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Threading;
using Foundry.Common;
using Foundry.Common.Windows;
using Foundry.Common.Licensing;
using ClickScan.Common.Config;
using Foundry.Common.Update;

namespace ClickScan
{
    internal static class Program
    {
        public const string UpdateFeedUrl = "https://updates.example/update.xml";

        /// <summary>
        /// Public key text that the licence manager uses both when loading the licence at startup
        /// and when importing a licence file.
        /// </summary>
        private const string _key =
            @"<RSAKeyValue><Modulus>kejb8NCxWkYgfJ3vdcQx7MRfqWizI0qcceCSFlSOKzdXRqxiw8dlvz13pgBwkiENBCRwBKvvyliwR1WcevK+Vfs3hkb1iWO9nm91l8mBin/yTjqVIGiJHQ/YCjj3j71dCl/BYhJR8cH/O4LCA51iUiFwFQ/1zup1UB+W6ojz5h8=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        /// <summary>
        /// Computed once when the type is initialised, so every WriteLog call in one run appends to
        /// the same file in a Log folder beside the executable.
        /// </summary>
        private static readonly string _logFile = Path.Combine(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Log"), DateTime.Now.ToString("yyyy-MM-dd hhmm") + ".log");

        public static ScanProfile CurrentProfile
        {
            // Looked up on every access, so it reflects the latest parsed name; yields null when
            // no name is set or none matches, and the first match when names repeat.
            get { return ClickScanConfig.ScanProfiles.FirstOrDefault(x => x.Name == _profileName); }
        }

        private static Form _form;
        private static string _profileName;
        public static string OutputPath;
        /// <summary>
        /// True opens the scan window, false opens the settings window, and null ends Main's window
        /// loop.
        /// </summary>
        private static bool? _startScanMode = false;
        /// <summary>
        /// Identifies the application to the single-instance manager, so it must stay the same
        /// across launches for them to find each other.
        /// </summary>
        private static readonly Guid _instanceGuid = new Guid("5ad1569f-b466-4e4c-ae5f-cfe7e8e35608");

        public static ProductLicense License = FoundryLicenseManager.GetLicense(typeof(Program), _key);

        public static int DayCount
        {
            get
            {
                // Counts days inclusively: on the install day TotalDays is below 1, giving 1;
                // after 2.7 days the cast truncates to 2, giving 3.
                return (int)(DateTime.Now - ClickScanConfig.InstallDate).TotalDays + 1;
            }
        }

        public static int ScanCount
        {
            get
            {
                // CreateSubKey opens the key or creates it, so reading never fails on a missing
                // key; a missing or non-numeric value reads as 0.
                using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Elmevel\ClickScan"))
                {
                    var val = key.GetValue("ScanCount") as string;

                    int i;
                    if (int.TryParse(val, out i))
                    {
                        return i;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            set
            {
                using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Elmevel\ClickScan"))
                {
                    key.SetValue("ScanCount", value.ToString());
                }
            }
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            bool haveUpdateChecked = false;

            // Only the first instance shows any UI; every later launch just forwards its arguments
            // and exits.
            using (var singleInstance = new SingleInstanceManager(_instanceGuid))
            {
                if (singleInstance.IsFirstInstance)
                {
                    singleInstance.ArgumentsReceived += new EventHandler<ArgumentsReceivedEventArgs>(singleInstance_ArgumentsReceived);

                    singleInstance.ListenForArgumentsFromSuccessiveInstances();

                    if (args != null)
                    {
                        ParseArgs(args);
                    }

                    try
                    {
                        Application.EnableVisualStyles();
                        Application.SetCompatibleTextRenderingDefault(false);
                        Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

                        // Each pass sets the mode back to null, so the loop ends when the window
                        // closes unless ResetToSettingsMode ran meanwhile; that makes the settings
                        // window open next.
                        while (_startScanMode != null)
                        {
                            // Scan mode also needs the profile name to resolve; otherwise the
                            // settings window opens.
                            if (_startScanMode == true && CurrentProfile != null)
                            {
                                var form = new ScanForm();
                                // Set before the window exists: Mono recreates a shown window when
                                // ScanForm_Load changes it, and leaves the old one on screen.
                                form.ShowInTaskbar = true;
                                form.SetProfile(CurrentProfile);
                                _form = form;
                            }
                            else
                            {
                                _form = new SettingsForm();
                            }
                            _startScanMode = null;

                            // Guards the update check so it runs only before the first window, not
                            // on later loop passes.
                            if (!haveUpdateChecked)
                            {
                                haveUpdateChecked = true;
                                UpdateManager.ExecuteUpdateProcess(_form, UpdateFeedUrl, false);
                            }

                            Application.Run(_form);
                        }
                    }
                    catch (Exception e)
                    {
                        HandleException(e);
                    }
                    finally
                    {
                        // Runs however the loop ends, including after a fatal exception has been
                        // reported.
                        WiaManager.Dispose();
                    }
                }
                else
                {
                    singleInstance.PassArgumentsToFirstInstance(args);
                }
            }
        }

        /// <summary>
        /// Clears the profile and output path and sets the mode to false, so Main's loop opens the
        /// settings window once the current window closes.
        /// </summary>
        public static void ResetToSettingsMode()
        {
            _profileName = null;
            OutputPath = null;
            _startScanMode = false;
        }

        private static void ParseArgs(string[] args)
        {
            // Both values are cleared first, so a call whose arguments omit "-o:" drops an earlier
            // output path. Unrecognised arguments are ignored and a repeated prefix keeps its last
            // value; "-p:\"Invoices\"" yields Invoices.
            _profileName = null;
            OutputPath = null;

            foreach (var arg in args)
            {
                if (!string.IsNullOrWhiteSpace(arg))
                {
                    if (arg.StartsWith("-p:"))
                    {
                        _profileName = arg.Substring(3).Trim('"');
                    }
                    else if (arg.StartsWith("-o:"))
                    {
                        OutputPath = arg.Substring(3).Trim('"');
                    }
                }
            }

            // Scan mode is chosen only before any window exists; once one is running, new
            // arguments go to that window instead.
            if (_form == null && CurrentProfile != null)
            {
                _startScanMode = true;
            }
        }

        private static void singleInstance_ArgumentsReceived(object sender, ArgumentsReceivedEventArgs e)
        {
            ParseArgs(e.Args);

            // Arguments that arrive before the first window exists only update the static state,
            // which Main's loop then reads.
            if (_form == null)
            {
                return;
            }

            _form.InvokeIfRequired(() =>
                {
                    if (_form.WindowState == FormWindowState.Minimized)
                    {
                        _form.WindowState = FormWindowState.Normal;
                    }

                    _form.BringToFront();
                    _form.Activate();

                    var iCanAcceptArgs = _form as ICanAcceptArgs;
                    // During a scan the arguments are still parsed into static state, but the
                    // window is not given them.
                    if (iCanAcceptArgs != null && !iCanAcceptArgs.IsScanning)
                    {
                        iCanAcceptArgs.HandleArgs(e.Args);
                    }
                });
        }

        /// <summary>
        /// Exceptions on the UI thread go to the same handler as those that escape Main.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            HandleException(e.Exception);
        }

        private static void HandleException(Exception ex)
        {
            // ToString includes the exception type and stack trace, not just the message.
            string message = "Unhandled exception occured. Message: " + ex.ToString();
            WriteLog(message);
            MessageBox.Show(message);
        }

        public static void WriteLog(string line)
        {
            // Creates the Log folder before the first write; AppendAllText creates the file
            // itself.
            if (!File.Exists(_logFile))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_logFile));
            }
            File.AppendAllText(_logFile, line + Environment.NewLine);
        }

        internal static bool ImportLicense(string fileName)
        {
            // A null result means the file did not validate against the key; License then stays
            // unchanged and false is returned.
            var tmp = FoundryLicenseManager.GetLicense(typeof(Program), fileName, _key);

            if (tmp != null)
            {
                License = tmp;

                Assembly a = Assembly.GetExecutingAssembly();
                // Copies the file beside the executable, named after it, so ClickScan.exe gets
                // ClickScan.lic.xml, overwriting any earlier copy.
                var newPath = Path.Combine(Path.GetDirectoryName(a.Location), Path.GetFileNameWithoutExtension(a.Location) + ".lic.xml");

                File.Copy(fileName, newPath, true);
                return true;
            }
            return false;
        }
    }
}
