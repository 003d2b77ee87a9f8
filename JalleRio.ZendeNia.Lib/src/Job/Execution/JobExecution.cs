/*
 * Runs one configured job on two background threads and turns its outcome into a final status and
 * follow-up actions. StartExecuting starts WatchDog, which starts MainExecutingOfJob and polls it
 * every 10 ms. WatchDog aborts it on the overall timeout or on the per-try maximum duration. The
 * worker validates the settings and repeats tries of the source, settings, audio design and
 * destination components, probing audio with BASS under the static LockObject. The threads share
 * state through fields such as _jobbusy, _canceljob, _jobdonestatus and _timetoabortexecuting.
 * When the worker ends, WatchDog maps the result to StatusExecuting and sends the failure
 * notifications, the XML file and the DAT update.
 */
using System;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.Lib.Classes.SMS;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using JalleRio.ZendeNia.Lib.Job.Execution.ExecuteComponent;
using System.Threading;
using JalleRio.ZendeNia.Lib.General.Enums;
using Un4seen.Bass;
using System.IO;
using System.Xml;
using Un4seen.Bass.AddOn.Tags;
using System.Data;
using System.Linq;
using JalleRio.ZendeNia.Lib.Email;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using JalleRio.ZendeNia.Lib.Register;
using System.Diagnostics;
using JalleRio.ZendeNia.Lib.Job.Execution.Sources;
using JalleRio.ZendeNia.Lib.Email.Data;
using ThreadState = System.Threading.ThreadState;

namespace JalleRio.ZendeNia.Lib.Job.Execution
{
    /// <summary>
    /// Each instance is tied to one job's settings, distribution id and optional DAT file, all
    /// fixed by the constructor. StartExecuting can begin a new run whenever JobBusy is false. A
    /// run resets the error text, the cancel flag and the start time before its threads begin.
    /// </summary>
    public class JobExecution:IDisposable
    {
        /// <summary>
        /// Every message of a run reaches subscribers here. It is raised directly in a few places
        /// and otherwise through SendEvent, which also receives every message forwarded from the
        /// four components.
        /// </summary>
        public event EventMessageDelegate EventMessage;
        /// <summary>
        /// Raised with BeginInvoke and the guid of the follow-up job once the last try ended in
        /// error. The worker thread then polls until the handler has returned before it goes on.
        /// </summary>
        public event ExecuteNextJobDelegate ExecuteNextJobWhenCurrentFailedEvent;
        /// <summary>
        /// Counterpart raised after a successful run with the guid from SuccessRunJob, and awaited
        /// the same way.
        /// </summary>
        public event ExecuteNextJobDelegate ExecuteNextJobWhenCurrentSuccessEvent;

        private bool _isdisposed;
        /// <summary>
        /// Exposed as ErrorMessage. It is cleared when a run starts and after a successful try, and
        /// set by validation, component, watchdog and timeout failures.
        /// </summary>
        private string _errormessage = string.Empty;
        /// <summary>
        /// Text from a component that judged the input not valid, exposed as MessageNotDone.
        /// </summary>
        private string _invalidmessage = string.Empty;
        private JobSettings _jobsettings;
        private Guid _distributionIdAnp;
        /// <summary>
        /// Written by both threads. StartExecuting sets Busy, and MainExecutingOfJob sets CannotRun
        /// on a validation failure. WatchDog derives the final value from _jobdonestatus once the
        /// worker has ended or been given up on.
        /// </summary>
        private StatusExecutionEnum _statusexecuting;
        private Thread _threadwatchdog;
        /// <summary>
        /// Outcome of the latest try as recorded by the worker thread. WatchDog reads it only after
        /// its polling loop has ended, and the DAT update uses it to decide success.
        /// </summary>
        private JobDoneStatus _jobdonestatus;
        /// <summary>
        /// Set once by Cancel. The worker checks it between steps, during the wait between tries
        /// and in the break test after each try.
        /// </summary>
        private bool _canceljob;
        /// <summary>
        /// Deadline of the current try when a maximum duration is configured. DateTime.MinValue
        /// means no limit, and the worker resets it to that value at the start of every try.
        /// </summary>
        private DateTime _timetoabortexecuting = DateTime.MinValue;
        private SourceComponent _executeSoure;
        private SettingsComponent _executeSettings;
        private AudioDesignComponent _executeAudiodesign;
        private DestionationComponent _executeDestionation;
        /// <summary>
        /// Together with _warnings, this is filled by SendEvent from any message flagged Warning.
        /// Both are cleared at the start of every try, so only the last try's warnings end up in
        /// the success message.
        /// </summary>
        private bool _warningexists;
        private List<string> _warnings;
        /// <summary>
        /// True from StartExecuting until WatchDog has finished all follow-up work, and exposed as
        /// JobBusy.
        /// </summary>
        private bool _jobwatchdogbusy;
        /// <summary>
        /// True while MainExecutingOfJob runs. Its clearing at the very end of that method is one
        /// of the signals that ends the watchdog loop.
        /// </summary>
        private bool _jobbusy;
        /// <summary>
        /// Set by CancelImmmediatly. WatchDog then aborts the worker, skips the status mapping and
        /// notifications, and SendEvent drops every further message.
        /// </summary>
        private bool _stopimmediatly;
        /// <summary>
        /// Created fresh by each run in MainExecutingOfJob. Before that, WhenStartExecuting and
        /// WhenEndExecuting fall back to _timeexecute, and the XML and DAT steps read whatever this
        /// field holds.
        /// </summary>
        private JobExecutionData _jobexecutedata;
        /// <summary>
        /// Static, so every instance shares it. It serialises the BASS init and first probing, the
        /// audio design step and BASS_Free across jobs running at the same time in this process.
        /// </summary>
        public static object LockObject = new object();
        private DateTime _timeexecute;
        /// <summary>
        /// Path of the DAT file handed to the constructor. When it is not null, WatchDog reports
        /// the run's success flag for it at the very end.
        /// </summary>
        private string _datFile;

        /// <summary>
        /// A null settings object leaves the instance with CannotRun and an error text.
        /// StartExecuting overwrites both fields when it is called.
        /// </summary>
        public JobExecution(JobSettings Jobsettings, Guid distributionIdAnp, string datFile)
        {
            _warnings = new List<string>();
            _jobsettings = Jobsettings;
            _distributionIdAnp = distributionIdAnp;
            _datFile = datFile;
            if (_jobsettings == null)
            {
                _statusexecuting = StatusExecutionEnum.CannotRun;
                _errormessage = "Geen opdracht instellingen object ontvangen.";
                return;
            }
        }

