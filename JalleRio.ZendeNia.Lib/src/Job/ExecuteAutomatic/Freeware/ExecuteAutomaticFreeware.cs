/*
 * Schedules time-schema jobs for the freeware edition and hands each one to ExecuteJobEvent when
 * its start time arrives. Start calls ReloadJobs. ReloadJobs checks the available jobs, rejects
 * jobs that share a start time, and fills a sorted list keyed by each valid job's next start time,
 * stopping at the freeware job limit. A one-shot 100 ms timer then polls. When the earliest entry
 * is due, the tick raises ExecuteJobEvent. Otherwise it publishes a countdown text through
 * WaitingEventMessageJobEvent. The timer restarts itself only after a countdown tick or a caught
 * exception, so after a job fires, Start must be called again to rebuild the list.
 */
#region Using directives

using System;
using System.Collections.Generic;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Execution;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.Diagnostics;
using System.Timers;
using System.Linq;
using System.Text;

#endregion

namespace JalleRio.ZendeNia.Lib.Job.ExecuteAutomatic.Freeware
{
    public class ExecuteAutomaticFreeware : IExecuteAutomatic, IDisposable
    {
        #region Enums
        /// <summary>
        /// Set by ReloadJobs to say why automatic execution could not start. Start resets it to
        /// None on success, and Another is used when an error message exists without a more
        /// specific reason.
        /// </summary>
        public enum ReasonNoStart
        {
            None,
            NoJobs,
            NoJobsAutomatic,
            SameStartTime,
            Another
        }
        #endregion

        #region Events IJobExecuteHandler Members

        public event EventMessageDelegate WaitingEventMessageJobEvent;

        #endregion

        #region Events IExecuteAutomatic Members

        public event ExecuteJobDelegate ExecuteJobEvent;
        public event JobIsBusyDelegate JobIsBusyEvent;

        #endregion

        #region Fields
        private bool _isdisposed;
        private string _errormessage = string.Empty;
        private System.Timers.Timer _tmr;
        /// <summary>
        /// Maps each scheduled job's start time to that job. SortedList keeps keys ascending, so
        /// index 0 is always the job due first. Keys must be unique, because Add throws
        /// ArgumentException on a duplicate start time.
        /// </summary>
        private SortedList<DateTime, JobSettings> _jobs = new SortedList<DateTime, JobSettings>();
        private bool _istarted;
        /// <summary>
        /// Last countdown text sent, so the waiting event fires only when the text changes rather
        /// than on every 100 ms tick.
        /// </summary>
        private string _previouswaitingmessage = string.Empty;
        /// <summary>
        /// Time of the previous tick, compared on each tick to detect a jump of the system clock.
        /// </summary>
        private DateTime _previoustime = DateTime.MinValue;
        private TimeSpan _countdown;
        private string _waitingmessage = string.Empty;
        #endregion

        #region Constructor
        public ExecuteAutomaticFreeware()
        {
            // With a 100 ms interval and AutoReset off, each Start of the timer gives exactly one
            // tick, and the next tick is only scheduled when the handler starts the timer again.
            _tmr = new System.Timers.Timer(100D);
            _tmr.AutoReset = false;
            _tmr.Elapsed += new System.Timers.ElapsedEventHandler(_tmr_Elapsed);
        }
        #endregion

        #region Implementation IExecuteAutomatic
        /// <summary>
        /// Returns false and leaves the timer stopped when ReloadJobs fails or schedules nothing;
        /// ErrorMessage and ReasonNoStartAutomatic then tell why. If every time-schema job fails
        /// validation, the list is empty with no error message, and Start still returns false.
        /// </summary>
        public bool Start()
        {
            _errormessage = string.Empty;
            if (!ReloadJobs())
            {
                return false;

            }
            if (_jobs.Count == 0)
            {
                return false;
            }

            _istarted = true;
            _previouswaitingmessage = string.Empty;
            _waitingmessage = string.Empty;
            _errormessage = string.Empty;
            this.ReasonNoStartAutomatic = ReasonNoStart.None;
            // Seeds the clock-jump check so the first tick compares against the moment of
            // starting.
            _previoustime = DateTime.Now;
            _tmr.Start();
            return true;

        }

