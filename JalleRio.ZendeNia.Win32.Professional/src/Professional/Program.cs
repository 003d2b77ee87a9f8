/*
 * Starts the Professional edition and checks the licence before handing over to the shared
 * program's Main. It installs global exception handlers, shows a first-start dialog once per user
 * configuration, and loads edition and app settings. The LicenseControl created here lives in a
 * static field for the whole run, and its messages are forwarded to the shared program. Any
 * exception during the licensed startup, and any unhandled one later, ends in the failure dialog
 * from RaiseApplException.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using JalleRio.ZendeNia.Win32.Forms.AppMain;
using System.IO;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Win32.Professional.Forms;
using Properties = JalleRio.ZendeNia.Win32.Professional.Properties;

namespace Professional
{
    static class Program
    {
        #region License ConnectMembers
        /// <summary>
        /// Held for the process lifetime so its timer keeps running while the shared Main runs.
        /// </summary>
        private static LicenseControl _lic;
        #endregion

        #region Main
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Registered first so failures during first start and configuration also reach
            // RaiseApplException.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

            // An empty InstallGuid marks the first start. The dialog must end with OK or the
            // program exits, and the new GUID is saved so the dialog is not shown again.
            if (UserConfiguration.DefaultUserConfiguration.InstallGuid == Guid.Empty)
            {
                using (FormFirststart f = new FormFirststart())
                {
                    f.ShowDialog();
                    if (f.DialogResult != DialogResult.OK)
                    {
                        return;
                    }
                }

                UserConfiguration.DefaultUserConfiguration.InstallGuid = Guid.NewGuid();
                UserConfiguration.SaveUserConfiguration();
            }
            // PELLAREL AudioDownload Tool, Professional edition
            ApplicationConfiguration.RunningEdition = JalleRio.ZendeNia.Lib.General.Enums.EditionsEnum.Professional;

            // A missing, blank or unparsable value leaves DATFilesSupportEnabled at its existing
            // value.
            string s = System.Configuration.ConfigurationManager.AppSettings["DATFilesSupport.Enabled"];
            if (!string.IsNullOrWhiteSpace(s))
            {
                bool b;
                if (bool.TryParse(s, out b))
                {
                    ApplicationConfiguration.DATFilesSupportEnabled = b;
                }
            }

            try
            {
                // First create License object
                // Start timer
                _lic = new LicenseControl();
                // Subscribed before the startup check, because the timer handler only does its
                // checks once a subscriber exists.
                _lic.LicenseMessageEvent += new LicenseMessageDelegate(lic_LicenseMessageEvent);

                string errormessage=string.Empty;
                bool callcminstall=false;

                // A line exactly "ProductKey=" in the CopyMinder ini file means no key has been
                // entered, so cminstall runs before the check. A missing ini file throws and ends
                // in the failure dialog.
                using (StreamReader sr = new StreamReader(Path.Combine(Application.StartupPath, @"cm.dll.cm.ini")))
                {
                    while (!sr.EndOfStream)
                    {
                        string s1 = sr.ReadLine();
                        if (s1 == @"ProductKey=")
                        {
                            callcminstall = true;
                        }
                    }
                }

                // A beta build continues even when the check fails. Otherwise the box shows the
                // error and the product key read during the check, and the program exits.
                if (!_lic.CheckLicenseOnStartup(out errormessage,callcminstall) && !ApplicationConfiguration.IsBeta)
                {
                    MessageBox.Show(errormessage + Environment.NewLine + Environment.NewLine +
                        string.Format("Product key: {0}",ApplicationConfiguration.ProductID), "Licentie", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Attention! Directories in app.config must be right indicated. Existing!
                // Starting application....
                if (ApplicationConfiguration.IsBeta)
                    ApplicationConfiguration.JobsDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"jobs");
                else
                {
                    // Beta builds use fixed subfolders of the program folder for each directory.
                    // Otherwise a setting is applied only when it is not empty, and
                    // ApplicationConfiguration keeps its own value when it is.
                    if (!string.IsNullOrEmpty(Properties.Settings.Default.Directory_Jobs))
                        ApplicationConfiguration.JobsDirectory = Properties.Settings.Default.Directory_Jobs;
                }

                if (ApplicationConfiguration.IsBeta)
                    ApplicationConfiguration.TemporaryDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"temp");
                else
                {
                    if (!string.IsNullOrEmpty(Properties.Settings.Default.Directory_Temp))
                        ApplicationConfiguration.TemporaryDirectory = Properties.Settings.Default.Directory_Temp;
                }

                if (ApplicationConfiguration.IsBeta)
                    ApplicationConfiguration.LogFilesDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"logfiles");
                else
                {
                    if (!string.IsNullOrEmpty(Properties.Settings.Default.Directory_Logfiles))
                        ApplicationConfiguration.LogFilesDirectory = Properties.Settings.Default.Directory_Logfiles;
                }


                if (ApplicationConfiguration.IsBeta)
                    ApplicationConfiguration.XmlDataDocumentDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"xmldata");
                else
                {
                    if (!string.IsNullOrEmpty(Properties.Settings.Default.Directory_XmlFiles))
                        ApplicationConfiguration.XmlDataDocumentDirectory = Properties.Settings.Default.Directory_XmlFiles;
                }

                if (Properties.Settings.Default.FTPMode.Length > 0)
                {
                    // Enum.Parse is case-sensitive here and throws on a name that is not an
                    // FtpDataConnectionType member, which ends in the failure dialog.
                    ApplicationConfiguration.FTPMode = (System.Net.FtpClient.FtpDataConnectionType)Enum.Parse(typeof(System.Net.FtpClient.FtpDataConnectionType), Properties.Settings.Default.FTPMode);
                }

                ApplicationConfiguration.FTPServerWakeupIntervalEnabled = Properties.Settings.Default.FTPServerWakeupIntervalEnabled;
                ApplicationConfiguration.FTPLogEnabled = Properties.Settings.Default.FTPLogEnabled;
                ApplicationConfiguration.FTPTimeout = Properties.Settings.Default.FTPTimeout;
                ApplicationConfiguration.TimeOutExecuteJob = Properties.Settings.Default.JobTimeout;

                ApplicationConfiguration.LAMEPriority = Properties.Settings.Default.LAMEPriority;


                // Hands over to the shared program, and any exception escaping it on this thread
                // is caught below.
                JalleRio.ZendeNia.Win32.Program.Main();

            }
            catch (Exception e)
            {
                RaiseApplException(e);
            }
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            RaiseApplException(e.Exception);
        }
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Only an object of exactly type Exception is passed on directly. Derived exceptions
            // and non-exception objects are wrapped in a new Exception built from their ToString
            // text.
            if (e.ExceptionObject.GetType() == typeof(Exception))
            {
                RaiseApplException((Exception)e.ExceptionObject);
            }
            else
            {
                try
                {
                    // Throwing and catching gives the wrapper a stack trace, which
                    // RaiseApplException reads. StackTrace is null for an exception that was never
                    // thrown.
                    throw new Exception(e.ExceptionObject.ToString());
                }
                catch (Exception ex)
                {
                    RaiseApplException(ex);
                }
            }
        }

        private static void RaiseApplException(Exception ex)
        {
            // Exceptions whose stack trace mentions CreateCompatibleDIB are dropped without a
            // dialog.
            if (ex.StackTrace.ToString().Contains(@"CreateCompatibleDIB"))
            {
                return;
            }

            string version = string.Format("{0}.{1}.{2}.{3}", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major.ToString(),
                System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString(),
                System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build.ToString(),
                System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Revision.ToString());

            // Failures while creating or showing the form are swallowed so they do not escape the
            // exception handlers.
            try
            {
                FormApplicationFailed f = new FormApplicationFailed();
                f.SetError(UserConfiguration.DefaultUserConfiguration.InstallGuid, "PELLAREL AudioDownload Tool - Professional", version, ex);
                f.ShowDialog();
            }
            catch (Exception)
            { }
        }
        #endregion

        #region License
        /// <summary>
        /// Forwards licence messages from the timer to the shared program. StopProgram is true only
        /// for the expired-beta and expired-licence messages.
        /// </summary>
        private static void lic_LicenseMessageEvent(object sender, string ErrorMessage, bool StopProgram)
        { 
            JalleRio.ZendeNia.Win32.Program.LicenseMessage(ErrorMessage, StopProgram);
        }
        #endregion
    }
}