        /// <summary>
        /// Starts a run asynchronously and returns at once. pTimeExecute becomes the run's start
        /// time in the execution data, and the rename and delete patterns are formatted with it.
        /// </summary>
        public void StartExecuting(DateTime pTimeExecute, StartTrigger startTrigger)
        {
            // A run that is still active makes a second start a no-op. The flag is cleared at the
            // end of WatchDog, or when the start fails on the directories.
            if (_jobwatchdogbusy) return;

            _jobwatchdogbusy = true;
            _errormessage = String.Empty;
            _canceljob = false;
            _timeexecute = pTimeExecute;
            _statusexecuting = StatusExecutionEnum.Busy;
            LicenseRegister.IsRegistered();
            // Stored before any thread starts, because MainExecutingOfJob copies it into the
            // execution data.
            StartTrigger = startTrigger;
            // Missing directories stop the start before any thread is created; the status stays
            // Busy, but the busy flag is cleared, so a later start tries again.
            string ensuredirectories = Main.EnsureAllDirectories();
            if (!string.IsNullOrEmpty(ensuredirectories))
            {
                _jobwatchdogbusy = false;
                throw new ApplicationException(ensuredirectories);
            }

            // WatchDog runs on its own thread and starts the worker itself, so this method never
            // waits for the job to finish.
            _threadwatchdog = new Thread(WatchDog);
            _threadwatchdog.Start();
        }

        public bool JobBusy => _jobwatchdogbusy;

        public JobSettings Job => _jobsettings;

        public StatusExecutionEnum StatusExecuting => _statusexecuting;

        public string ErrorMessage => _errormessage;

        public bool WarningInLog => _warningexists;

        public List<string> Warinings => _warnings;


        /// <summary>
        /// While no execution data exists, both times report the value last passed to
        /// StartExecuting.
        /// </summary>
        public DateTime WhenStartExecuting => _jobexecutedata?.TimeExecute ?? _timeexecute;

        public DateTime WhenEndExecuting => _jobexecutedata?.TimeExecuteEnd ?? _timeexecute;

        public StartTrigger StartTrigger { get; private set; }

        public string MessageNotDone => _invalidmessage;

        /// <summary>
        /// Cooperative cancel. The flag is set once, so repeated calls do nothing, and Cancel is
        /// forwarded to each component that exists at that moment. Unless a timeout fired first,
        /// WatchDog reports Cancelled because it checks this flag before the worker's result.
        /// </summary>
        public void Cancel()
        {
            if (_canceljob) return;
            _canceljob = true;
            if (_executeSoure != null) _executeSoure.Cancel();
            if (_executeSettings != null) _executeSettings.Cancel();
            if (_executeAudiodesign != null) _executeAudiodesign.Cancel();
            if (_executeDestionation != null) _executeDestionation.Cancel();
        }

        /// <summary>
        /// Cancels as above and also makes WatchDog abort the worker thread on its next 10 ms poll.
        /// After that, no message, status mapping, email, command, SMS or XML file follows; only
        /// the DAT update and the reset of the component fields still run.
        /// </summary>
        public void CancelImmmediatly()
        {
            Cancel();
            _stopimmediatly = true;
        }

