/*
 * Polls the ANP platform for a new audio file for a single job and raises ExecuteJobEvent when one
 * is available, in the professional edition only. Start checks the edition and the job's execution
 * method, then arms a one-shot 100 ms timer. Each tick checks whether the randomized due time in
 * _nextminute has passed. If so, it loads the source definition, creates an ANPPlatform through
 * reflection and calls CheckStatus. Busy state and status texts go out through JobIsBusyEvent and
 * WaitingEventMessageJobEvent, and messages from the platform object are forwarded the same way.
 * After a file is found the handler marks itself stopped, so the caller must call Start again; the
 * cached source and platform object are dropped after a day and rebuilt.
 */
#region Using Directives

using System;
using System.Linq;
using System.Threading;
using JalleRio.ZendeNia.Lib.Job.Execution.Sources;
using System.Timers;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.DataClasses;
using System.IO;
using JalleRio.ZendeNia.Lib.Services;
using JalleRio.ZendeNia.Lib.Job.Execution;
using JalleRio.ZendeNia.Lib.Diagnostics;
using JalleRio.ZendeNia.Lib.Configuration;

#endregion

namespace JalleRio.ZendeNia.Lib.Job.ExecuteAutomatic.Professional
{
    public class JobExecuteHandlerByANPPlatform : IJobExecuteHandler, IDisposable
    {

        #region Events Members

        public event ExecuteJobDelegate ExecuteJobEvent;


        public event EventMessageDelegate WaitingEventMessageJobEvent;

        public event JobIsBusyDelegate JobIsBusyEvent;

        #endregion

        #region Fields
        private bool _isdisposed;
        private string _errormess = string.Empty;
        /// <summary>
        /// Due time of the next status check. It is MinValue only before the first Start, which
        /// makes Start use the short initial delay; Stop does not reset it.
        /// </summary>
        private DateTime _nextminute = DateTime.MinValue;
        private System.Timers.Timer _tmr;
        private bool _isstarted;
        private JobSettings _job;
        /// <summary>
        /// Start of the current run of failed status checks, or MinValue when the last check had no
        /// error.
        /// </summary>
        private DateTime _firsterror = DateTime.MinValue;

        private bool _stopimmedialty;
        /// <summary>
        /// Set while a tick runs. It is volatile because StopImmediatly reads it from another
        /// thread while waiting.
        /// </summary>
        private volatile bool _elapsedbusy;
        /// <summary>
        /// A source definition is used only when its runtime class equals this name, and that class
        /// name is then resolved with Type.GetType.
        /// </summary>
        private readonly string _anpplatformtype = "JalleRio.ZendeNia.Lib.Job.Execution.Sources.ANPPlatform";
        private SourceType _sourcetype;
        private ANPPlatform _anpplatform;

        /// <summary>
        /// Moment after which the cached source definition and platform object are discarded. It is
        /// set one day ahead each time they are created.
        /// </summary>
        private DateTime? _reloadsourcetype = DateTime.MinValue;
        /// <summary>
        /// Used to spread due times over a few seconds.
        /// </summary>
        private Random _random = new Random();
        #endregion

        /// <summary>
        /// Only stores the job and prepares the timer; nothing runs until Start.
        /// </summary>
        public JobExecuteHandlerByANPPlatform(JobSettings Job)
        {
            _job = Job;
            _tmr = new System.Timers.Timer(100.0);
            _tmr.AutoReset = false;
            this._tmr.Elapsed += new System.Timers.ElapsedEventHandler(_tmr_Elapsed);
        }

        /// <summary>
        /// Releases the platform object if it still exists and is not disposed; Dispose itself does
        /// not touch it.
        /// </summary>
        ~JobExecuteHandlerByANPPlatform()
        {

            if ((_anpplatform != null) && !_anpplatform.IsDisposed)
            {
                _anpplatform.Dispose();
            }
        }

        #region Implementation of IJobExecuteHandler

