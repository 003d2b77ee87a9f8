using System;
using System.IO;
using System.Windows.Forms;

using JalleRio.ZendeNia.Lib;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.General.Enums;

namespace JalleRio.ZendeNia.Lib
{
    /// <summary>
    /// Alle zaken die het hoofdscherm van de toepassing aanraken.
    /// </summary>
    public class Main
    {
        /// <summary>
        /// It is set only after a successful run, so Init can be retried after it returns false.
        /// </summary>
        private static bool _initIsCalled = false;

        /// <summary>
        /// De applicatie moet deze methode aanroepen
        /// voordat de eerste form of UserControl wordt gemaakt.
        /// </summary>
        /// <returns>
        /// Geeft aan of de methode is gelukt. 
        /// Hiermee moet de toepassing het programma onmiddellijk afsluiten wanneer het false geeft.
        /// </returns>
        public static bool Init()
        {
            // Als init al is aangeroepen, doe dan niets meer
            if (_initIsCalled)
            {
                // Later calls return true without checking the folders or clearing the cache
                // again.
                return true;
            }

            // Declared outside the try so the catch can show which folder failed.
            string errorMessage = string.Empty;

            try
            {
                // Ensures all folders.
                errorMessage = EnsureAllDirectories();
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    // Thrown so this failure reaches the same message box as unexpected errors.
                    throw new ApplicationException(errorMessage);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(errorMessage + Environment.NewLine + Environment.NewLine + ex.Message, ApplicationConfiguration.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Delete left over cache files.
            if (ApplicationConfiguration.RunningEdition == EditionsEnum.Professional && Directory.Exists(ApplicationConfiguration.CacheDirectory))
            {
                DirectoryInfo cacheFolder = new DirectoryInfo(ApplicationConfiguration.CacheDirectory);
                foreach (FileInfo file in cacheFolder.GetFiles())
                {
                    // A file that cannot be deleted is skipped without stopping the loop or
                    // failing Init.
                    try
                    {
                        // Only files created more than an hour ago are removed: at 14:00, a file
                        // created at 13:30 stays.
                        if (file.CreationTime < DateTime.Now.AddHours(-1))
                        {
                            file.Delete();
                        }
                    }
                    catch { /* ignore errors */ }
                }
            }

            _initIsCalled = true;
            return true;
        }

        /// <summary>
        /// Ensures all necessary directories.
        /// </summary>
        /// <returns></returns>
        public static string EnsureAllDirectories()
        {
            string errorMessage = null;

            try
            {
                // The message is set before each step, so if that step throws, the catch leaves
                // the message naming the folder that failed, and it is returned.
                errorMessage = "Kan temporary folder niet aanmaken: " + ApplicationConfiguration.TemporaryDirectory;
                if (!Directory.Exists(ApplicationConfiguration.TemporaryDirectory))
                {
                    Directory.CreateDirectory(ApplicationConfiguration.TemporaryDirectory);
                }
                errorMessage = "Kan opdrachten folder niet aanmaken: " + ApplicationConfiguration.JobsDirectory;
                if (!Directory.Exists(ApplicationConfiguration.JobsDirectory))
                {
                    Directory.CreateDirectory(ApplicationConfiguration.JobsDirectory);
                }
                errorMessage = "Kan log folder niet aanmaken: " + ApplicationConfiguration.LogFilesDirectory;
                // The log folder is created only when logging is enabled.
                if (ApplicationConfiguration.LogFilesEnable && !Directory.Exists(ApplicationConfiguration.LogFilesDirectory))
                {
                    Directory.CreateDirectory(ApplicationConfiguration.LogFilesDirectory);
                }
                errorMessage = "Kan cache folder niet aanmaken: " + ApplicationConfiguration.CacheDirectory;
                if (!Directory.Exists(ApplicationConfiguration.CacheDirectory))
                {
                    Directory.CreateDirectory(ApplicationConfiguration.CacheDirectory);
                }
                if (ApplicationConfiguration.RunningEdition == EditionsEnum.Professional)
                {
                    errorMessage = "Kan XML documenten folder niet aanmaken: " + ApplicationConfiguration.XmlDataDocumentDirectory;
                    if (!Directory.Exists(ApplicationConfiguration.XmlDataDocumentDirectory))
                    {
                        Directory.CreateDirectory(ApplicationConfiguration.XmlDataDocumentDirectory);
                    }
                }

                // Cleared only after every step succeeds; null means success.
                errorMessage = null;
            }
            catch { /* ignore errors */ }
            return errorMessage;
        }
    }

    /// <summary>
    /// Geeft een diverse static methoden voor de website .
    /// </summary>
    public class Website
    {
        /// <summary>
        /// Opent een webpagina op uit de JalleRio website.
        /// </summary>
        public static void GoToWebsiteJalleRioWithId(int id)
        {
            string languageCode = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.Replace("-", "");
            System.Diagnostics.Process localProc = new System.Diagnostics.Process();
            // On .NET Framework, UseShellExecute defaults to true, so starting a URL opens it in
            // the default browser.
            localProc.StartInfo.FileName = "https://www.jallerio.nl/redirect?id=" + id.ToString() + "&lang=" + languageCode;
            localProc.Start();
        }
    }
}
