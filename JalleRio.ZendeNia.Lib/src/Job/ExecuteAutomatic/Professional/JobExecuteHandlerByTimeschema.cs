/*
 * Counts down to the next start time of a time-schema job and raises ExecuteJobEvent when that
 * time is reached. Start gets the schedule from GeneralFunctions.CountStartTimes, keeps the first
 * time and starts a 100 ms one-shot timer. Each tick re-arms the timer at its end, so ticks never
 * overlap. Ticks send a countdown text through WaitingEventMessageJobEvent, recompute the schedule
 * when the clock jumps, and end the cycle once the job fires or the handler is stopped. Start must
 * then be called again for the next run, and both events are invoked without a null check, so each
 * needs a subscriber.
 */
using JalleRio.ZendeNia.Lib.Diagnostics;
using JalleRio.ZendeNia.Lib.Job.Execution;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using System;
using System.Collections.Generic;
using System.Timers;

namespace JalleRio.ZendeNia.Lib.Job.ExecuteAutomatic.Professional
{
    public class JobExecuteHandlerByTimeschema: IJobExecuteHandler, IDisposable
    {
        private bool _isdisposed = false;

        private string _errormess = string.Empty;
        private JobSettings _job;
        private Timer _tmr;
        private bool _isstarted = false;
        private TimeSpan _countdown;
        private int _prevminute;

        /// <summary>
        /// _timeschemaruntime is the next due time. _previoustime is the clock reading at the last
        /// tick and is used to detect clock changes.
        /// </summary>
        private DateTime _timeschemaruntime = DateTime.MinValue;
        private DateTime _previoustime = DateTime.MinValue;

        /// <summary>
        /// _previouswaitingmessage holds the last countdown text that was sent, so an unchanged
        /// text isn't raised again.
        /// </summary>
        private string _previouswaitingmessage = string.Empty;
        private string _waitingmessage = string.Empty;

        private bool _stopimmedialty = false;

        public event EventMessageDelegate WaitingEventMessageJobEvent;
        public event ExecuteJobDelegate ExecuteJobEvent;
        public event JobIsBusyDelegate JobIsBusyEvent;   // Niet gebruikt. Wordt wel gebruik door de andere log, niet door de professional

        public JobExecuteHandlerByTimeschema(JobSettings Job) 
        {
            _job = Job;

            // With AutoReset false, each Elapsed fires once, and the handler starts the timer
            // again at its end.
            _tmr = new Timer(100);
            _tmr.AutoReset = false;  
            _tmr.Elapsed += _tmr_Elapsed;
        }


        public bool Start()
        {
            // A second Start while the handler is running changes nothing and reports success.
            if (_isstarted) return true;

            _stopimmedialty = false;

            _errormess = string.Empty;

            _prevminute = -1;
            DateTime nu = DateTime.Now;

            // For any other execution method nothing is scheduled, the timer stays off and the
            // method returns true.
            if (_job.ExecutionSection.ExecutionMethod == ExecutionEnum.Timeschema)
            {
                List<DateTime> times = GeneralFunctions.CountStartTimes(_job, nu);
                // When there are no start times, the error text is kept for ErrorMessage, the
                // timer is not started and Start returns false.
                if (times.Count == 0)
                {
                     _errormess = "Opdracht kan niet volgens tijdschema worden uitgevoerd. " +
                                  "Waarschijnlijk staan alle dagen van de week op 'niet downloaden'.";

                    WaitingEventMessageJobEvent.Invoke(this, _job, 
                        TypeEventMessage.DisplayEvent | TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage, "Opdracht wordt niet automatisch uitgevoerd. Staat iedere dag ingesteld op 'niet uitvoeren'.");
                }
                else
                {     
                    // The first entry of the list is taken as the next run.
                    _timeschemaruntime = times[0];
                
                    // Berichtje in het Activiteiten/Diagnostische venster.
                    WaitingEventMessageJobEvent.Invoke(this, _job, TypeEventMessage.DiagnosticMessage, $"Volgend tijdstip van uitvoering is: {_timeschemaruntime.ToString()}" );
                
                    _isstarted = true;
                    _tmr.Start();
                }

            }

            _previoustime = nu;

            // Returns true when no error message was set, as the other handlers do.
            return string.IsNullOrEmpty(_errormess);
        }