        /// <summary>
        /// Returns true at once when already started. Returns false with ErrorMessage set in the
        /// freeware edition, or when the job is neither ANP nor ANWB.
        /// </summary>
        public bool Start()
        {
            if (this._isstarted)
            {
                return true;
            }
            _stopimmedialty = false;
            _errormess = string.Empty;

            if ((int)ApplicationConfiguration.RunningEdition == (int)General.Enums.EditionsEnum.Freeware)
            {
                this._errormess = "Kan alleen worden uitgevoerd met de 'Professionele'-editie";
                return false;
            }
            if ((this._job.ExecutionSection.ExecutionMethod != Setting.Section.ExecutionEnum.ANP) && (this._job.ExecutionSection.ExecutionMethod != Setting.Section.ExecutionEnum.ANWB))
            {
                this._errormess = "Dit is geen ANP Platform opdracht.";
                return false;
            }
            // On the first start the job is marked busy and the first check is due 3 or 4 seconds
            // later, because Random.Next excludes its upper bound. Later starts wait the normal 10
            // to 24 seconds.
            if (this._nextminute == DateTime.MinValue)
            {
                JobIsBusyEvent(this, _job, true);
                _nextminute = DateTime.Now.AddSeconds((double)_random.Next(3, 5));
                WaitingEventMessageJobEvent(this, this._job,TypeEventMessage.DisplayEvent, "Opdracht initialisatie.");
                
            }
            else
            {
                SetNexttimeToExecute();
                this.WaitingEventMessageJobEvent(this, this._job, TypeEventMessage.DisplayEvent, string.Format("Wacht op een nieuw audiobestand...", string.Empty));
            }
            this._isstarted = true;
            this._tmr.Start();
            return true;
        }

        /// <summary>
        /// Stops the timer, but a tick already running still reaches its restart at the end. That
        /// next tick then sees _isstarted false and ends polling.
        /// </summary>
        public void Stop()
        {
            this._tmr.Stop();
            this._isstarted = false;
        }

        /// <summary>
        /// Unlike Stop, sets _stopimmedialty so that a tick in progress does not restart the timer
        /// when it finishes.
        /// </summary>
        public void StopImmediatly()
        {
            this._tmr.Stop();
            this._stopimmedialty = true;
            this._isstarted = false;
            // Waits until a poll that is already running has ended, pumping UI messages. This only
            // helps when called on the UI thread, where blocking would hold up handlers that
            // marshal back to it.
            while (this._elapsedbusy)
            {
                System.Windows.Forms.Application.DoEvents();
            }
        }
        #endregion