        /// <summary>
        /// Rebuilds _jobs from the available jobs and returns true when no error message was set.
        /// It does not clear _errormessage itself, which is why Start clears it first.
        /// </summary>
        private bool ReloadJobs()
        {

            _jobs.Clear();

            // The checks run from broadest to narrowest: no jobs at all, then no time-schema jobs,
            // then jobs sharing a start time. The first match sets the message and the reason.
            if (JobAdmin.DefaultInstance.GetAvailableJobs().Count == 0)
            {
                _errormessage = "Er zijn geen opdrachten ingevoerd.<br/><br/>Nieuwe opdrachten kunt u invoeren via het menu ('Beheer opdrachten').";
                this.ReasonNoStartAutomatic = ReasonNoStart.NoJobs;
            }
            else if (JobAdmin.DefaultInstance.GetAvailableJobs().Where(x => x.ExecutionSection.ExecutionMethod == Setting.Section.ExecutionEnum.Timeschema).Count() == 0)
            {
                this._errormessage = "Er zijn geen opdrachten beschikbaar met ingestelde tijdschema. ";
                this.ReasonNoStartAutomatic = ReasonNoStart.NoJobsAutomatic;
            }
            else
            {
                DateTime starttime;
                // A non-null result lists the jobs that share the start time returned in
                // starttime. The method then fails with SameStartTime and leaves _jobs empty.
                List<JobSettings> jobsatsametime = GeneralFunctions.CheckJobsOnSameStarttime(JobAdmin.DefaultInstance.GetAvailableJobs(), out starttime);
                if (jobsatsametime != null)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("Er zijn twee opdrachten met gelijke starttijden.<br/>");
                    sb.AppendLine("Met de 'freeware' editie van PELLAREL AudioDownload Tool kunnen geen opdrachten met gelijke starttijden worden uitgevoerd.<br/>");
                    sb.AppendLine("<br/>");
                    sb.AppendFormat("De volgende opdrachten zijn gepland om {0}<br/>", starttime.ToString());

                    foreach (JobSettings js in jobsatsametime)
                    {
                        sb.AppendFormat("- {0}<br/>", js.GeneralSection.Description);
                    }
                    sb.AppendLine("<br/>");
                    sb.AppendLine("Controleer de tijdschema's van de beide opdrachten dat deze niet gelijke starttijde kennen. Of overweeeg de 'professionele' editie te gebruiken: deze verwerkt opdrachten met gelijke starttijden.");
                    this._errormessage = sb.ToString();
                    this.ReasonNoStartAutomatic = ReasonNoStart.SameStartTime;

                    return false;

                }

                int counter = 0;
                bool geenschema = false;
                bool hoogtes = false;
                // All start times are counted from this one moment, so every job is measured
                // against the same now.
                DateTime minTime = DateTime.Now;
                foreach (JobSettings job in JobAdmin.DefaultInstance.GetAvailableJobs())
                {
                    if (job.ExecutionSection.ExecutionMethod == Setting.Section.ExecutionEnum.Timeschema)
                    {
                        // A job that fails validation is only logged and skipped. It sets no
                        // error, so on its own it cannot make ReloadJobs fail.
                        var vresults = job.Validate();
                        if (vresults.Length == 0)
                        {
                            List<DateTime> scheduleArray = GeneralFunctions.CountStartTimes(job, minTime);
                            // An empty schedule means no weekday allows a run. The job is reported
                            // and skipped, and geenschema records that this happened.
                            if (scheduleArray.Count == 0)
                            {
                                this.WaitingEventMessageJobEvent(this, job, Execution.TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage, string.Format("Opdracht '{0}' is ingesteld volgens tijdschema maar iedere weekdag is ingesteld op 'niet uitvoeren'. Opdracht wordt niet uitgevoerd. Controleer de tijdschema.", job.GeneralSection.Description));
                                geenschema = true;
                            }
                            else
                            {
                                hoogtes = true;
                                // Only the first entry of the returned start times is kept, as the
                                // job's key.
                                _jobs.Add(scheduleArray[0], job);
                                counter++;
                            }
                        }
                        else
                        {
                            Logfile.WriteLine(string.Format("Opdracht '{0}' is niet beschikbaar omdat deze niet wordt gevalideerd. Controleer de instellingen van de opdracht.",
                                            job.GeneralSection.Description), true);
                        }
                    }
                    // Checked after every job, including skipped ones. Once counter reaches the
                    // limit, the message is raised and the loop ends; with a limit of 3, the third
                    // added job ends the loop even if no further jobs follow.
                    if (counter >= ApplicationConfiguration.MaxJobsByFreeware)
                    {
                        this.WaitingEventMessageJobEvent(this,null, TypeEventMessage.DiagnosticMessage, string.Format("Met de freeware editie kunnen maximaal {0} opdrachten worden beheerd. Momenteel zijn er meer dan {0} opdrachten beschikbaar. Alleen de eerste {0} opdrachten worden voor de freeware editie gebruikt. Voor ondersteuning voor meer opdrachten kan de professionele editie worden gebruikt.", 
                            ApplicationConfiguration.MaxJobsByFreeware.ToString()
                            ));
                        break;
                    }

                }

                // Fails only when at least one job had an empty schedule and no job was added. If
                // any job was added, jobs without a schedule are simply left out.
                if (geenschema && !hoogtes)
                {
                    this._errormessage = "Er zijn geen opdrachten beschikbaar met geldige tijdschema. Minimaal één opdracht staat ingesteld voor iedere weekdag niet uit te voeren. Controleer de tijdschema van opdrachten of zie logbestand. ";
                    this.ReasonNoStartAutomatic = ReasonNoStart.NoJobsAutomatic;
                }

            }
            // Fallback so that an error message never comes with the reason None.
            if ((this.ReasonNoStartAutomatic == ReasonNoStart.None) && !string.IsNullOrEmpty(_errormessage))
            {
                this.ReasonNoStartAutomatic = ReasonNoStart.Another;
            }
            return string.IsNullOrEmpty(_errormessage);
        }
        /// <summary>
        /// Clears the schedule and sends an empty waiting message to blank the countdown display.
        /// The timer is not stopped, but the next tick sees _istarted false and returns without
        /// restarting it.
        /// </summary>
        public void Stop()
        {
            this._istarted = false;
            _jobs.Clear();
            WaitingEventMessageJobEvent(this,null, Execution.TypeEventMessage.WaitingTime, string.Empty);
        }


