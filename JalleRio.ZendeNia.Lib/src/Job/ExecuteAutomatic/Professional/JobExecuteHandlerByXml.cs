using JalleRio.ZendeNia.Lib.Job.Execution;
using JalleRio.ZendeNia.Lib.Job.Execution.Sources;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using System;
using System.Timers;

namespace JalleRio.ZendeNia.Lib.Job.ExecuteAutomatic.Professional
{
    /// <summary>
    /// Polls the job's XML feed and raises ExecuteJobEvent each time the audio time it reports
    /// changes.
    /// </summary>
    public class JobExecuteHandlerByXml : IJobExecuteHandler, IDisposable
    {
        /// <summary>
        /// Event to show/log waiting actions
        /// </summary>
        public event EventMessageDelegate WaitingEventMessageJobEvent;

        /// <summary>
        /// executing job
        /// </summary>
        public event ExecuteJobDelegate ExecuteJobEvent;

        /// <summary>
        /// job is busy
        /// </summary>
        public event JobIsBusyDelegate JobIsBusyEvent;

        /// <summary>
        /// if this class is dispoiser or not
        /// </summary>
        private bool _isdisposed = false;

        private string _errormess = string.Empty;

        /// <summary>
        /// current job being executed
        /// </summary>
        private JobSettings _job;

        private System.Timers.Timer _tmr;
        private bool _isstarted = false;
        private bool _stopimmedialty = false;
        /// <summary>
        /// DateTime.MinValue means "check on the next tick".
        /// </summary>
        private DateTime _nextcheck = DateTime.MinValue;
        private DateTime _currentaudiotime = DateTime.MinValue;
        private DateTime _audiovalideuntil = DateTime.MinValue;
        private string _audiofile = string.Empty;
        private string _previouswaitingmessage = string.Empty, _waitingmessage = string.Empty;
        /// <summary>
        /// class which execute job based on XML updates
        /// </summary>
        /// <param name="Job"></param>
        public JobExecuteHandlerByXml(JobSettings Job)
        {
            _job = Job;

            // One-shot 100 ms timer; the elapsed handler restarts it itself, so ticks never
            // overlap and a tick that returns early stops the polling.
            _tmr = new Timer(100);
            _tmr.AutoReset = false;
            _tmr.Elapsed += new System.Timers.ElapsedEventHandler(_tmr_Elapsed);
        }

        /// <summary>
        /// start job execution
        /// </summary>
        public bool Start()
        {
            if (_isstarted)
                return true; //job is already running

            // Set before the first check so the direct call below does not take the "not started"
            // path.
            _isstarted = true;
            _stopimmedialty = false;
            _errormess = string.Empty;

            if (_job.ExecutionSection.ExecutionMethod == ExecutionEnum.XmlUpdate)
            {
                //execute job
                _tmr_Elapsed(this, null); //don't use a timer here
            }
            else
            {
                return false; // unknown
            }
            return true;
        }

        /// <summary>
        /// stopping hread immediatly
        /// </summary>
        public void Stop()
        {
            // Clears the last message so the next tick after a restart shows the waiting message
            // again, even if unchanged.
            _isstarted = false;
            _previouswaitingmessage = string.Empty;
        }

        /// <summary>
        /// stop immediatly with stopping possible task
        /// </summary>
        public void StopImmediatly()
        {
            // The next tick returns without restarting the timer; a later Start polls again.
            _stopimmedialty = true;
            _isstarted = false;
            _previouswaitingmessage = string.Empty;
        }

