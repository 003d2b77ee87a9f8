/*
 * Validates the copy-protection licence through the native CopyMinder calls and keeps watching it
 * while the program runs. At startup a check runs on a worker thread behind a progress window. It
 * stores the product key, trial flag, expiry date, feature bits and end/disabled flags in
 * ApplicationConfiguration. A successful startup check starts a one-shot timer that re-arms
 * itself, re-reads the licence hourly and raises LicenseMessageEvent with expiry warnings or a
 * stop request. When the shared program raises its licence-check event, a forced web check runs
 * with the progress window and the timer logic runs again at once.
 */
using System;
using System.Text;
using System.Timers;
using JalleRio.ZendeNia.Win32.Professional;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Win32.Professional.Licensing;
using System.Windows.Forms;
using JalleRio.ZendeNia.Win32;


namespace Professional
{
    public class LicenseControl:IDisposable
    {

        #region Members
        private bool _disposed;
        /// <summary>
        /// Earliest time the timer handler does its work. MinValue makes the next handler run act
        /// at once.
        /// </summary>
        private DateTime _chktime = DateTime.MinValue;
        /// <summary>
        /// Time after which the timer handler repeats the full DLL licence check. It is moved one
        /// hour ahead after each such check.
        /// </summary>
        private DateTime _chklicentie = DateTime.Now;
        /// <summary>
        /// One-shot 5-second timer. Each handler run restarts it at the end, so a new tick is only
        /// scheduled after the handler finishes.
        /// </summary>
        private System.Timers.Timer _ptmr;
        #endregion

        #region Constructors
        public LicenseControl()
        {
            _ptmr = new System.Timers.Timer(5000);
            _ptmr.AutoReset = false;
            _ptmr.Elapsed += new ElapsedEventHandler(_ptmr_Elapsed);
            // The shared program raises this static event to ask for an immediate forced licence
            // check, handled by Program_LicenseCheckEvent.
            JalleRio.ZendeNia.Win32.Program.LicenseCheckEvent += new EventHandler(Program_LicenseCheckEvent);
        }

        public event LicenseMessageDelegate LicenseMessageEvent;
        #endregion

        #region Methods
        /// <summary>
        /// Runs the unforced check with the progress window, running cminstall first when
        /// pCallCMInstall is set. Only a true result with an empty message starts monitoring: the
        /// first timer work comes after 5 seconds and the next full DLL recheck after one hour.
        /// Codes 538/758 and a past expiry date still return true here, so the timer starts in
        /// those cases too.
        /// </summary>
        public bool CheckLicenseOnStartup(out string ErrorMessage,bool pCallCMInstall)
        {
            ErrorMessage = string.Empty;

            bool b = CheckLicenseWithUserInterface(pCallCMInstall, false, out ErrorMessage);
            // Start license check timer?
            if (b && ErrorMessage == string.Empty)
            {
                _chktime = DateTime.Now.AddSeconds(5);
                _chklicentie = DateTime.Now.AddHours(1);
                _ptmr.Start();
            }

            return b;
        }

        /// <summary>
        /// Shows the progress form while CheckLicense runs on a thread-pool thread through the
        /// delegate's BeginInvoke. Application.DoEvents is pumped until it completes so the form
        /// keeps painting. The lambda ignores its argument and uses the captured parameters. The
        /// error text comes back through a captured local because an out parameter cannot be used
        /// inside a lambda.
        /// </summary>
        private bool CheckLicenseWithUserInterface(bool pCallCMInstall,bool pForceCheck,out string pErrorMessage)
        {
            using (FormLicenceProgress f = new FormLicenceProgress())
            {
                f.Show();
                string errormessage = null;
                Func<bool, bool> func = (pCall) => { return this.CheckLicense(out errormessage, pCallCMInstall, pForceCheck); };
                IAsyncResult drawingWait = func.BeginInvoke(pCallCMInstall, null, null);
                while (!drawingWait.IsCompleted)
                {
                    Application.DoEvents();
                }
                // EndInvoke returns CheckLicense's result and would rethrow anything it threw.
                bool res = func.EndInvoke(drawingWait);
                pErrorMessage = errormessage;
                f.Close();
                return res;
            }
        }

