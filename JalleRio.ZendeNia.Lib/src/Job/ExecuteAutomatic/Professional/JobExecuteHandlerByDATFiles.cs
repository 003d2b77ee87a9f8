/*
 * Runs one DAT-files job by registering it with the shared DATFilesProcess.DefaulRunningInstance
 * and relaying that instance's events for this job's Guid. Start checks the edition, the DAT
 * support setting, the job's execution method and the default DAT profile. It then looks up the
 * job's profile name and starts the shared process with the matching profile configuration. Stop
 * ends the process for the Guid and detaches from the shared events, and Dispose runs Stop once.
 * ExecuteJobDatEvent and WaitingEventMessageJobEvent are invoked without a null check, so the
 * owner must subscribe to them before Start.
 */
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.Job.Execution;
using JalleRio.ZendeNia.Lib.Job.Execution.Sources;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using System;

namespace JalleRio.ZendeNia.Lib.Job.ExecuteAutomatic.Professional
{
    /// <summary>
    /// class which execute job, after file found in inbox folder
    /// </summary>
    public class JobExecuteHandlerByDATFiles:IJobExecuteHandler, IDisposable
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
        /// Raised with this job and the file string each time the shared process reports a DAT file
        /// for this job's Guid.
        /// </summary>
        public event ExecuteJobDatDelegate ExecuteJobDatEvent;

        /// <summary>
        /// job is busy
        /// </summary>
        public event JobIsBusyDelegate JobIsBusyEvent;

        /// <summary>
        /// if this class is dispoiser or not
        /// </summary>
        private bool _isdisposed = false;
        /// <summary>
        /// current job being executed
        /// </summary>
        private JobSettings _job;
        private string _errormess = string.Empty;
        /// <summary>
        /// True only after a matching profile was found and the shared process started; while it is
        /// set, Start returns early.
        /// </summary>
        private bool _isstarted = false;

        /// <summary>
        /// Subscribes to the shared DefaulRunningInstance on Start and unsubscribes on Stop, so a
        /// stopped (replaced) handler no longer forwards DAT files.
        /// </summary>
        public JobExecuteHandlerByDATFiles(JobSettings Job)
        {
            // Only stores the settings; nothing is attached to the shared instance until Start.
            _job = Job;
        }

        private void DefaulRunningInstance_EventExecuteNewDatFileEvent(object sender, Guid JobSettings, string datFile)
        {
            // The shared instance serves every DAT job, so events for other Guids are ignored.
            if (_job.GeneralSection.Guid == JobSettings)
            {
                ExecuteJobDatEvent(this, _job, datFile);
            }
        }

        private void DefaulRunningInstance_WaitingEventMessageJobEvent(object sender, Guid JobSettings, TypeEventMessage TypeMessage, string EventMessage)
        {
            if (_job.GeneralSection.Guid == JobSettings)
            {
                this.WaitingEventMessageJobEvent(sender, _job, TypeMessage, EventMessage);
            }
        }