        #endregion

        #region Timer
        void _tmr_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // An early return skips the restart at the end of the handler, so after Stop the
                // timer stays stopped.
                if (!_istarted)
                {
                    return;
                }
                // The previous tick was about 100 ms ago. A difference of more than one minute in
                // either direction, for example the clock set back an hour, makes Start rebuild
                // the schedule from the new time.
                TimeSpan test = DateTime.Now - _previoustime;
                if (Math.Abs(test.TotalMinutes) > 1.0)
                {
                    // Systeemklok is gewijzigd. Herstart proces.
                    this._istarted = false;
                    this.Start();
                    return;

                }
                _previoustime = DateTime.Now;
                // Once the earliest start time is reached, its job goes to ExecuteJobEvent with an
                // empty Guid. The return then skips the timer restart, so nothing further happens
                // until Start is called again.
                if (DateTime.Now >= _jobs.Keys[0])
                {
                    // Moment is gevonden om op te roepen. 
                    this.ExecuteJobEvent(this, _jobs[_jobs.Keys[0]], Guid.Empty);
                    return;
                }
                else
                {
                    // For example, a start at 08:00 tomorrow gives the date and time before the
                    // countdown text, while a start later today gives only the time.
                    _countdown = _jobs.Keys.ElementAt(0) - System.DateTime.Now;
                    _waitingmessage = GeneralFunctions.CreateCountdownText(_countdown);
                    if (!_jobs.Keys.ElementAt(0).Date.Equals(DateTime.Now.Date))
                    {
                        _waitingmessage = string.Format("{0} {1} - ", _jobs.Keys.ElementAt(0).ToString("d"), _jobs.Keys.ElementAt(0).ToString("t")) + _waitingmessage;
                    }
                    else
                    {
                        _waitingmessage = string.Format("{0} - ", _jobs.Keys.ElementAt(0).ToString("t")) + _waitingmessage;
                    }
                    if (!_previouswaitingmessage.Equals(_waitingmessage))
                    {
                        _previouswaitingmessage = _waitingmessage;
                        WaitingEventMessageJobEvent(this,_jobs[_jobs.Keys[0]], TypeEventMessage.WaitingTime, _previouswaitingmessage);
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors in a tick are only logged and the timer is still restarted below, so a
                // failing tick repeats every 100 ms while the cause remains.
                Logfile.WriteLine(string.Format("Fout ontdekt in aftelproces: {0}. Neem contact op met JalleRio.", ex.Message), true);
            }
            _tmr.Start();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Job with the earliest start time, or null when nothing is scheduled.
        /// </summary>
        public JobSettings NextJobToRun
        {
            get
            {
                if (_jobs.Count == 0)
                {
                    return null;
                }
                return _jobs[_jobs.Keys[0]];
            }
        }

        public string ErrorMessage { get { return this._errormessage; } }

        /// <summary>
        /// Reading this property calls ReloadJobs, so it replaces the current schedule and may
        /// change ErrorMessage and ReasonNoStartAutomatic.
        /// </summary>
        public bool JobsAvailableToRun
        {
            get
            {
                this.ReloadJobs();
                return this._jobs.Count > 0;
            }
        }

        public ReasonNoStart ReasonNoStartAutomatic { get; private set; }


        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes the timer on the first call; later calls do nothing.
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