        /// <summary>
        /// Supervises one run on its own thread. The overall deadline endtests is fixed once here,
        /// so it covers every try, while _timetoabortexecuting is renewed by the worker for each
        /// try. Example: with TimeOutExecuteJob of 10 minutes and a start at t, the worker is
        /// aborted at t+10 min. The loop then stops waiting at t+10 min 30 s even if the thread is
        /// still alive, and the status and follow-up actions run.
        /// </summary>
        void WatchDog()
        {
            bool timeoutreached = false;
            bool MaxDurationreached = false;
            DateTime endtests = DateTime.Now.Add(ApplicationConfiguration.TimeOutExecuteJob);
            try
            {
                _jobbusy = true;
                Thread executetask = new Thread(MainExecutingOfJob);
                executetask.Start();
                while (executetask.ThreadState == ThreadState.Unstarted) Thread.Sleep(10);

                while (true)
                {
                    Thread.Sleep(10);
                    // The loop ends when the worker thread has stopped or aborted, or when the
                    // worker has cleared _jobbusy at its very end.
                    if ((executetask.ThreadState == ThreadState.Aborted) ||
                        (executetask.ThreadState == ThreadState.Stopped) ||
                        (_jobbusy == false)) break;

                    // While the immediate stop flag is set, Abort is repeated on every poll until
                    // the thread is gone.
                    if (_stopimmediatly) executetask.Abort();

                    // Only the first deadline hit is acted on. timeoutreached blocks a second
                    // Abort and freezes which deadline it was; if both have passed, the maximum
                    // duration wins.
                    if (!timeoutreached)
                        if ((DateTime.Now >= endtests) ||
                            ((_timetoabortexecuting != DateTime.MinValue) && (DateTime.Now >= _timetoabortexecuting)))
                        {
                            timeoutreached = true;
                            if ((_timetoabortexecuting != DateTime.MinValue) && (DateTime.Now >= _timetoabortexecuting))
                            {
                                MaxDurationreached = true;
                            }
                            else
                            {
                                MaxDurationreached = false;
                            }
                            // Thread.Abort raises ThreadAbortException in the worker, and the
                            // worker's retry loop records it as Timeout.
                            executetask.Abort();
                        }

                    // After an abort, the worker gets 30 seconds past the deadline that fired to
                    // unwind its catch and finally blocks. Past that point the watchdog stops
                    // waiting. Example: a max-duration deadline at m ends the loop at m plus 30 s.
                    if (timeoutreached)
                    {
                        if (MaxDurationreached && (DateTime.Now >= _timetoabortexecuting.AddSeconds(30)))
                            break;
                        if ((MaxDurationreached == false) && (DateTime.Now >= endtests.AddSeconds(30)))
                            break;
                    }
                }

                // Reached after every loop exit. If the worker is still alive and sleeps or waits,
                // this raises ThreadInterruptedException in it.
                executetask.Interrupt();
            }
            catch (Exception ex)
            {
                // A failure of the watchdog itself is reported and kept as the error text, and the
                // status mapping below still runs.
                EventMessage(this, _jobsettings, TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                    "Fout uitvoeren opdracht: " + ex.Message);
                _errormessage = ex.Message;
            }

            // An immediate stop skips all of the following up to the DAT update, so
            // StatusExecuting keeps whatever value it had when the stop came.
            if (!_stopimmediatly)
            {
                if (timeoutreached)
                {
                    // An abort caused by the per-try maximum duration gets its own status, while
                    // the overall timeout is reported as FinishedWithError.
                    if (MaxDurationreached)
                    {
                        _errormessage = "Maximale tijdsduur voor het uitvoeren is bereikt. Opdracht wordt niet meer uitgevoerd.";
                        _statusexecuting = StatusExecutionEnum.MaxDurationReached;
                        EventMessage(this, _jobsettings,
                            TypeEventMessage.DisplayEvent | TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                            _errormessage);
                    }
                    else
                    {
                        _errormessage = "Opdracht timeout. Opdracht onderbroken.";
                        _statusexecuting = StatusExecutionEnum.FinishedWithError;
                        EventMessage(this, _jobsettings,
                            TypeEventMessage.DisplayEvent | TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                            _errormessage);
                    }
                }
                else
                {
                    // Without a timeout, a user cancel overrides the worker's result. Otherwise
                    // the status changes only while it is still Busy: Error gives
                    // FinishedWithError, either success gives FinishedWithoutError, and Invalid
                    // gives FinishedButNotDone. Any other result leaves Busy in place, and a
                    // CannotRun set by validation is kept.
                    if (_canceljob) _statusexecuting = StatusExecutionEnum.Cancelled;
                    else
                    {
                        if ((_statusexecuting == StatusExecutionEnum.Busy) && (_jobdonestatus == JobDoneStatus.Error))
                            _statusexecuting = StatusExecutionEnum.FinishedWithError;
                        else
                        {
                            if (_statusexecuting == StatusExecutionEnum.Busy)
                                if ((_jobdonestatus == JobDoneStatus.Successfully) ||
                                    (_jobdonestatus == JobDoneStatus.SuccessfullyWithWarning))
                                    _statusexecuting = StatusExecutionEnum.FinishedWithoutError;

                            if ((_statusexecuting == StatusExecutionEnum.Busy) && (_jobdonestatus == JobDoneStatus.Invalid))
                                _statusexecuting = StatusExecutionEnum.FinishedButNotDone;
                        }
                    }
                }

                // Every status except FinishedWithoutError and FinishedButNotDone counts as failed
                // here. This includes Cancelled, CannotRun, MaxDurationReached and a status still
                // at Busy, so each of them triggers the enabled email, command and SMS.
                if ((_statusexecuting != StatusExecutionEnum.FinishedWithoutError) &&
                    (_statusexecuting != StatusExecutionEnum.FinishedButNotDone))
                {
                    // opdracht is niet met succes uitgevoerd; email emoeten worden verstuurd
                    if (UserConfiguration.DefaultUserConfiguration.EmailSettings.Enabled &&
                        UserConfiguration.DefaultUserConfiguration.EmailSettings.SendEmailWhenFailed)
                    {
                        // The queued report carries this instance itself rather than copies of its
                        // values.
                        EmailController.AddNewEmailReport(new EmailSendData()
                        {
                            Success = false,
                            JobExecutionObject = this
                        });
                    }

                    // ExecuteCmd only launches the process and does not wait for it, so the
                    // success message means the command was started.
                    if (_jobsettings.GeneralSection.RunCmdWhenFailedEnabled)
                    {
                        string cmdmessage = string.Empty;
                        if (!ExecuteCmd(_jobsettings.GeneralSection.CmdToExecuteWhenFailed, out cmdmessage))
                            SendEvent(TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                                "Uitvoeren commando mislukt. {0}. Fout: {1}",
                                _jobsettings.GeneralSection.CmdToExecuteWhenFailed.Command, cmdmessage);
                        else
                            SendEvent(TypeEventMessage.DiagnosticMessage,
                                "Uitvoeren commando met succes: {0}",
                                _jobsettings.GeneralSection.CmdToExecuteWhenFailed.Command);
                    }


                    // verstuur SMS bericht, indien opdracht niet met succes was uitgevoerd
                    if (_jobsettings.GeneralSection.SMSWhenFailed)
                    {
                        // The SMS is sent only after a credit check. A credit-check code other
                        // than 1 stops the send, and so does a credit that is zero, negative or
                        // not parseable, since TryParse leaves 0 on failure. These messages carry
                        // the Warning flag, so after the run they also set WarningInLog.
                        SMS smsservice = new SMS(UserConfiguration.DefaultUserConfiguration.MessageBirdApiToken);
                        smsservice.SMSBeginEndTime = UserConfiguration.DefaultUserConfiguration.SMSStartEndTime;
                        JalleRio.Lib.Classes.SMS.Data.SMSSendResult sendres = smsservice.CheckOnCredit();
                        if (sendres.ErrorCode != 1)
                            SendEvent(
                                TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage | TypeEventMessage.Warning,
                                "SMS niet verzonden. Controle op credit mislukt. {0}", sendres.ErrorDescription);
                        else
                        {
                            decimal credit = decimal.Zero;
                            decimal.TryParse(smsservice.Credit, out credit);
                            // er is krediet
                            if (credit <= decimal.Zero)
                                SendEvent(
                                    TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage |
                                    TypeEventMessage.Warning, "SMS niet verzonden. Geen krediet.", null);
                            else
                            {
                                sendres = smsservice.SendSMS(
                                    string.Format("Dit is een bericht van {0}. Opdracht {1} is niet met succes uitgevoerd.",
                                        ApplicationConfiguration.ApplicationName, _jobsettings.GeneralSection.Description),
                                    ApplicationConfiguration.ApplicationNameShortSMS,
                                    UserConfiguration.DefaultUserConfiguration.SMSTelNumber);
                                // After a send with code 1, the result of each configured number
                                // is checked on its own. Numbers with code 10 are logged as sent,
                                // and the rest are logged with their error description. Code 24
                                // from the send itself is reported as outside the SMS hours, and
                                // any other code with its description.
                                if (sendres.ErrorCode == 1)
                                {
                                    foreach (JalleRio.Lib.Classes.SMS.Data.SMSTelNumber tel in UserConfiguration
                                                 .DefaultUserConfiguration.SMSTelNumber)
                                    {
                                        if (tel.SMSSendResult.ErrorCode == 10)
                                        {
                                            SendEvent(TypeEventMessage.DiagnosticMessage,
                                                "SMS is met succes verstuurd naar nummer: {0}", tel.Number);
                                        }
                                        else
                                        {
                                            SendEvent(
                                                TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage |
                                                TypeEventMessage.Warning,
                                                "SMS is niet met succes verstuurd naar nummer: {0}. {1}", tel.Number,
                                                tel.SMSSendResult.ErrorDescription);
                                        }
                                    }
                                }
                                else if (sendres.ErrorCode == 24)
                                {
                                    SendEvent(TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                                        "SMS niet verzonden. Buiten de SMS tijden.", null);
                                }
                                else
                                {
                                    SendEvent(TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                                        "SMS niet verzonden. {0}",
                                        sendres.ErrorDescription);
                                }
                            }
                        }
                    }
                }

                // create xml doc with information
                // XML DOC is alleen op PROFESSIONAL versie, daarom hier onder
                if (ApplicationConfiguration.RunningEdition ==
                    General.Enums.EditionsEnum.Professional)
                {
                    // The result file is written for every outcome except Cancelled. It is named
                    // after the job description and placed in the XML data directory, so each run
                    // overwrites the previous file of the same job.
                    if (_jobsettings.GeneralSection.CreateXMLDoc && (_statusexecuting != StatusExecutionEnum.Cancelled))
                    {
                        try
                        {
                            XmlWriterSettings settings = new XmlWriterSettings();
                            settings.Indent = true;
                            // Layout: a root element named after the lower-cased short application
                            // name holds result. Inside result come job, with a guid attribute and
                            // the description as CDATA, then whenfinished, error and files.
                            XmlWriter xml = XmlWriter.Create(
                                Path.Combine(ApplicationConfiguration.XmlDataDocumentDirectory,
                                    string.Format(@"{0}.xml", _jobsettings.GeneralSection.Description)), settings);
                            xml.WriteStartDocument();
                            xml.WriteStartElement(ApplicationConfiguration.ApplicationNameShort.ToLower());
                            xml.WriteStartElement("result");
                            // welke opdracht
                            xml.WriteStartElement("job");
                            xml.WriteAttributeString("guid", _jobsettings.GeneralSection.Guid.ToString());
                            xml.WriteCData(_jobsettings.GeneralSection.Description);
                            xml.WriteEndElement();
                            // wanneer afgerond
                            xml.WriteStartElement("whenfinished");
                            xml.WriteValue(DateTime.Now);
                            xml.WriteEndElement();
                            // is er een fout
                            xml.WriteStartElement("error");
                            // failed holds the text of a bool, True or False, and only
                            // FinishedWithoutError counts as not failed. FinishedButNotDone is
                            // therefore written as failed, with the status name as text when no
                            // error message exists.
                            xml.WriteAttributeString("failed",
                                _statusexecuting == StatusExecutionEnum.FinishedWithoutError
                                    ? false.ToString()
                                    : true.ToString());
                            if (_statusexecuting != StatusExecutionEnum.FinishedWithoutError)
                                xml.WriteCData(string.IsNullOrEmpty(_errormessage)
                                    ? _statusexecuting.ToString()
                                    : _errormessage);
                            xml.WriteEndElement();

                            xml.WriteStartElement("files");
                            // Each file entry comes from the last try's execution data. It carries
                            // the format, the duration in milliseconds, the destination file name
                            // as CDATA and every destination directory recorded for that file.
                            foreach (KeyValuePair<int, FileToHandle> file in _jobexecutedata.Files)
                            {
                                xml.WriteStartElement("file");
                                xml.WriteAttributeString("format", file.Value.AudioFormat.ToString());
                                xml.WriteAttributeString("duration", file.Value.Duration.TotalMilliseconds.ToString());
                                xml.WriteCData(file.Value.DestionationFile);
                                xml.WriteStartElement("destionations");
                                if (file.Value.DestionationDirectoriesWithFile != null)
                                    foreach (string str in file.Value.DestionationDirectoriesWithFile)
                                    {
                                        xml.WriteStartElement("destionation");
                                        xml.WriteCData(str);
                                        xml.WriteEndElement();
                                    }

                                xml.WriteEndElement(); // end 'destionations'
                                xml.WriteEndElement(); // end 'file'
                            }

                            xml.WriteEndElement();

                            xml.WriteEndElement();
                            xml.WriteEndElement();
                            xml.WriteEndDocument();
                            xml.Close();
                        }
                        catch (Exception ex)
                        {
                            EventMessage(this, _jobsettings, TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                                "Fout genereren XML document: " + ex.Message);
                        }
                    }
                }
            }

            // indien er een DAT bestand is meegegeven, update die met gezien de status
            if (_datFile != null)
            {
                try
                {
                    // Runs even after an immediate stop. Success means Successfully or
                    // SuccessfullyWithWarning as last recorded by the worker, and a failure here
                    // is only reported.
                    DATFilesProcess.DefaulRunningInstance.ExecuteJobDone(_datFile, _jobexecutedata,
                        _jobdonestatus == JobDoneStatus.Successfully || _jobdonestatus == JobDoneStatus.SuccessfullyWithWarning);
                }
                catch (Exception) 
                {
                    EventMessage(this, _jobsettings, TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                        "Afmelden DAT proces mislukt.");
                }

            }

            // sluit alles af
            _executeSoure = null;
            // With the component references dropped, later Cancel calls skip them.
            // _jobwatchdogbusy is cleared last, so JobBusy turns false only when all follow-up
            // work is done.
            _executeSettings = null;
            _executeAudiodesign = null;
            _executeDestionation = null;
            _jobwatchdogbusy = false;
        }

