/*
 * Keeps one execution handler per automatic job, keyed by the handler and holding the job's
 * settings, and relays the handlers' events to its own subscribers. Start rebuilds the collection
 * from JobAdmin.DefaultInstance's available jobs through ReloadJobs and AddJobToCollection, then
 * starts every handler. AddJobToCollection picks the handler type from the job's execution method
 * and replaces any earlier handler for the same Guid, stopping and disposing it first. The per-job
 * methods find their handler by matching GeneralSection.Guid. Handler events reach the timeschema_
 * and anwb_ methods, which invoke this class's events without a null check, so subscribers must be
 * attached before Start.
 */
using JalleRio.ZendeNia.Lib.Job.Execution;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using System.Collections.Generic;
using System.Linq;

namespace JalleRio.ZendeNia.Lib.Job.ExecuteAutomatic.Professional
{
    /// <summary>
    /// class to manage with automatic  jobs
    /// </summary>
    public class ExecuteAutomaticProfessional : IExecuteAutomatic
    {
        /// <summary>
        /// Event to show jobs is busy
        /// </summary>
        public event JobIsBusyDelegate JobIsBusyEvent;

        /// <summary>
        /// Event to show/log waiting actions
        /// </summary>
        public event EventMessageDelegate WaitingEventMessageJobEvent;

        /// <summary>
        /// executing job
        /// </summary>
        public event ExecuteJobDelegate ExecuteJobEvent;
        /// <summary>
        /// Raised when a DAT handler reports a file for its job; the string is the datFile value
        /// that handler passed on.
        /// </summary>
        public event ExecuteJobDatDelegate ExecuteJobDatEvent;

        /// <summary>
        /// error message
        /// </summary>
        public string ErrorMessage { get; private set; } = string.Empty;

        /// <summary>
        /// list of active jobs
        /// </summary>
        private readonly Dictionary<IJobExecuteHandler, JobSettings> _jobs = new Dictionary<IJobExecuteHandler, JobSettings>();

        /// <summary>
        /// Stops all handlers, then brings the collection in line with the available jobs: each
        /// available job gets a fresh handler, and handlers whose Guid is no longer available are
        /// stopped, disposed and dropped. Returns false only when no jobs are available, because
        /// ErrorMessage is cleared first and set nowhere else here.
        /// </summary>
        private bool ReloadJobs()
        {
            ErrorMessage = string.Empty;
            //unload jobs
            Stop();

            // With no jobs, old handlers are disposed and cleared from the list.
            if (JobAdmin.DefaultInstance.GetAvailableJobs().Count == 0)
            {
                //no available jobs, dont' start
                foreach (var handler in _jobs.Keys)
                    handler.Dispose();
                // Clear runs after the loop, because removing keys while enumerating _jobs.Keys
                // would throw.
                _jobs.Clear();
                ErrorMessage = "Er zijn geen opdrachten ingevoerd. " + System.Environment.NewLine + System.Environment.NewLine + "Nieuwe opdrachten kunnen ingevoerd worden via het menu ('Beheer opdrachten').";
                return false;
            }
            else
            {
                //add jobs
                #region add
                foreach (var job in JobAdmin.DefaultInstance.GetAvailableJobs())
                {
                    //create and add jobs
                    AddJobToCollection(job);
                }
                #endregion

                //remove jobs not in job-manager
                #region remove
                List<IJobExecuteHandler> inactivejobs = new List<IJobExecuteHandler>();
                // Handlers to drop are collected in a separate list because _jobs cannot change
                // while it is being enumerated; GetAvailableJobs is queried again for every entry.
                foreach (var jobinlist in _jobs)
                {
                    var foundjob = JobAdmin.DefaultInstance.GetAvailableJobs().Where(a => a.GeneralSection.Guid == jobinlist.Value.GeneralSection.Guid).FirstOrDefault();
                    if (foundjob == null)
                    {
                        inactivejobs.Add(jobinlist.Key);
                    }
                }
                foreach (var inactive in inactivejobs)
                {
                    inactive.Stop();
                    // Removed handlers are stopped and disposed.
                    inactive.Dispose();
                    _jobs.Remove(inactive);
                }
                #endregion
            }
            // Always true on this branch: ErrorMessage was emptied at the start and is only set in
            // the no-jobs branch.
            return string.IsNullOrEmpty(ErrorMessage);
        }