        /// <summary>
        /// Returns false with a message on any nonzero status other than 538/758, on a checksum
        /// mismatch, on a failed trial or expiry query, or on any exception. Returns true for a
        /// valid licence and for codes 538/758, which only set LicenseEnd.
        /// </summary>
        private bool CheckLicense(out string ErrorMessage,bool pCallCMInstall,bool pForceCheck)
        {
            ErrorMessage = string.Empty;

            try
            {
                // cminstall.exe gets /K /P and the quoted startup folder, and this thread waits
                // for it to exit before the protection call.
                if (pCallCMInstall)
                {
                    // Start cminstall.exe with path as parameter

                    System.Diagnostics.Process _prc = new System.Diagnostics.Process();
                    _prc.StartInfo.FileName = "cminstall.exe";
                    _prc.StartInfo.Arguments = string.Format("/K /P \"{0}\"", Application.StartupPath);

                    if (_prc.Start())
                    {
                        _prc.WaitForExit();
                    }
                    else
                    {
                        // The catch below turns this into the Dutch message with the exception
                        // text appended.
                        throw new ApplicationException("cminstall.exe not exists or working. Application cannot be started.");
                    }
                }
                // Four random values in 1..49 go to the DLL, which writes ((s0+s1)*s2)+s3 into
                // sum. The same value is computed locally for comparison, e.g. s = {3,4,5,6} gives
                // (7*5)+6 = 41.
                int[] s = new int[4];
                int sum = 0;
                Random r = new Random();
                s[0] = r.Next(1, 50);
                s[1] = r.Next(1, 50);
                s[2] = r.Next(1, 50);
                s[3] = r.Next(1, 50);

                int cchecksum = ((s[0] + s[1]) * s[2]) + s[3];

                int res = 0;

                // Start a licence check
                if (pForceCheck)
                {
                    // ForceWebAccess (1) is used for the forced check from the licence-check
                    // event, default options (0) otherwise.
                    res = CopyMinder.CM_CheckProtectionAlg1(
                        (int)CopyMinder.CheckProtectionOptions.ForceWebAccess,
                        s,
                        ref sum);
                }
                else
                {
                    res = CopyMinder.CM_CheckProtectionAlg1(
                        (int)CopyMinder.CheckProtectionOptions.CopyMinderDefault,
                        s,
                        ref sum);
                }

                // A mismatch is only rejected when the returned sum is greater than 4, so a sum
                // left at 0 passes this test.
                if (cchecksum != sum && sum>4)
                {
                    ErrorMessage = "License check error: incorrect checksum.";
                    return false;
                }

                // Get Product Key....
                System.Text.StringBuilder pkey = new System.Text.StringBuilder();
                // The DLL writes the key into this buffer.
                pkey.Capacity = 30;
                CopyMinder.CM_GetProductKeyA(pkey);
                // Stored before the status switch, so the key is known even when the check fails.
                // Main shows it in its error box.
                ApplicationConfiguration.ProductID = pkey.ToString();


                // Reset on each check. Only the cases below and a past expiry date set it again.
                ApplicationConfiguration.License.LicenseEnd = false;
                #region LicenseCheck

                // Only status 0 goes on to read the trial, expiry and feature details.
                switch (res)
                {
                    // Ended trial or 30-day licences return true with LicenseEnd set, so startup
                    // does not fail on these codes.
                    case 538: // trial version ended
                    case 758: // 30 day version ended 
                        ApplicationConfiguration.License.LicenseEnd = true;
                        return true;

                    case 739: // Product key is al teveel ingezet
                        ErrorMessage = @"De installatie van dit product key heeft teveel plaats gevonden. Neem contact op met JalleRio.";
                        return false;

                    case 901: // Key internet connectie niet opgezet, stop
                        ErrorMessage = @"Licentie validatie kan niet gedaan. Is er een Internet verbinding?";
                        return false;

                    // A disabled key sets both flags and fails the check.
                    case 737: // Disabled Key
                        ApplicationConfiguration.License.LicenseEnd = true;
                        ApplicationConfiguration.License.DisabledKey = true;
                        ErrorMessage = string.Format("License check error: #{0}. Installation disabled.", res.ToString());
                        return false;

                    case 0:
                        // OK
                        break;
                    default:
                        // stop....
                        ErrorMessage = string.Format("License check error: #{0}. Please contact JalleRio.", res.ToString());
                        return false;

                }
                #endregion
                #region License information
                int trial = 0;
                // A nonzero return code from the trial query fails the check with -101. A trial
                // value of 1 means trial, and any other value counts as a full licence.
                if (CopyMinder.CM_IsItTrial(ref trial) != 0)
                {
                   ErrorMessage = "License check error: #-101. Please contact JalleRio.";
                   return false;
                }
                
                if (trial == 1)
                {
                    ApplicationConfiguration.License.IsTrial = true;
                }
                else
                {
                    ApplicationConfiguration.License.IsTrial = false;
                }

                int expiry = 0;
                if (CopyMinder.CM_GetExpiryDate(ref expiry) != 0)
                {
                    ErrorMessage = "License check error: #-102. Please contact JalleRio.";
                    return false;
                }
                // expiry is seconds since 1970-01-01, so 86400 gives 1970-01-02 00:00. The result
                // is compared with local DateTime.Now without time-zone conversion.
                DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
                ApplicationConfiguration.License.EndLicenseDate = dt.AddSeconds((double)expiry);

                // A past expiry date marks the licence ended, but the check still returns true.
                if (ApplicationConfiguration.License.EndLicenseDate < DateTime.Now)
                {
                    ApplicationConfiguration.License.LicenseEnd = true;
                }

                int features = 0;
                // The return code of the feature query is not checked, and the raw bits are cast
                // to FeatureOptions.
                CopyMinder.CM_GetFeatures(ref features);
                ApplicationConfiguration.License.FeatureSetting = (ApplicationConfiguration.License.FeatureOptions)features;
                
                #endregion

            }
            catch (Exception e)
            {
                // Any exception ends here, including a failed cminstall start or the DLL failing
                // to load, with its text appended to the Dutch message.
                ErrorMessage = @"De licentie kan niet worden gecontroleerd." + Environment.NewLine + Environment.NewLine +
                    "Neem contact op met JalleRio of ga voor meer informatie naar de website www.vendor.example." + Environment.NewLine + Environment.NewLine +
                    "Error: " + e.Message;
                return false;
            }

            return true;
        }