        /// <summary>
        /// Worker thread body. It validates the settings, then repeats whole tries of source,
        /// settings, audio design and destination. The tries stop when one succeeds, the input is
        /// judged invalid, the user cancels or the retries run out. After that it raises the
        /// follow-up job events for the outcome. Results reach WatchDog only through
        /// _jobdonestatus, _errormessage, _statusexecuting and _jobexecutedata.
        /// </summary>
        void MainExecutingOfJob()
        {
            try
            {
                int currenttry = 0;
                _jobdonestatus = JobDoneStatus.None;
                // The execution data is built before validation, so the properties and WatchDog
                // have it even when the run stops early.
                _jobexecutedata = new JobExecutionData();
                _jobexecutedata.DistributionIdAnp = _distributionIdAnp;
                _jobexecutedata.DatFile = _datFile;
                _jobexecutedata.StartTrigger = StartTrigger;
                _jobexecutedata.TimeExecute = _timeexecute;
                _jobexecutedata.JobSettings = _jobsettings;
                // Registers the BASS .NET wrapper before any BASS call in this run.
                BassNet.Registration("info@bass-licensee.example", "BASS-REGISTRATION-KEY");
                EventMessage(this, _jobsettings, TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage,
                    "Uitvoeren opdracht.");

                // A validation failure ends the worker before any component exists. _jobdonestatus
                // stays None, so WatchDog keeps CannotRun and then handles the run as failed.
                if (_jobsettings.Validate().Length > 0)
                {
                    _statusexecuting = StatusExecutionEnum.CannotRun;
                    _errormessage = "Opdracht validatie fout. Controleer de opdracht instellingen.";
                    EventMessage(this, _jobsettings,
                        TypeEventMessage.DisplayEvent | TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                        _errormessage);
                    return;
                }

                // 1. create _source component
                _executeSoure = new SourceComponent();
                // All four components are created once per run and reused by every try. Their
                // messages go through SendEvent, so warnings raised inside them are collected too.
                _executeSoure.EventMessageFromComponentEvent += ExecutedcomponentOnEventMessageFromComponentEvent;

                // 2. create _settings component
                _executeSettings = new SettingsComponent();
                _executeSettings.EventMessageFromComponentEvent += ExecutedcomponentOnEventMessageFromComponentEvent;

                // 3. create _audiodesign component
                _executeAudiodesign = new AudioDesignComponent();
                _executeAudiodesign.EventMessageFromComponentEvent += ExecutedcomponentOnEventMessageFromComponentEvent;

                // 4. create _destionation component
                _executeDestionation = new DestionationComponent();
                _executeDestionation.EventMessageFromComponentEvent += ExecutedcomponentOnEventMessageFromComponentEvent;


                // At least one try always runs; beyond that, MaxRetry sets the count. With
                // MaxRetry 3, currenttry goes 0→1, 1→2 and 2→3, and the test 3 < 3 ends the loop
                // after three tries. MaxRetry 0 or 1 gives a single try. The break test after each
                // try can end the loop earlier.
                while ((currenttry == 0) || (currenttry < _jobsettings.GeneralSection.MaxRetry))
                {
                    try
                    {
                        // Trying records the zero-based index of the try before the counter is
                        // raised, while the messages show the one-based number.
                        _jobexecutedata.Trying = currenttry;
                        _timetoabortexecuting = DateTime.MinValue;
                        currenttry++;

                        // From the second try on, the worker waits SecWaitBetweenFailedTrys
                        // seconds. During the wait it posts a countdown about every 95 ms and
                        // throws CancelExecption as soon as a cancel arrives. Example: a 30 second
                        // wait shows values from about 30 down to near 0.
                        if (currenttry > 1)
                        {
                            SendEvent(TypeEventMessage.DiagnosticMessage,
                                "Nieuwe poging ({0} van {1}) wordt gestart.",
                                new string[] { currenttry.ToString(), _jobsettings.GeneralSection.MaxRetry.ToString() });

                            DateTime tryfrom = DateTime.Now;
                            DateTime tryto = tryfrom.AddSeconds(UserConfiguration.DefaultUserConfiguration.SecWaitBetweenFailedTrys);
                            while (DateTime.Now < tryto)
                            {
                                TimeSpan datediff = tryto - DateTime.Now;
                                SendEvent(TypeEventMessage.DisplayEvent,
                                    "Volgende poging ({0} van {1}) start over {2} seconden...",
                                    new string[] { currenttry.ToString(), _jobsettings.GeneralSection.MaxRetry.ToString(), Math.Round(datediff.TotalSeconds, 1).ToString() });

                                if (_canceljob) throw new CancelExecption();
                                Thread.Sleep(95);
                            }
                        }
                        // Warnings are reset per try. The maximum-duration deadline that follows
                        // counts from after the wait, for this try only: MaxDuration 5 sets it to
                        // now plus 5 minutes, which WatchDog checks on its next poll.
                        _warningexists = false;
                        _warnings.Clear();

                        // Max. time to execute
                        if (_jobsettings.GeneralSection.MaxDurationEnabled)
                            _timetoabortexecuting =
                                DateTime.Now.AddMinutes(_jobsettings.GeneralSection.MaxDuration);

                        // Each try starts with exactly one entry, key 0, named from up to the
                        // first five characters of the description with spaces turned into
                        // underscores, plus eight characters of a new guid. Example: "News hour"
                        // gives "News__" followed by those eight characters and ".tmp", inside the
                        // temporary directory.
                        _jobexecutedata.Files.Clear();
                        FileToHandle mainfile = new FileToHandle();
                        mainfile.TempFile = string.Format("{0}_{1}.tmp",
                            _jobsettings.GeneralSection.Description.Length > 5
                                ? _jobsettings.GeneralSection.Description.Substring(0, 5).Replace(' ', '_')
                                : _jobsettings.GeneralSection.Description.Replace(' ', '_'),
                            Guid.NewGuid().ToString().Substring(0, 8));
                        mainfile.TempFile = Path.Combine(ApplicationConfiguration.TemporaryDirectory, mainfile.TempFile);
                        mainfile.DestionationFile = string.Empty;
                        _jobexecutedata.Files.Add(0, mainfile);
                        // EXECUTE _source COMPONENT
                        if (!_canceljob) _executeSoure.Execute(ref _jobsettings, _jobexecutedata);
                        // A cancel skips the source step above, but this check and the ones below
                        // still run. NotValid is a result, not an error: the try is left as
                        // Invalid, the finally block still runs, and no retry follows.
                        if (_executeSoure.NotValid)
                        {
                            _invalidmessage = _executeSoure.NotValidMessage;
                            _jobdonestatus = JobDoneStatus.Invalid;
                            break;
                        }

                        // check if filename is spepcified from de source
                        KeyValuePair<int, FileToHandle> filefirst = _jobexecutedata.Files.First();
                        // The source must have filled the destination name of the first entry.
                        // Without it the try fails with ExecuteComponentException and may be
                        // retried.
                        if (string.IsNullOrWhiteSpace(filefirst.Value.DestionationFile))
                            throw new ExecuteComponentException(
                                string.Format(
                                    "Er is vanuit de bron geen bestandsnaam gevonden of door de bron opgegeven."));

                        // check all audio files for .net framework audio playback support
                        int stream = 0;
                        // BASS is set up under the shared lock. An init that fails because BASS is
                        // already initialised, for example by another job, is accepted; any other
                        // init error fails the try. The FLAC plugin is loaded only when this call
                        // did the init.
                        lock (LockObject)
                        {
                            if (!Bass.BASS_Init(0, AudioLib.Support.Constants.DefaultSampleRateBassInit, BASSInit.BASS_DEVICE_DEFAULT,
                                IntPtr.Zero))
                            {
                                if (!Bass.BASS_ErrorGetCode().ToString().Equals("BASS_ERROR_ALREADY"))
                                    throw new ExecuteComponentException(string.Format(
                                        "Kan audiobestanden niet controleren op type audiobestand. Error: {0}",
                                        Bass.BASS_ErrorGetCode().ToString()));
                            }
                            else
                            {
                                Bass.BASS_PluginLoad("bassflac.dll");
                            }
                            
                            // Each file is opened as a decode-only stream to prove its format. Its
                            // channel info, its duration (the stream length converted from bytes
                            // to seconds) and its tags are then stored on the FileToHandle. The
                            // stream is freed in finally even when a check throws.
                            foreach (KeyValuePair<int, FileToHandle> file in _jobexecutedata.Files)
                            {
                                try
                                {
                                    stream = Bass.BASS_StreamCreateFile(file.Value.TempFile, 0, 0,
                                        BASSFlag.BASS_STREAM_DECODE);
                                    // BASS returns 0 when it cannot open or decode the file, and
                                    // the try then fails as an unsupported audio type.
                                    if (stream.Equals(0))
                                        throw new ExecuteComponentException(
                                            string.Format("Audiotype van bestand '{0}' niet herkend of wordt niet ondersteund.",
                                                file.Value.DestionationFile));

                                    if (Bass.BASS_ChannelGetInfo(stream, file.Value.ChannelInfo) == false)
                                        throw new ExecuteComponentException(
                                            string.Format("Audiotype van bestand '{0}' niet herkend of wordt niet ondersteund.",
                                                file.Value.DestionationFile));
                                    else
                                    {
                                        //get the duration as a double
                                        file.Value.Duration = TimeSpan.FromSeconds(
                                            Bass.BASS_ChannelBytes2Seconds(stream,
                                                Bass.BASS_ChannelGetLength(stream)));
                                        SendEvent(TypeEventMessage.DiagnosticMessage,
                                            "Audiobestand '{0}'. Afspeelduur: {1}:{2}:{3} (hh:mm:ss), Info: {4} ",
                                            file.Value.DestionationFile,
                                            file.Value.Duration.TotalHours.ToString("00"),
                                            file.Value.Duration.Minutes.ToString("00"),
                                            file.Value.Duration.Seconds.ToString("00"),
                                            GeneralFunctions.ShowFriendlyChannelInfoAndGetAudioData(file.Value)
                                        );

                                        file.Value.TagInfo = new TAG_INFO(file.Value.TempFile);
                                        BassTags.BASS_TAG_GetFromFile(stream, file.Value.TagInfo);
                                    }
                                }
                                finally
                                {
                                    if (stream != 0)
                                        Bass.BASS_StreamFree(stream);
                                    stream = 0;
                                }
                            }
                        }

                        // create destination directories and files names
                        _jobexecutedata.DestionationDirectoryAndFiles.Clear();
                        // Destination paths are rebuilt on each try. The file name is the one from
                        // the source, or the rename pattern formatted with the run's start time.
                        // It is joined with each destination directory in the configured order.
                        string filenamewithoutdir = _jobexecutedata.FilenameSource;
                        if (_jobsettings.DestionationSection.RenameAudioFileEnabled)
                            filenamewithoutdir = GeneralFunctions.FormatName(_jobsettings, null, _jobsettings.DestionationSection.RenameAudioFile, _jobexecutedata.TimeExecute);

                        foreach (string destdir in _jobsettings.DestionationSection.DestionationDirectories)
                            _jobexecutedata.DestionationDirectoryAndFiles.Add(Path.Combine(destdir, filenamewithoutdir));

                        // EXECUTE _settings COMPONENT
                        _executeSettings.Execute(ref _jobsettings, _jobexecutedata);
                        if (_executeSettings.NotValid)
                        {
                            _invalidmessage = _executeSettings.NotValidMessage;
                            _jobdonestatus = JobDoneStatus.Invalid;
                            break;
                        }

                        // EXECUTE _audiodesign COMPONENT
                        // handle audio volume gain
                        bool volumegainexecuted = false;
                        // Volume gain runs before audio design only in DesignAudio mode, with gain
                        // enabled and not set to also cover the design. The flag records that, and
                        // it is passed to the destination component's Execute.
                        if ((_jobsettings.AudioDesignSection.AudioDesignMode == AudioDesignMode.DesignAudio) &&
                            _jobsettings.DestionationSection.AudioVolumneGainEnabled &&
                            !_jobsettings.DestionationSection.AudioVolumeGainAlsoDesign)
                        {
                            SendEvent(TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage,
                                "Audiobestand volume optimaliseren...");
                            _executeDestionation.ExecuteAudioVolumeGain(ref _jobsettings, _jobexecutedata);
                            volumegainexecuted = true;
                        }

                        // Audio design runs under the shared static lock, so no two jobs in this
                        // process run this step at the same time.
                        if (!_canceljob)
                        {
                            lock (LockObject)
                            {
                                _executeAudiodesign.Execute(ref _jobsettings, _jobexecutedata);
                            }
                        }

                        // EXECUTE _destionation COMPONENT
                        if (!_canceljob) _executeDestionation.Execute(ref _jobsettings, _jobexecutedata, volumegainexecuted);

                        // remove downloaded audio file from local cache
                        if (!_canceljob) _executeSoure.LocalRemoveAudioFile();

                        // The local source copy is removed above only when no cancel was seen.
                        // Success actions also need the status to still be Busy. For Professional
                        // with the XML option, the files are probed again, so the duration and
                        // channel info stored for the XML file come from the files as they are
                        // after all steps.
                        if ((!_canceljob) && (_statusexecuting == StatusExecutionEnum.Busy))
                        {
                            if (ApplicationConfiguration.RunningEdition ==
                                General.Enums.EditionsEnum.Professional)
                            {
                                if (_jobsettings.GeneralSection.CreateXMLDoc)
                                {
                                    foreach (KeyValuePair<int, FileToHandle> file in _jobexecutedata.Files)
                                    {
                                        try
                                        {
                                            stream = Bass.BASS_StreamCreateFile(file.Value.TempFile, 0, 0,
                                                BASSFlag.BASS_STREAM_DECODE);
                                            if (stream.Equals(0))
                                                throw new ExecuteComponentException(
                                                    string.Format(
                                                        "Audiotype van bestand '{0}' niet herkend of wordt niet ondersteund.",
                                                        file.Value.DestionationFile));

                                            if (Bass.BASS_ChannelGetInfo(stream, file.Value.ChannelInfo) == false)
                                                throw new ExecuteComponentException(
                                                    string.Format(
                                                        "Audiotype van bestand '{0}' niet herkend of wordt niet ondersteund.",
                                                        file.Value.DestionationFile));
                                            else
                                            {
                                                //get the duration as a double
                                                file.Value.Duration = TimeSpan.FromSeconds(
                                                    Bass.BASS_ChannelBytes2Seconds(stream,
                                                        Bass.BASS_ChannelGetLength(stream)));
                                                SendEvent(TypeEventMessage.DiagnosticMessage,
                                                    "Audiobestand '{0}'. Afspeelduur: {1}:{2}:{3} (hh:mm:ss), Info: {4} ",
                                                    file.Value.DestionationFile,
                                                    file.Value.Duration.TotalHours.ToString("00"),
                                                    file.Value.Duration.Minutes.ToString("00"),
                                                    file.Value.Duration.Seconds.ToString("00"),
                                                    GeneralFunctions.ShowFriendlyChannelInfoAndGetAudioData(file.Value)
                                                );
                                            }
                                        }
                                        finally
                                        {
                                            if (stream != 0)
                                                Bass.BASS_StreamFree(stream);
                                            stream = 0;
                                        }
                                    }
                                }
                            }

                            if (_jobsettings.GeneralSection.RunCmdWhenSucceedEndabled)
                            {
                                string cmdmessage = string.Empty;
                                if (!ExecuteCmd(_jobsettings.GeneralSection.CmdToExecuteWhenSucceed, out cmdmessage))
                                    SendEvent(TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                                        "Uitvoeren commando mislukt. {0}. Fout: {1}",
                                        _jobsettings.GeneralSection.CmdToExecuteWhenSucceed.Command, cmdmessage);
                                else
                                    SendEvent(TypeEventMessage.DiagnosticMessage,
                                        "Uitvoeren commando met succes: {0}",
                                        _jobsettings.GeneralSection.CmdToExecuteWhenSucceed.Command);
                            }

                            // opdracht is met succes uitgevoerd; verstuur email
                            if (UserConfiguration.DefaultUserConfiguration.EmailSettings.Enabled &&
                                UserConfiguration.DefaultUserConfiguration.EmailSettings.SendEmailWhenSuccess)
                            {
                                EmailController.AddNewEmailReport(new EmailSendData()
                                {
                                    Success = true,
                                    JobExecutionObject = this
                                });
                            }
                        }

                        // Reaching this line marks the try successful even when a cancel skipped
                        // steps above. In that case the break test ends the loop, and WatchDog
                        // reports Cancelled because it checks the cancel flag first.
                        _jobdonestatus = JobDoneStatus.Successfully;
                        if (_warningexists) _jobdonestatus = JobDoneStatus.SuccessfullyWithWarning;
                        _errormessage = string.Empty;
                    }
                    catch (ThreadAbortException)
                    {
                        // A watchdog abort lands here. The runtime raises ThreadAbortException
                        // again at the end of this catch, so after the finally block the loop is
                        // left and the outer catch takes over.
                        _jobdonestatus = JobDoneStatus.Timeout;
                    }
                    catch (ExecuteComponentException ob)
                    {
                        // Component failures and, below, any other exception mark the try as Error
                        // and keep the message. Error is the only outcome that leads to another
                        // try.
                        _jobdonestatus = JobDoneStatus.Error;
                        _errormessage = string.Format("Fout: {0}", ob.Message);
                        SendEvent(TypeEventMessage.DisplayEvent | TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                            _errormessage, null);
                    }
                    catch (CancelExecption)
                    {
                        // Thrown only by the wait between tries when a cancel arrives, so
                        // _canceljob is already set and the loop ends.
                        _jobdonestatus = JobDoneStatus.Cancelled;
                    }
                    catch (Exception ex)
                    {
                        _jobdonestatus = JobDoneStatus.Error;
                        _errormessage = string.Format("Fout: {0}", ex.Message);
                        SendEvent(TypeEventMessage.DisplayEvent | TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                            _errormessage, null);
                    }
                    finally
                    {
                        // Temporary files of this try are deleted whatever the outcome. A file
                        // that cannot be deleted is reported, and the remaining ones are still
                        // tried.
                        foreach (KeyValuePair<int, FileToHandle> file in _jobexecutedata.Files)
                            try
                            {
                                if (File.Exists(file.Value.TempFile)) File.Delete(file.Value.TempFile);
                            }
                            catch (Exception ex)
                            {
                                SendEvent(TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                                    "Let op. Kan tijdelijke bestand niet verwijderen: '{0}'. {1}", file.Value.TempFile,
                                    ex.Message);
                            }

                        // Bass is released after each try, under the lock that the other jobs
                        // hold while they use it. A later try, or another job, will set it up
                        // again through BASS_Init.
                        lock (LockObject)
                        {
                            Bass.BASS_Free();
                        }
                    }

                    // Cancel, Invalid and either success end the tries. An Error result loops
                    // again while the count allows.
                    if (_canceljob || (_jobdonestatus == JobDoneStatus.Invalid) ||
                        (_jobdonestatus == JobDoneStatus.SuccessfullyWithWarning) ||
                        (_jobdonestatus == JobDoneStatus.Successfully)) break;
                }

                // The end time is stamped once after the loop, so it includes the waits between
                // tries.
                _jobexecutedata.TimeExecuteEnd = DateTime.Now;
                // Error here means the last allowed try failed.
                if (_jobdonestatus == JobDoneStatus.Error)
                {
                    SendEvent(TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                        "Opdracht uitvoeren mislukt. Maximale aantal pogingen is bereikt.", _errormessage);
                    // bericht tonen
                    SendEvent(TypeEventMessage.DisplayEvent | TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                        "Opdracht uitvoeren mislukt. {0}<br/><br/>Maximale aantal pogingen bereikt.", _errormessage);

                    // remove destionations
                    if (_jobsettings.GeneralSection.FailedRemoveDestionationJobs)
                        foreach (string destdir in _jobsettings.DestionationSection.DestionationDirectories)
                        {
                            string filename = null;
                            if (_jobsettings.DestionationSection.RenameAudioFileEnabled)
                            {
                                filename = _jobsettings.DestionationSection.RenameAudioFile;
                            }
                            else
                            {
                                // use local file
                                filename = _jobexecutedata.FilenameSource;
                            }

                            if (!string.IsNullOrEmpty(filename))
                            {
                                // When removal on failure is enabled, the rename pattern or the
                                // source file name is turned into a regular expression by
                                // FormatNameForDeleting, together with the description and the
                                // run's start time. Every file in the destination directory whose
                                // name matches is deleted, and each failed delete is reported
                                // separately.
                                Regex filenameregex = new Regex(
                                    GeneralFunctions.FormatNameForDeleting(_jobsettings.GeneralSection.Description,
                                        filename, _jobexecutedata.TimeExecute));
                                foreach (string remfile in Directory.GetFiles(destdir, "*.*").Where(a =>
                                             filenameregex.IsMatch(Path.GetFileName(a))).ToList())
                                {
                                    SendEvent(TypeEventMessage.DiagnosticMessage,
                                        "Verwijderd vanwege mislukken van opdracht: {0}", remfile);
                                    try
                                    {
                                        File.Delete(remfile);
                                    }
                                    catch (Exception ex)
                                    {
                                        SendEvent(TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                                            "Verwijderd mislukt: {0}", ex.Message);
                                    }
                                }
                            }
                        }

                    // uitvoeren opdracht indien dat is aangegeven
                    if (ApplicationConfiguration.RunningEdition == EditionsEnum.Professional &&
                         _jobsettings.GeneralSection.FailedRunJobEnabled)
                    {
                        // bron opdracht is zelf de opdracht, dan melding geven
                        if (_jobsettings.GeneralSection.Guid == _jobsettings.GeneralSection.FailedRunJob)
                        {
                            SendEvent(
                                TypeEventMessage.Error | TypeEventMessage.Warning,
                                "Opdracht mislukt. Opdracht welke moet worden uitgevoerd is gelijk aan eigen opdracht en wordt niet uitgevoerd.");
                        }
                        else
                        {
                            // A follow-up job equal to this job is refused with a warning.
                            // Otherwise the job must exist among the available jobs before the
                            // event is raised.
                            IEnumerable<JobSettings> jobstorun = JobAdmin.DefaultInstance.GetAvailableJobs().Where(a =>
                                a.GeneralSection.Guid == _jobsettings.GeneralSection.FailedRunJob);
                            if (jobstorun.Count() > 0)
                            {
                                SendEvent(
                                    TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage,
                                    "Opdracht mislukt. Uitvoeren opdracht: {0}",
                                    jobstorun.First().GeneralSection.Description);

                                // starten nieuwe opdracht
                                IAsyncResult async = ExecuteNextJobWhenCurrentFailedEvent.BeginInvoke(this,
                                    _jobsettings.GeneralSection.FailedRunJob, null, null);

                                // BeginInvoke runs the handler on a thread-pool thread. This loop
                                // polls IsCompleted without sleeping until the handler returns,
                                // and EndInvoke then rethrows any exception from the handler into
                                // the outer catch.
                                while (async.IsCompleted == false)
                                {
                                    // Wait
                                }

                                ExecuteNextJobWhenCurrentFailedEvent.EndInvoke(async);
                            }
                        }
                    }
                }
                else if ((_jobdonestatus == JobDoneStatus.Successfully) ||
                         (_jobdonestatus == JobDoneStatus.SuccessfullyWithWarning))
                {
                    // uitvoeren opdracht indien dat is aangegeven
                    if (ApplicationConfiguration.RunningEdition == EditionsEnum.Professional &&
                        _jobsettings.GeneralSection.SuccessRunJobEnabled)
                    {
                        // bron opdracht is zelf de opdracht, dan melding geven
                        if (_jobsettings.GeneralSection.Guid == _jobsettings.GeneralSection.SuccessRunJob)
                        {
                            SendEvent(TypeEventMessage.Warning,
                                "Opdracht welke moet worden uitgevoerd is gelijk aan het eigen opdracht en wordt niet uitgevoerd.");
                        }
                        else
                        {
                            IEnumerable<JobSettings> jobstorun = JobAdmin.DefaultInstance.GetAvailableJobs().Where(a =>
                                a.GeneralSection.Guid == _jobsettings.GeneralSection.SuccessRunJob);
                            if (jobstorun.Count() > 0)
                            {
                                SendEvent(
                                    TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage,
                                    "Uitvoeren opdracht: {0}",
                                    jobstorun.First().GeneralSection.Description);

                                // starten nieuwe opdracht
                                IAsyncResult async = ExecuteNextJobWhenCurrentSuccessEvent.BeginInvoke(this,
                                    _jobsettings.GeneralSection.SuccessRunJob, null, null);

                                // Same wait as for the failure follow-up: the worker stays here
                                // until the handler returns.
                                while (async.IsCompleted == false)
                                {
                                    // Wait
                                }

                                ExecuteNextJobWhenCurrentSuccessEvent.EndInvoke(async);
                            }
                        }
                    }

                    // Warnings are collected by SendEvent from any message flagged Warning during
                    // the last try. Freeware shows them as an HTML list, Professional as one line.
                    if (_jobdonestatus == JobDoneStatus.SuccessfullyWithWarning)
                    {
                        if (ApplicationConfiguration.RunningEdition == EditionsEnum.Freeware)
                        {
                            string message = "Opdracht is met succes uitgevoerd.<br/><br/><b>Let op:</b>";
                            foreach (string warning in _warnings)
                            {
                                message += "<br/>-" + warning;
                            }

                            SendEvent(TypeEventMessage.DisplayEvent, message, null);
                        }
                        else if (ApplicationConfiguration.RunningEdition == EditionsEnum.Professional)
                        {
                            string message = "Opdracht is met succes uitgevoerd. Let op";
                            foreach (string warning in _warnings)
                            {
                                message += ", " + warning;
                            }

                            SendEvent(TypeEventMessage.DisplayEvent, message, null);
                        }

                        // The diagnostic log gets a plain success line without the warning list.
                        SendEvent(TypeEventMessage.DiagnosticMessage,
                            "Opdracht is met succes uitgevoerd", null);
                    }
                    else
                    {
                        SendEvent(TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage,
                            "Opdracht is met succes uitgevoerd.", null);
                    }

                    // if valitionate audio is enabled, add audio files to validate list
                    if (ApplicationConfiguration.RunningEdition == EditionsEnum.Professional &&
                        _jobsettings.SourceSection.Source == SourceEnum.XML && _jobsettings.SourceSection.XmlAudioValidateEnabled &&
                        _executeSoure.IsValideUntil != DateTime.MinValue)
                    {
                        // execute add new
                        JobAudioVaildControl.DefaultInstance.Add(_jobsettings, _executeDestionation.DestionationFiles,
                            _executeSoure.IsValideUntil);
                    }
                }
                else if (_jobdonestatus == JobDoneStatus.Cancelled)
                {
                    // Reached when the wait between tries was cancelled. A cancel noticed
                    // elsewhere leaves a success result and takes the success branch above.
                    SendEvent(
                        TypeEventMessage.DisplayEvent | TypeEventMessage.Error |
                        TypeEventMessage.DiagnosticMessage,
                        "Opdracht is door gebruiker onderbroken.");
                }
                else if (_jobdonestatus == JobDoneStatus.Invalid)
                {
                    SendEvent(TypeEventMessage.DisplayEvent,
                        string.Format("<b>Let op:</b> {0}. Opdracht wordt niet verder uitgevoerd.", _invalidmessage));
                    SendEvent(TypeEventMessage.DiagnosticMessage,
                        string.Format("{0}. Opdracht wordt niet verder uitgevoerd.", _invalidmessage));
                }
            }
            catch (Exception ex)
            {
                // In EventHandler, fill out errormessage will be shown
                if (Thread.CurrentThread.ThreadState != ThreadState.AbortRequested)
                {
                    // Exceptions outside a try end up here, among them the ThreadAbortException
                    // raised again after a watchdog abort. The general error message is skipped
                    // when the thread state equals AbortRequested.
                    SendEvent(TypeEventMessage.DisplayEvent | TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                        "ALGEMENE Fout. " + ex.Message, null);
                }
            }

            // Skipped while an abort is still propagating, because ThreadAbortException is raised
            // again after the catch. WatchDog then notices the thread state instead of this flag.
            _jobbusy = false;
        }