        /// <summary>
        /// Automatically add job
        /// </summary>
        /// <param name="job"></param>
        private void AddJobToCollection(JobSettings job)
        {
            // A lazy query, so each Count() or First() below scans _jobs again as it is at that
            // moment; the old key is read before Remove runs, and the new handler is added only
            // afterwards.
            var keyValuePairs = _jobs.Where(a => a.Value.GeneralSection.Guid == job.GeneralSection.Guid);
            // The new handler is built and wired before the old one for the same Guid is stopped,
            // disposed and removed; it is not started here.
            if (job.ExecutionSection.ExecutionMethod == ExecutionEnum.Timeschema)
            {
                JobExecuteHandlerByTimeschema timeschema = new JobExecuteHandlerByTimeschema(job);
                timeschema.ExecuteJobEvent += this.timeschema_ExecuteJobEvent;
                timeschema.WaitingEventMessageJobEvent += this.timeschema_WaitingEventMessageJobEvent;
                // The old handler is stopped and disposed, so its timer or DAT subscription ends.
                if (keyValuePairs.Count() > 0)
                {
                    keyValuePairs.First().Key.Stop();
                    keyValuePairs.First().Key.Dispose();
                    _jobs.Remove(keyValuePairs.First().Key);
                }
                _jobs.Add(timeschema, job);
            }
            else if (job.ExecutionSection.ExecutionMethod == ExecutionEnum.ANP | job.ExecutionSection.ExecutionMethod == ExecutionEnum.ANWB)
            {
                JobExecuteHandlerByANPPlatform panp = new JobExecuteHandlerByANPPlatform(job);
                panp.ExecuteJobEvent += this.timeschema_ExecuteJobEvent;
                panp.JobIsBusyEvent += this.anwb_JobIsBusyEvent;
                panp.WaitingEventMessageJobEvent += this.timeschema_WaitingEventMessageJobEvent;
                if (keyValuePairs.Count() > 0)
                {
                    keyValuePairs.First().Key.Stop();
                    keyValuePairs.First().Key.Dispose();
                    _jobs.Remove(keyValuePairs.First().Key);
                }
                _jobs.Add(panp, job);
            }
            else if (job.ExecutionSection.ExecutionMethod == ExecutionEnum.DATFiles)
            {
                JobExecuteHandlerByDATFiles dATExpress = new JobExecuteHandlerByDATFiles(job);
                // DAT handlers report through ExecuteJobDatEvent with a file string instead of
                // ExecuteJobEvent's Guid.
                dATExpress.ExecuteJobDatEvent += this.timeschema_ExecuteDatJobEvent;
                dATExpress.JobIsBusyEvent += this.anwb_JobIsBusyEvent;
                dATExpress.WaitingEventMessageJobEvent += this.timeschema_WaitingEventMessageJobEvent;
                if (keyValuePairs.Count() > 0)
                {
                    keyValuePairs.First().Key.Stop();
                    keyValuePairs.First().Key.Dispose();
                    _jobs.Remove(keyValuePairs.First().Key);
                }
                _jobs.Add(dATExpress, job);
            }
            else if (job.ExecutionSection.ExecutionMethod == ExecutionEnum.XmlUpdate)
            {
                JobExecuteHandlerByXml siteXml = new JobExecuteHandlerByXml(job);
                siteXml.ExecuteJobEvent += this.timeschema_ExecuteJobEvent;
                siteXml.WaitingEventMessageJobEvent += this.timeschema_WaitingEventMessageJobEvent;
                if (keyValuePairs.Count() > 0)
                {
                    // LatestAudioTime is carried over so the new handler compares XML reads
                    // against the version already seen; left at MinValue with
                    // XmlRunApplicationStart set, its first read would count as new audio and fire
                    // the job again.
                    var previousXml = keyValuePairs.First().Key as JobExecuteHandlerByXml;
                    if (previousXml != null)
                        siteXml.LatestAudioTime = previousXml.LatestAudioTime;
                    keyValuePairs.First().Key.Stop();
                    keyValuePairs.First().Key.Dispose();
                    _jobs.Remove(keyValuePairs.First().Key);
                }
                _jobs.Add(siteXml, job);
            }
            else if (keyValuePairs.Count() > 0)
            {
                // A job switched to another method (e.g. manual) loses its old handler.
                keyValuePairs.First().Key.Stop();
                keyValuePairs.First().Key.Dispose();
                _jobs.Remove(keyValuePairs.First().Key);
            }
        }