        private void _tmr_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Cleared in finally on every path, including the early returns.
            this._elapsedbusy = true;
            try
            {
                // An early return inside the try skips the restart at the end, so such a tick ends
                // polling. Only paths that call _tmr.Start themselves keep the polling going.
                if (_stopimmedialty)
                {
                    this.WaitingEventMessageJobEvent(this, this._job, TypeEventMessage.DisplayEvent, string.Empty);
                    return;
                }
                if (!this._isstarted)
                {
                    this.WaitingEventMessageJobEvent(this, this._job, TypeEventMessage.DisplayEvent, string.Empty);
                    return;
                }

                // Once a day has passed, the source definition and platform object are dropped,
                // unsubscribing first. The next due check then loads them again from the web
                // services.
                if (_sourcetype != null)
                {
                    if ((DateTime.Now > _reloadsourcetype))
                    {
                        _sourcetype = null;
                        if (_anpplatform != null)
                        {
                            _anpplatform.EventMessages -= new Execution.ExecuteComponent.EventMessageFromExecutingCompDelegate(_anpplatform_EventMessages);
                            _anpplatform.Dispose();
                            _anpplatform = null;
                        }
                    }
                }
				
                // Ticks before the due time do nothing and fall through to the restart, which
                // gives a 100 ms wait loop.
                if (DateTime.Now >= _nextminute)
                {
                    // Actief
                    JobIsBusyEvent(this, _job, true);
                    if (_sourcetype == null)
                    {

                        this.WaitingEventMessageJobEvent(this, this._job, TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage, "Ophalen bron gegevens.");
                        // On failure the next attempt is due one minute after the previous due
                        // time. The timer is restarted here because the return skips the restart
                        // at the end.
                        if (!SourcesTemplates.LoadDataFromWebServices(true))
                        {
                            this.WaitingEventMessageJobEvent(this, this._job, TypeEventMessage.DisplayEvent | TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage, string.Format("Ophalen bron gegevens mislukt. Systeem melding: {0}",
                                SourcesTemplates.ErrorMessage));
                            this._nextminute = _nextminute.AddMinutes(1.0);
                            this._tmr.Start();
                            return;
                        }
                        // Picks the source whose runtime class is the ANP platform and whose name
                        // matches the job's configured service. FirstOrDefault gives null when
                        // none matches.
                        this._sourcetype = SourcesTemplates.AvailableSources.Where(x => x.ClassDefinitionRuntime == _anpplatformtype && x.Name == this._job.SourceSection.ANPPlatformService.ToString()).FirstOrDefault();
                        if (this._sourcetype == null)
                        {
                            this.WaitingEventMessageJobEvent(this, this._job, TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage, "ANP is niet beschikbaar.");
                            this._nextminute = _nextminute.AddSeconds(10.0);
                            this._tmr.Start();
                            return;
                        }
                        Type anptype = Type.GetType(this._sourcetype.ClassDefinitionRuntime);
                        // If the class cannot be resolved, polling stops: _isstarted goes false
                        // and the timer is not restarted.
                        if (anptype == null)
                        {
                            this.WaitingEventMessageJobEvent(this, this._job, TypeEventMessage.DisplayEvent | TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage, this._sourcetype.MessageWhenAssemblyNotAvailable);
                            this._isstarted = false;
                            return;
                        }

                        // The job is passed to the platform's constructor, and the platform's
                        // messages are forwarded through _anpplatform_EventMessages.
                        this._anpplatform = (ANPPlatform)Activator.CreateInstance(anptype, new object[] { this._job });
                        this._anpplatform.EventMessages += new Execution.ExecuteComponent.EventMessageFromExecutingCompDelegate(_anpplatform_EventMessages);
                        _reloadsourcetype = DateTime.Now.AddDays(1.0);
                    }
                    // Checks the state the loading step must leave. An exception thrown here is
                    // caught below and stops polling.
                    if (_sourcetype == null)
                    {
                        throw new ApplicationException("Template type class is not set.");
                    }

                    if (_anpplatform == null)
                    {
                        throw new ApplicationException("ANP class is not set.");
                    }

                    Guid downloadGUID;

                    // A disabled source, or one past AvailableUntil, is retried every 10 seconds
                    // without calling CheckStatus.
                    if (!_sourcetype.Enabled || (_sourcetype.AvailableUntil != null && DateTime.Now >= _sourcetype.AvailableUntil.Value))
                    {
                        this.WaitingEventMessageJobEvent(this, this._job, TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage, "ANP is even niet beschikbaar. Wacht op antwoord.");
                        this._nextminute = _nextminute.AddSeconds(10.0);
                        this._tmr.Start();
                        return;

                    }
                    // True means a new file exists, and downloadGUID identifies the download
                    // handed to ExecuteJobEvent. Any error run is reset first.
                    if (_anpplatform.CheckStatus(out downloadGUID))
                    {
                        _firsterror = DateTime.MinValue;
                        JobIsBusyEvent(this, _job, false);
                        this.WaitingEventMessageJobEvent(this, this._job, TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage, "Nieuw audiobestand beschikbaar. Opdracht uitvoeren.");
                        // The timer is not restarted after a new file is found. The handler counts
                        // as stopped, so the caller calls Start again once the download is handled.
                        this._isstarted = false;
                        this.ExecuteJobEvent(this, this._job, downloadGUID);
                        return;
                    }
                    else
                    {

                        // A failed check starts or continues an error run, while checks keep going
                        // at the normal interval.
                        if (!string.IsNullOrEmpty(_anpplatform.LatestError))
                        {
                            // Foutmelding ontstaan.
                            if (_firsterror == DateTime.MinValue)
                            {
                                _firsterror = DateTime.Now;
                            }
                            // After 10 minutes of continuous errors, and only if the job asks for
                            // it, the renamed audio file is deleted from every destination
                            // directory. Resetting _firsterror afterwards repeats this: errors
                            // from 10:00 onward delete at about 10:10, then about 10:20, while
                            // they last. Without that setting, _firsterror is not reset.
                            if ((DateTime.Now - _firsterror).TotalMinutes >= 10)
                            {
                                // Remove data files from destination directory
                                if (_job.GeneralSection.FailedRemoveDestionationJobs)
                                {
                                    foreach (string d in _job.DestionationSection.DestionationDirectories)
                                    {
                                        string destFile = Path.Combine(d, _job.DestionationSection.RenameAudioFile);

                                        if (File.Exists(destFile))
                                        {
                                            this.WaitingEventMessageJobEvent(this, this._job, TypeEventMessage.DiagnosticMessage, string.Format("Verwijderd vanwege mislukken van opdracht: {0}", destFile));
                                            try
                                            {
                                                // A failed delete is reported, and the loop
                                                // continues with the next directory.
                                                File.Delete(destFile);
                                            }
                                            catch (Exception ex)
                                            {
                                                this.WaitingEventMessageJobEvent(this, this._job, TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage, string.Format("Verwijderd mislukt: {0}", ex.Message));
                                            }
                                        }
                                    }
                                    _firsterror = DateTime.Now;
                                }
                            }

                            SetNexttimeToExecute();
                            this.WaitingEventMessageJobEvent(this, this._job, TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage, "Fout bij status check: " + _anpplatform.LatestError);
                            this.WaitingEventMessageJobEvent(this, this._job, TypeEventMessage.DisplayEvent, "Fout bij status check. Controleer het logbestand! Wacht op een nieuw audiobestand... ");
                        }
                        else
                        {
                            // A check without an error ends any error run.
                            _firsterror = DateTime.MinValue;
                            // Geen foutmelding.

                            SetNexttimeToExecute();
                            // Ophalen laatste downloadtijd
                            DateTime latestdownloadtime = ANPPlatform.GetLatestDownloadTime(_job.GeneralSection.Guid);
                            // The code treats MinValue as no recorded download and then shows only
                            // the waiting text.
                            if (latestdownloadtime == DateTime.MinValue)
                            {
                                this.WaitingEventMessageJobEvent(this, this._job, TypeEventMessage.DisplayEvent, string.Format("Wacht op een nieuw audiobestand...", string.Empty));

                            }
                            else
                            {
                                this.WaitingEventMessageJobEvent(this, this._job, TypeEventMessage.DisplayEvent, string.Format("Laatste download: {0}. Wacht op een nieuw audiobestand...", latestdownloadtime.ToString("HH:mm:ss")));

                            }


                        }
                    }
                    // Reached after every completed check that found no file; it clears the busy
                    // flag raised at the start of the check.
                    JobIsBusyEvent(this, _job, false);
                }
            }