        /// <summary>
        /// Forwards component messages with null arguments, so their text is not run through
        /// string.Format and warning-flagged ones are still collected.
        /// </summary>
        private void ExecutedcomponentOnEventMessageFromComponentEvent(object sender, TypeEventMessage TypeMessage,
            string Message)
        {
            SendEvent(TypeMessage, Message, null);
        }

        /// <summary>
        /// Starts the command with its parameters and returns at once. True means only that
        /// Process.Start reported a started process, not that the command finished or succeeded. An
        /// exception, such as one for a missing executable, is caught and returned as the message.
        /// </summary>
        private bool ExecuteCmd(CmdToExecute CmdToExecute, out string Message)
        {
            bool success = false;
            Message = string.Empty;

            Process process = new Process();
            process.StartInfo.FileName = CmdToExecute.Command;
            process.StartInfo.Arguments = CmdToExecute.Parameters;
            try
            {
                if (!process.Start())
                {
                    Message = string.Format("Uitvoeren van commando mislukt: {0}", CmdToExecute.Command);
                }
                else
                {
                    success = true;
                    Message = string.Format("Uitvoeren van volgende commando is uitgevoerd: {0}", CmdToExecute.Command);
                }
            }
            catch (Exception ex)
            {
                Message = string.Format("Uitvoeren van commando is niet gebeurt: {0}. Foutmelding: {1}", CmdToExecute.Command,
                    ex.Message);
            }

            return success;
        }

