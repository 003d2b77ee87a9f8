/*
 * Starts the application. From the static ApplicationConfiguration it decides whether to show the
 * license dialog first, whether to stop, and which edition's main window to run. License checks
 * requested by the dialog go to subscribers of a static event, and license messages go to the
 * professional main window when one exists. Main must run first, because it creates the window
 * that LicenseMessage targets.
 */
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.General.Enums;
using JalleRio.ZendeNia.Win32.Forms;
using System;
using System.Windows.Forms;
// ReSharper disable InconsistentNaming

namespace JalleRio.ZendeNia.Win32
{
    public static class Program
    {
        #region "FIELDS"
        private static Forms.FormMainFreeware _formfreeware;
        /// <summary>
        /// Set only when the professional edition runs; LicenseMessage relies on it staying null
        /// otherwise.
        /// </summary>
        private static Forms.FormMainProfessional _formproff;
        public static bool SystemIsShuttingDown;
        #endregion

        #region "EVENTS"
        /// <summary>
        /// Event tijdens de licentie programma aan-/afzet
        /// </summary>
        public static event EventHandler LicenseCheckEvent;
        #endregion

        #region "METHODS"
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // The dialog appears for beta builds, professional trials, expired licenses and
            // disabled keys; a freeware trial alone does not bring it up.
            if (ApplicationConfiguration.IsBeta ||
                (ApplicationConfiguration.License.IsTrial && ApplicationConfiguration.RunningEdition == EditionsEnum.Professional) ||
                ApplicationConfiguration.License.LicenseEnd || ApplicationConfiguration.License.DisabledKey)
            {
                using (FormInfo fInfo = new FormInfo(true))
                {
                    fInfo.ShowDialog();
                }
            }

            // Stops before registration and library start-up when the key is disabled, or when the
            // license has expired outside beta; a beta build with an expired license still
            // continues.
            if ((!ApplicationConfiguration.IsBeta && ApplicationConfiguration.License.LicenseEnd) || 
                ApplicationConfiguration.License.DisabledKey)
            {
                return;
            }

            //Register 'Freeware' licenses
            Lib.Register.LicenseRegister.Register("Freeware_JalleRio", "LICENSE_REGISTER_KEY_PLACEHOLDER");

            // A false result from Init ends the program after an error box, before any main window
            // exists.
            if (!Lib.Main.Init())
            {
                MessageBox.Show("Applicatie kan niet worden opgestart." + Environment.NewLine + Environment.NewLine + "Error in library", "Fout", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                return;
            }

            if (ApplicationConfiguration.RunningEdition == EditionsEnum.Freeware)
            {
                _formfreeware = new Forms.FormMainFreeware();

                Application.Run(_formfreeware);
            }
            else
            {
                _formproff = new Forms.FormMainProfessional();

                Application.Run(_formproff);
            }
        }

        public static void LicenseMessage(string pLicenseMessage, bool pStopProgram)
        {
            // Does nothing while the freeware window runs or before Main has built the
            // professional window.
            _formproff?.LicenseMessage(pLicenseMessage, pStopProgram);
        }

        /// <summary>
        /// LicentieControle
        /// </summary>
        /// <param name="pThis"></param>
        public static void CheckLicense(object pThis)
        {
            // Passes null as the event arguments, so handlers must not dereference them; with no
            // subscribers nothing happens.
            LicenseCheckEvent?.Invoke(pThis, null);
        }
        #endregion
    }
}