        /// <summary>
        /// On the next tick, _isstarted is false, so the handler raises one display event with the
        /// now-empty waiting text and returns without restarting the timer.
        /// </summary>
        public void Stop()
        {
            _isstarted = false;
            _previouswaitingmessage = string.Empty;
        }

        /// <summary>
        /// The next tick returns at once without raising any events or restarting the timer; a
        /// later Start schedules again.
        /// </summary>
        public void StopImmediatly()
        {
            _stopimmedialty = true;
            _isstarted = false;
            _previouswaitingmessage = string.Empty;
        }

        private void _tmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Each return inside the try skips the _tmr.Start at the end of the method, so
                // every early return ends the tick cycle.
                if (_stopimmedialty) return;

                if (!_isstarted)
                {
                    WaitingEventMessageJobEvent.Invoke(this, _job, TypeEventMessage.DisplayEvent, _previouswaitingmessage);
                    return;
                }

                DateTime nu = DateTime.Now;

                // Ticks come about every 100 ms, so a gap of 30 seconds or more in either
                // direction means the system clock was changed or the process stalled. The
                // schedule is then recomputed from the new time, and with no start times the job
                // runs in 5 seconds.
                if (Math.Abs((nu - _previoustime).TotalSeconds) >= 30)
                {
                    List<DateTime> times = GeneralFunctions.CountStartTimes(_job, nu);
                    if (times.Count > 0)
                    {
                        _timeschemaruntime = times[0];
                    }
                    else
                    {
                        _timeschemaruntime = DateTime.Now.AddSeconds(5); // Over 5 seconden, gewoon uitvoeren
                    }

                    WaitingEventMessageJobEvent.Invoke(this, _job, TypeEventMessage.DiagnosticMessage, $"Systeemtijd is gewijzigd. Volgend tijdstip van uitvoering is: {_timeschemaruntime.ToString()}");
                }

                _previoustime = nu;

                // When the job is due, _isstarted is cleared before the event, so a Start called
                // from the event handler schedules the next run anew. The return then leaves the
                // timer stopped unless such a Start restarted it.
                if (_timeschemaruntime <= nu)
                {
                    _isstarted = false;
                    ExecuteJobEvent.Invoke(this, _job, Guid.Empty);
                    return;
                }
                else
                {
                    _countdown = _timeschemaruntime - nu;

                    // The text is rebuilt when none has been sent yet, in the last 60 seconds, or
                    // when the minute changes. For example, with a run due at 14:00 today, at
                    // 13:58:30 (90 s left) the text is rebuilt once per minute, and from 13:59:00
                    // on it is rebuilt on every tick.
                    if (string.IsNullOrEmpty(_previouswaitingmessage) || _countdown.TotalSeconds <= 60 || (_prevminute != DateTime.Now.Minute || _prevminute == -1))
                    {
                        _prevminute = nu.Minute;

                        // The countdown text gets a prefix: the date and time when the run is on
                        // another day, or only the time when it is today, each followed by "u".
                        _waitingmessage = GeneralFunctions.CreateCountdownText(_countdown); 

                        // testdatum <= datumnu ==> alleen? tijd weergeven
                        if (!_timeschemaruntime.Date.Equals(nu.Date))
                            _waitingmessage = $"{_timeschemaruntime.ToString("d")} {_timeschemaruntime.ToString("t")}u - " + _waitingmessage;
                        else
                            _waitingmessage = $"{_timeschemaruntime.ToString("t")}u - " + _waitingmessage;

                        // The event is raised only when the text differs from the last one sent.
                        if (string.IsNullOrEmpty(_previouswaitingmessage) || !_previouswaitingmessage.Equals(_waitingmessage))
                        {
                            _previouswaitingmessage = _waitingmessage;
                            WaitingEventMessageJobEvent.Invoke(this, _job, TypeEventMessage.DisplayEvent, _previouswaitingmessage);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, and the timer is still restarted below, so a
                // failing tick is tried again after 100 ms.
                Logfile.WriteLine($"Problem met aftelproces: {ex.Message}. Neem contact op met JalleRio.", true);
            }

            _tmr.Start();
        }

        /// <summary>
        /// Empty unless the last Start found no start times.
        /// </summary>
        public string ErrorMessage
        {
            get { return _errormess; }
        }

        /// <summary>
        /// Disposes the timer once; later calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (!_isdisposed)
            {
                if (_tmr != null) _tmr.Dispose();

                _isdisposed = true;
            }
        }

    }

}