        /// <summary>
        /// start job execution
        /// </summary>
        public bool Start()
        {
            if (_isstarted)
                return true; //job is already running

            if (ApplicationConfiguration.RunningEdition == General.Enums.EditionsEnum.Freeware)
            {
                WaitingEventMessageJobEvent(this, _job, TypeEventMessage.DisplayEvent | TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                    "Kan alleen worden uitgevoerd met de 'Professionele'-editie");
                return false; // DAT not supported in Lite Edition
            }
            if (!ApplicationConfiguration.DATFilesSupportEnabled)
            {
                WaitingEventMessageJobEvent(this, _job, TypeEventMessage.DisplayEvent | TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                    "DAT support is uitgeschakeld.");
                return false; // no DAT support
            }
            if(_job.ExecutionSection.ExecutionMethod != ExecutionEnum.DATFiles)
            {
                WaitingEventMessageJobEvent(this, _job, TypeEventMessage.DisplayEvent | TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                    "Dit is geen DAT files opdracht.");
                return false; // no DAT job
            }
            // With no default profile, ?. yields null and null == false is false, so the check
            // passes; only a default profile that reports an invalid configuration stops Start.
            if (UserConfiguration.DefaultUserConfiguration.DATProfiles.Default()?.IsValidConfiguration() == false)
            {
                WaitingEventMessageJobEvent(this, _job, TypeEventMessage.DisplayEvent | TypeEventMessage.Error, "Configuratie DAT files niet compleet. Cnotroleer profiel.");
                return false;
                // not configured
            }

            //Start listening for dat files
            var source = _job.SourceSection;
            // The profile name defaults to Standaard; a template setting with key profile
            // overrides it, and the last such entry wins.
            var profile = "Standaard";
            foreach (var kvp in source.TemplateSettingsGet)
            {
                if (kvp.Key == "profile")
                {
                    profile = kvp.Value;
                }
            }
            // A blank profile value skips the lookup, and Start then returns false without a
            // message; the same happens when no configured profile has that name.
            if (!String.IsNullOrWhiteSpace(profile))
            {
                foreach (Lib.DATFiles.DATFilesConfiguration item in UserConfiguration.DefaultUserConfiguration.DATProfiles)
                {
                    // On a name match the handlers are removed before being added, so this handler
                    // is never subscribed twice; if several profiles share the name, the process
                    // is started once per match.
                    if (item.DATProfile == profile)
                    {
                        //Fill DefaulRunningInstance 
                        DATFilesProcess.DefaulRunningInstance.WaitingEventMessageJobEvent -= DefaulRunningInstance_WaitingEventMessageJobEvent;
                        DATFilesProcess.DefaulRunningInstance.EventExecuteNewDatFileEvent -= DefaulRunningInstance_EventExecuteNewDatFileEvent;
                        DATFilesProcess.DefaulRunningInstance.WaitingEventMessageJobEvent += DefaulRunningInstance_WaitingEventMessageJobEvent;
                        DATFilesProcess.DefaulRunningInstance.EventExecuteNewDatFileEvent += DefaulRunningInstance_EventExecuteNewDatFileEvent;
                        // The job's Guid ties the process to this job, and both relay handlers
                        // filter on it.
                        DATFilesProcess.DefaulRunningInstance.StartDatFilesProcess(_job.GeneralSection.Guid, item);
                        _isstarted = true;
                    }
                }
            }
            return _isstarted;
        }

        /// <summary>
        /// Stops watching and unsubscribes; a later Start watches again.
        /// </summary>
        public void Stop()
        {
            StopImmediatly();
            DATFilesProcess.DefaulRunningInstance.WaitingEventMessageJobEvent -= DefaulRunningInstance_WaitingEventMessageJobEvent;
            DATFilesProcess.DefaulRunningInstance.EventExecuteNewDatFileEvent -= DefaulRunningInstance_EventExecuteNewDatFileEvent;
            _isstarted = false;
        }

        public void StopImmediatly()
        {
            // Leaves the subscriptions in place, so a process restarted for this Guid still
            // reaches this handler.
            DATFilesProcess.DefaulRunningInstance.StopDatFilesProcess(_job.GeneralSection.Guid);
            _isstarted = false;
        }

        /// <summary>
        /// error message
        /// </summary>
        public string ErrorMessage
        {
            get { return _errormess; }
        }

        /// <summary>
        /// Disponser
        /// </summary>
        public void Dispose()
        {
            // The flag makes a second Dispose do nothing; removing a handler that is not attached
            // has no effect on a .NET event.
            if (!_isdisposed)
            {
                Stop();
                //Unsub DefaulRunningInstance
                DATFilesProcess.DefaulRunningInstance.WaitingEventMessageJobEvent -= DefaulRunningInstance_WaitingEventMessageJobEvent;
                DATFilesProcess.DefaulRunningInstance.EventExecuteNewDatFileEvent -= DefaulRunningInstance_EventExecuteNewDatFileEvent;

                _isdisposed = true;
            }
        }
    }
}