            catch (ThreadAbortException)
            {
                // Ends the tick without a message and without restarting the timer.
                return;
            }
            catch (Exception ex)
            {
                this.WaitingEventMessageJobEvent(this, this._job, TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage, string.Format("Problem met aftelproces: {0}. Neem contact op met JalleRio.", ex.Message));
                // After an unexpected exception the timer is not restarted, so polling stops until
                // Start is called again.
                this._isstarted = false;
                return;
            }
            finally
            {
                this._elapsedbusy = false;
            }
            // Normal end of a tick. The timer runs again unless StopImmediatly was called
            // meanwhile.
            if (!_stopimmedialty)
            {
                this._tmr.Start();
            }
        }

        /// <summary>
        /// Forwards platform messages with this handler as the sender and its job attached.
        /// </summary>
        private void _anpplatform_EventMessages(object sender,TypeEventMessage TypeMessage, string Message)
        {
            this.WaitingEventMessageJobEvent(this, this._job, TypeMessage, Message);
        }

        /// <summary>
        /// Next check in 10 to 24 seconds, with the exact moment varied at random.
        /// </summary>
        private void  SetNexttimeToExecute()
        {
            _nextminute = DateTime.Now.AddSeconds((double)_random.Next(10,25));
        }

        #region Properties
        /// <summary>
        /// Set only by Start, on the paths where it returns false.
        /// </summary>
        public string ErrorMessage { get { return this._errormess; } }
        #endregion

        #region IDisposable Implementation
        /// <summary>
        /// Disposes only the timer, and only on the first call. The platform object is released by
        /// the finalizer or by the daily reload.
        /// </summary>
        public void Dispose()
        {
       
            if (!_isdisposed)
            {
                if (this._tmr != null)
                {
                    this._tmr.Dispose();
                }
                _isdisposed = true;
            }
        }
        #endregion
    }
}