        #endregion

        #region License check check timer

        /// <summary>
        /// Fires 5 seconds after each start but acts only once DateTime.Now passes _chktime.
        /// Without a LicenseMessageEvent subscriber it waits 5 seconds more; otherwise it acts once
        /// a minute.
        /// </summary>
        private void _ptmr_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            lock (this)
            {
                try
                {
                    if (DateTime.Now > _chktime)
                    {
                        // Zonder form nog geen aandacht nodig

                        if (LicenseMessageEvent == null)
                        {
                            _chktime = DateTime.Now.AddSeconds(5);
                            
                        }
                        else
                        {
                            string s;
                            // Hourly silent recheck. Its result and message are discarded, and
                            // only the ApplicationConfiguration values it writes are used below.
                            if (DateTime.Now > _chklicentie)
                            {
                                s = null;
                                CheckLicense(out s, false, false);
                                _chklicentie = DateTime.Now.AddHours(1);
                            }
                            #region Check end BETA- or trialversion?
                            // Beta expiry is checked before the licence date. Either return skips
                            // the timer restart at the end, so after a stop request the timer
                            // stays stopped.
                            if (ApplicationConfiguration.IsBeta && DateTime.Now>=ApplicationConfiguration.IsBetaEndTime)
                            {
                                ApplicationConfiguration.License.LicenseEnd = true;

                                LicenseMessageEvent(this, "BETA periode is verlopen. Programma is gestopt.", true);
                                return;

                            }
                            else if (ApplicationConfiguration.License.EndLicenseDate < DateTime.Now && !ApplicationConfiguration.IsBeta)
                            {
                                ApplicationConfiguration.License.LicenseEnd = true;

                                LicenseMessageEvent(this, "Licentie is verlopen. Programma is gestopt.", true);
                                return;
                            }
                            #endregion
                            TimeSpan ts = TimeSpan.Zero;
                            if (ApplicationConfiguration.IsBeta)
                            {
                                ts = ApplicationConfiguration.IsBetaEndTime - DateTime.Now;
                            }
                            else
                            {
                                ts = ApplicationConfiguration.License.EndLicenseDate - DateTime.Now;
                            }
                            // TotalDays is truncated toward zero. With 3 days 10 hours left, d1 is
                            // 3 and the "3 dag(en)" warning is sent. With under a day left, d1 is
                            // 0 and the hour form is used, so 5 h 20 min shows ts.Hours + 1 = 6
                            // uur.
                            int d1 = (int)ts.TotalDays;


                            if (d1 < 6)
                            {
                                if (d1 == 0)
                                {
                                    LicenseMessageEvent(this, string.Format("Let op! {0} verloopt over {1} uur. Zie info-scherm.", (ApplicationConfiguration.IsBeta) ? "BETA periode" : "Licentie", (ts.Hours + 1).ToString()),false);
                                }
                                else
                                {
                                    LicenseMessageEvent(this, string.Format("Let op! {0} verloopt over {1} dag(en). Zie info-scherm.", (ApplicationConfiguration.IsBeta) ? "BETA periode" : "Licentie", d1.ToString()), false);
                                }
                            }
                            else
                            {
                                // An empty message with StopProgram false is sent when six or more
                                // whole days remain.
                                LicenseMessageEvent(this, string.Empty, false);
                            }

                        }
                        // After a run with a subscriber, the next run comes one minute later.
                        _chktime = DateTime.Now.AddMinutes(1);
                    }
                }
                catch
                {
                }
            }
            // Restarted after every run, including one that threw, since the empty catch swallows
            // all exceptions.
            _ptmr.Start();
        }

        /// <summary>
        /// Stops the timer, sends an empty message, then runs a forced web check with the progress
        /// window and ignores its result. Resetting _chktime to MinValue makes the direct handler
        /// call below act at once, and that call restarts the timer.
        /// </summary>
        private void Program_LicenseCheckEvent(object sender, EventArgs e)
        {
            lock (this)
            {
                _ptmr.Stop();
                LicenseMessageEvent(this, string.Empty, false);

                string emsg;
                this.CheckLicenseWithUserInterface(false, true, out emsg);
                
                _chktime = DateTime.MinValue;
                _chklicentie = DateTime.Now.AddHours(1);

            }

            this._ptmr_Elapsed(this, null);
        }
        #endregion


        #region IDisposable Members
        /// <summary>
        /// Disposes the timer once, and the flag makes repeated calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (!_disposed)
            {
                if (_ptmr != null) _ptmr.Dispose();

                _disposed = true;
            }
        }

        #endregion
    }
}