        /// <summary>
        /// Single path for the messages of a run. After an immediate stop it sends nothing and
        /// records no warning.
        /// </summary>
        void SendEvent(TypeEventMessage TypeMessage, string Message, params string[] Args)
        {
            // bij stopimmediatly geen berichten meer sturen.
            if (_stopimmediatly) return;

            // Any message carrying the Warning flag, alone or combined with other flags, is
            // recorded with its unformatted text.
            if ((TypeMessage & TypeEventMessage.Warning) != 0)
            {
                _warningexists = true;
                _warnings.Add(Message);
            }

            // An explicit null sends the text unchanged, so HTML or text with braces passes
            // through as is. Otherwise string.Format fills the placeholders: "Uitvoeren commando
            // met succes: {0}" with "backup.cmd" gives that text ending in backup.cmd. A call with
            // no arguments passes an empty array and is still formatted.
            if (Args == null) EventMessage(this, _jobsettings, TypeMessage, Message);
            else EventMessage(this, _jobsettings, TypeMessage, string.Format(Message, Args));
        }

        /// <summary>
        /// Disposes only the source component and swallows any error from it. The instance is then
        /// marked so later calls do nothing; the other components and the threads are not touched.
        /// </summary>
        public void Dispose()
        {
            if (_isdisposed) return;
            try
            {
                if (_executeSoure != null) _executeSoure.Dispose();
            }
            catch
            {
                /* unhandled error */
            }

            _isdisposed = true;
        }
    }
}