        /// <summary>
        /// add disabled job to automatic job manager and execute
        /// </summary>
        /// <param name="jobSettings"></param>
        public void AddJobAndRun(JobSettings jobSettings)
        {
            //execute job
            AddJobToCollection(jobSettings);
            // If the execution method has no handler type, AddJobToCollection leaves no entry and
            // nothing is started.
            var jobs = _jobs.Where(a => a.Value.GeneralSection.Guid == jobSettings.GeneralSection.Guid);
            if (jobs.Any())
            {
                jobs.First().Key.Start();
            }
        }

        /// <summary>
        /// Re-raised with this object as sender, unlike the other relays, which pass the handler's
        /// sender through.
        /// </summary>
        private void anwb_JobIsBusyEvent(object sender, JobSettings JobToExecute, bool pIsBusy)
        {
            this.JobIsBusyEvent(this, JobToExecute, pIsBusy);
        }

        private void timeschema_WaitingEventMessageJobEvent(object sender, JobSettings Job, TypeEventMessage TypeMessage, string EventMessage)
        {
            this.WaitingEventMessageJobEvent(sender, Job, TypeMessage, EventMessage);
        }

        /// <summary>
        /// Shared by the Timeschema, ANP/ANWB and XmlUpdate handlers; distributionIdAnp is passed
        /// on unchanged, and the XML handler sends Guid.Empty.
        /// </summary>
        private void timeschema_ExecuteJobEvent(object sender, JobSettings JobToExecute, System.Guid distributionIdAnp)
        {
            //execute job
            this.ExecuteJobEvent(sender, JobToExecute, distributionIdAnp);
        }

        private void timeschema_ExecuteDatJobEvent(object sender, JobSettings JobToExecute, string datFile)
        {
            //execute job
            this.ExecuteJobDatEvent(sender, JobToExecute, datFile);
        }

        /// <summary>
        /// start automatic execution 
        /// </summary>
        public bool Start()
        {
            // ReloadJobs fails only when no jobs are available, and then ErrorMessage holds the
            // reason.
            if (!ReloadJobs())
                return false;

            if (_jobs.Count > 0)
            {
                //start the jobs in collection
                foreach (var job in _jobs)
                {
                    // The bool from each handler's Start is ignored, so this returns true even if
                    // a handler refuses to start, for example a DAT handler in the Freeware
                    // edition.
                    job.Key.Start();
                }
            }
            return true;
        }

        /// <summary>
        /// stop automatic execution
        /// </summary>
        public void Stop()
        {
            // Handlers stay in the collection, so Start(JobSettings) can resume one, while Start()
            // rebuilds them all.
            foreach (var job in _jobs)
            {
                job.Key.Stop();
            }
        }

        /// <summary>
        /// stop jobs immediatly
        /// </summary>
        public void StopImmedialty()
        {
            // For DAT handlers StopImmediatly only ends the file process and leaves their event
            // subscriptions attached, unlike Stop.
            foreach (var job in _jobs)
            {
                job.Key.StopImmediatly();
            }
        }

        /// <summary>
        /// Remove job from jobs collection
        /// </summary>
        /// <param name="jobSettings"></param>
        public void Remove(JobSettings jobSettings)
        {
            var jobs = _jobs.Where(a => a.Value.GeneralSection.Guid == jobSettings.GeneralSection.Guid);
            if (jobs.Any())
            {
                var job = jobs.First();
                // Stopped, disposed and then removed. Only the first match is handled; the Guid
                // stays unique in _jobs because AddJobToCollection replaces an earlier handler
                // before adding.
                job.Key.StopImmediatly();

                //dispose
                job.Key.Dispose();
                _jobs.Remove(job.Key);
            }
        }

        /// <summary>
        /// start the specified job
        /// </summary>
        /// <param name="JobToStop"></param>
        public void Start(JobSettings JobToStop)
        {
            // Matches by Guid, so any JobSettings with the same Guid selects the handler, which
            // keeps the settings it was built with; an unknown Guid does nothing.
            var result = _jobs.Where(x => x.Value.GeneralSection.Guid.Equals(JobToStop.GeneralSection.Guid));
            if (result.Count() > 0)
            {
                result.First().Key.Start();
            }
        }

        /// <summary>
        /// stop the specified job
        /// </summary>
        /// <param name="JobToStop"></param>
        public void Stop(JobSettings JobToStop)
        {
            // Same lookup as Start(JobSettings); an unknown Guid does nothing.
            var result = _jobs.Where(x => x.Value.GeneralSection.Guid.Equals(JobToStop.GeneralSection.Guid));
            if (result.Count() > 0)
            {
                result.First().Key.Stop();
            }
        }
    }
}