        private void _tmr_Elapsed(object sender, ElapsedEventArgs e)
        {

            if (_stopimmedialty)
                return;
            // After Stop, one tick shows the (cleared) waiting message and returns without
            // restarting the timer, ending the polling.
            if (!_isstarted)
            {
                WaitingEventMessageJobEvent(this, _job, TypeEventMessage.DisplayEvent, _previouswaitingmessage);
                return;
            }

            try
            {
                if (_nextcheck == DateTime.MinValue || DateTime.Now >= _nextcheck)
                {
                    WaitingEventMessageJobEvent(this, _job, TypeEventMessage.DisplayEvent, "Controleer op nieuw audiobestand...");
                    if (!GeneralFunctions.ReadXMLDataOfJob(_job, out _audiofile, out _currentaudiotime, out _audiovalideuntil, out _errormess))
                    {
                        WaitingEventMessageJobEvent(this, _job, TypeEventMessage.DisplayEvent | TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage, string.Format("Inlezen XML bestand mislukt. {0}. Er wordt continue gezocht naar XML bestand.", _errormess));
                        // On a read failure, retries every 5 seconds, whatever the configured
                        // polling time.
                        _nextcheck = DateTime.Now.AddSeconds(5);
                    }
                    else
                    {
                        // Without "uitvoeren bij opstarten" the version read first after the
                        // program starts only sets the version to compare with.
                        if (LatestAudioTime == DateTime.MinValue && !_job.ExecutionSection.XmlRunApplicationStart)
                        {
                            LatestAudioTime = _currentaudiotime;
                        }
                        // A change in either direction counts as new audio, so an older time in
                        // the feed also triggers the job.
                        if (!_currentaudiotime.Equals(LatestAudioTime))
                        {
                            LatestAudioTime = _currentaudiotime;
                            // Returns before _tmr.Start, so the timer stops after a trigger;
                            // the handler counts as stopped and polling resumes when Start runs again.
                            _nextcheck = DateTime.MinValue; //quick check for next XML update
                            _isstarted = false;
                            ExecuteJobEvent(this, _job, Guid.Empty);
                            return;
                        }
                        else
                        {
                            //no new audio
                            //check fastpooling
                            if (_job.ExecutionSection.XmlFastPoolingTimeEnabled)
                            {
                                // Fast polling applies only inside the start..end minute window of
                                // each hour, e.g. start 55 and end 59 cover minutes 55 to 59, both
                                // inclusive; a window that wraps past the hour never matches.
                                if (DateTime.Now.Minute >= _job.ExecutionSection.XmlFastPoolingStartMinute)
                                    if (DateTime.Now.Minute <= _job.ExecutionSection.XmlFastPoolingEndMinute)
                                    {
                                        _nextcheck = DateTime.Now.Add(_job.ExecutionSection.XmlFastPoolingTime);
                                        _waitingmessage = string.Format("Volgende controle om {0} (versneld).", _nextcheck.ToString());
                                    }
                            }
                            // Normal polling is used only when fast polling did not already set a
                            // future check time.
                            if (_nextcheck < DateTime.Now)
                            {
                                _nextcheck = DateTime.Now.Add(_job.ExecutionSection.XmlPoolingTime);
                                _waitingmessage = string.Format("Volgende controle om {0}", _nextcheck.ToString());
                            }
                        }
                    }
                }

                // Reports the waiting message only when it changes, so each tick does not repeat
                // it.
                if (!_waitingmessage.Equals(_previouswaitingmessage))
                {
                    _previouswaitingmessage = _waitingmessage;
                    WaitingEventMessageJobEvent(this, _job, TypeEventMessage.DisplayEvent, _waitingmessage);
                }
            }
            catch (Exception ex)
            {
                WaitingEventMessageJobEvent(this, _job, TypeEventMessage.DiagnosticMessage, "Error Exception of checking XML: " + ex.Message);
                WaitingEventMessageJobEvent(this, _job, TypeEventMessage.DisplayEvent | TypeEventMessage.Error, "Fout controle op nieuw audiobestand bij bron. Controleer instellingen en internet verbinding.");
                // After an exception, the next check waits a full normal polling interval.
                _nextcheck = DateTime.Now.Add(_job.ExecutionSection.XmlPoolingTime);
            }
            _tmr.Start();
        }

        /// <summary>
        /// error message
        /// </summary>
        public string ErrorMessage
        {
            get { return _errormess; }
        }

        /// <summary>
        /// Time of the last audio that triggered the job; copied into a replacement handler so a
        /// reload does not trigger again on the same audio.
        /// </summary>
        public DateTime LatestAudioTime { get; set; }

        public void Dispose()
        {
            if (!_isdisposed)
            {
                if (_tmr != null)
                    _tmr.Dispose();
                _isdisposed = true;
            }
        }
    }
}
