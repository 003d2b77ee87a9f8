using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using JalleRio.ZendeNia.Lib.AudioLib.MergeAudio;
using JalleRio.ZendeNia.Lib.DATFiles;
using JalleRio.ZendeNia.Lib.Job.ExecuteAutomatic.Professional.DATFiles;
using JalleRio.ZendeNia.Lib.Job.Setting;

namespace JalleRio.ZendeNia.Lib.Job.Execution.Sources
{
    public delegate void DATFilesMessageDelegate(object sender, Guid JobSettings, TypeEventMessage TypeMessage, string EventMessage);

    public delegate void DATFilesNewFileDelegate(object sender, Guid JobSettings, string datFile);

    /// <summary>
    /// Watches the DAT folders of the profiles that DAT jobs use. A DAT file (*.dat) lists one audio
    /// item a line as "item file name;category". For a new DAT file every job connected to the
    /// profile is started; the job merges the items into one bulletin, and when all its jobs are
    /// done the DAT file moves to the profile's done or failed folder.
    /// </summary>
    public class DATFilesProcess
    {
        public static readonly Guid DATFILES_TEMPLATEID = new Guid("0BBE0709-BAA0-4BB1-82BD-1E5E0FDE97FB");
        public static readonly string DATFILES_TEMPLATENAME = "DAT Files";

        private const string DatFilePattern = "*.dat";
        private const int PollIntervalMs = 1000;

        public static DATFilesProcess DefaulRunningInstance { get; } = new DATFilesProcess();

        /// <summary>
        /// Messages about waiting for and handling DAT files, per job.
        /// </summary>
        public event DATFilesMessageDelegate WaitingEventMessageJobEvent;

        /// <summary>
        /// A new DAT file is ready for the job.
        /// </summary>
        public event DATFilesNewFileDelegate EventExecuteNewDatFileEvent;

        private readonly object _locker = new object();
        private readonly List<DatProfileMonitor> _monitors = new List<DatProfileMonitor>();
        private Timer _timer;
        private int _polling;

        /// <summary>
        /// Starts watching the profile's DAT folder for the job.
        /// </summary>
        public void StartDatFilesProcess(Guid jobGuid, DATFilesConfiguration profile)
        {
            lock (_locker)
            {
                RemoveJob(jobGuid);
                DatProfileMonitor monitor = _monitors.FirstOrDefault(m => m.ProfileConfiguration.DATProfile == profile.DATProfile);
                if (monitor == null)
                {
                    monitor = new DatProfileMonitor();
                    _monitors.Add(monitor);
                }
                monitor.ProfileConfiguration = profile;
                monitor.ConnectedJobs.Add(new DatProfileMonitorJob() { JobSettingsGuid = jobGuid });

                if (_timer == null)
                {
                    _timer = new Timer(Poll, null, 0, PollIntervalMs);
                }
            }
            SendMessage(jobGuid, TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage, $"Wachten op DAT bestanden in {profile.DATFolder} (profiel {profile.DATProfile}).");
        }

        /// <summary>
        /// Stops watching for the job.
        /// </summary>
        public void StopDatFilesProcess(Guid jobGuid)
        {
            lock (_locker)
            {
                RemoveJob(jobGuid);
                if (_monitors.Count == 0 && _timer != null)
                {
                    _timer.Dispose();
                    _timer = null;
                }
            }
        }

        private void RemoveJob(Guid jobGuid)
        {
            foreach (DatProfileMonitor monitor in _monitors.ToList())
            {
                monitor.ConnectedJobs.RemoveAll(j => j.JobSettingsGuid == jobGuid);
                // A monitor stays while a DAT file of it is still being executed.
                if (monitor.ConnectedJobs.Count == 0 && !monitor.DatFiles.Any(f => f.Status == DateFileStatus.ReadyForJobExecution))
                {
                    _monitors.Remove(monitor);
                }
            }
        }

        /// <summary>
        /// Looks for new DAT files; a file is taken once it has been seen for a poll and can be
        /// opened on its own (the writer has finished).
        /// </summary>
        private void Poll(object state)
        {
            if (Interlocked.Exchange(ref _polling, 1) == 1)
            {
                return;
            }
            List<Action> raise = new List<Action>();
            try
            {
                lock (_locker)
                {
                    foreach (DatProfileMonitor monitor in _monitors.Where(m => m.ConnectedJobs.Count > 0))
                    {
                        PollMonitor(monitor, raise);
                    }
                }
            }
            finally
            {
                Interlocked.Exchange(ref _polling, 0);
            }
            // Events are raised outside the lock: the job they start reports back through
            // ExecuteJobDone.
            foreach (Action action in raise)
            {
                action();
            }
        }

        private void PollMonitor(DatProfileMonitor monitor, List<Action> raise)
        {
            DATFilesConfiguration profile = monitor.ProfileConfiguration;
            string[] files;
            try
            {
                files = Directory.GetFiles(profile.DATFolder, DatFilePattern);
            }
            catch (Exception ex)
            {
                foreach (DatProfileMonitorJob job in monitor.ConnectedJobs)
                {
                    Guid guid = job.JobSettingsGuid;
                    raise.Add(() => SendMessage(guid, TypeEventMessage.DisplayEvent | TypeEventMessage.Error, $"DAT map niet leesbaar: {profile.DATFolder}. {ex.Message}"));
                }
                return;
            }

            // Files that left the folder are forgotten, unless a job still runs with them.
            monitor.DatFiles.RemoveAll(f => f.Status != DateFileStatus.ReadyForJobExecution && !files.Contains(f.File.FullName));

            foreach (string file in files)
            {
                DatProfileFile datfile = monitor.DatFiles.FirstOrDefault(f => f.File.FullName == file);
                if (datfile == null)
                {
                    monitor.DatFiles.Add(new DatProfileFile()
                    {
                        File = new FileInfo(file),
                        AddTime = DateTime.Now,
                        HandleAfter = DateTime.Now.AddMilliseconds(PollIntervalMs / 2),
                        Status = DateFileStatus.ReadAndValidateFile
                    });
                    continue;
                }
                if (datfile.Status != DateFileStatus.ReadAndValidateFile || DateTime.Now < datfile.HandleAfter || !IsComplete(file))
                {
                    continue;
                }

                string error = ReadLines(datfile, profile);
                if (error != null)
                {
                    datfile.Status = DateFileStatus.InError;
                    datfile.InError = true;
                    datfile.ErrorTime = DateTime.Now;
                    string moved = MoveDatFile(datfile, profile.DATAudioFolderFailed);
                    foreach (DatProfileMonitorJob job in monitor.ConnectedJobs)
                    {
                        Guid guid = job.JobSettingsGuid;
                        raise.Add(() => SendMessage(guid, TypeEventMessage.DisplayEvent | TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage, $"DAT bestand {datfile.File.Name} is ongeldig: {error} {moved}"));
                    }
                    continue;
                }

                datfile.Status = DateFileStatus.ReadyForJobExecution;
                datfile.JobsForDatFile = monitor.ConnectedJobs.Select(j => new DatProfileFileJobStatus() { JobSettingsGuid = j.JobSettingsGuid, IsExecuting = true }).ToList();
                foreach (DatProfileFileJobStatus job in datfile.JobsForDatFile)
                {
                    Guid guid = job.JobSettingsGuid;
                    raise.Add(() =>
                    {
                        SendMessage(guid, TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage, $"Nieuw DAT bestand: {datfile.File.Name} ({datfile.LineData.Count} items).");
                        EventExecuteNewDatFileEvent?.Invoke(this, guid, file);
                    });
                }
            }
        }

        private static bool IsComplete(string file)
        {
            try
            {
                using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    return true;
                }
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the item lines: "file name;category". Empty lines are skipped.
        /// </summary>
        private static string ReadLines(DatProfileFile datfile, DATFilesConfiguration profile)
        {
            datfile.LineData.Clear();
            try
            {
                foreach (string line in File.ReadAllLines(datfile.File.FullName))
                {
                    if (string.IsNullOrWhiteSpace(line))
                    {
                        continue;
                    }
                    string[] fields = line.Split(';');
                    if (string.IsNullOrWhiteSpace(fields[0]))
                    {
                        return $"Regel zonder bestandsnaam: '{line}'.";
                    }
                    datfile.LineData.Add(new DATLineData()
                    {
                        Line = line,
                        ItemFilename = fields[0].Trim(),
                        ItemCategory = fields.Length > 1 ? fields[1].Trim() : string.Empty,
                        Configuration = profile
                    });
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return datfile.LineData.Count == 0 ? "Het bestand bevat geen items." : null;
        }

        /// <summary>
        /// Merges the items of the run's DAT file into the run's source file: after the first item
        /// (the intro) the intro silence, between items of one category the item silence, and
        /// between categories (news clusters) the cluster silence.
        /// </summary>
        public void Execute(JobSettings pJobSettings, JobExecutionData pJobExecuteData)
        {
            if (string.IsNullOrWhiteSpace(pJobExecuteData.DatFile))
            {
                throw new ExecuteComponentException("Geen DAT bestand opgegeven. Een DAT opdracht start bij een nieuw DAT bestand.");
            }

            DatProfileFile datfile;
            DATFilesConfiguration profile;
            lock (_locker)
            {
                DatProfileMonitor monitor = _monitors.FirstOrDefault(m => m.DatFiles.Any(f => f.File.FullName == pJobExecuteData.DatFile));
                if (monitor == null)
                {
                    throw new ExecuteComponentException($"DAT bestand is niet bekend bij het DAT proces: {pJobExecuteData.DatFile}");
                }
                profile = monitor.ProfileConfiguration;
                datfile = monitor.DatFiles.First(f => f.File.FullName == pJobExecuteData.DatFile);
            }

            List<DATLineData> lines = datfile.LineData;
            List<MergeAudioFile> sources = new List<MergeAudioFile>();
            for (int i = 0; i < lines.Count; i++)
            {
                int silence = 0;
                if (i == 0 && lines.Count > 1)
                {
                    silence = profile.DATSilenceCategorieItemIntro;
                }
                else if (i < lines.Count - 1)
                {
                    silence = string.Equals(lines[i].ItemCategory, lines[i + 1].ItemCategory, StringComparison.OrdinalIgnoreCase)
                        ? profile.DATSilenceCategorieItem
                        : profile.DATSilenceCategorie;
                }
                sources.Add(new MergeAudioFile() { File = lines[i].GetFullNameOfFile(), SilenceAfterMs = silence });
            }

            MergeOneAudioFile merge = new MergeOneAudioFile() { SourceFile = sources, DestionationFile = pJobExecuteData.Files[0].TempFile };
            if (!merge.Run())
            {
                throw new ExecuteComponentException($"Samenvoegen items van DAT bestand {datfile.File.Name} mislukt. {merge.ErrorMessage}");
            }

            datfile.SourceFileForJob = pJobExecuteData.Files[0].TempFile;
            pJobExecuteData.Files[0].DestionationFile = Path.GetFileNameWithoutExtension(datfile.File.Name) + ".wav";
        }

        /// <summary>
        /// A job reports the end of its run with a DAT file. When every job started for the file
        /// has reported, the file moves to the done folder (all succeeded) or the failed folder.
        /// </summary>
        public void ExecuteJobDone(string datFile, JobExecutionData data, bool success)
        {
            List<Guid> jobs;
            string message;
            bool allsucceeded;
            lock (_locker)
            {
                DatProfileMonitor monitor = _monitors.FirstOrDefault(m => m.DatFiles.Any(f => f.File.FullName == datFile && f.Status == DateFileStatus.ReadyForJobExecution));
                if (monitor == null)
                {
                    return;
                }
                DatProfileFile file = monitor.DatFiles.First(f => f.File.FullName == datFile && f.Status == DateFileStatus.ReadyForJobExecution);
                Guid jobguid = data?.JobSettings?.GeneralSection.Guid ?? Guid.Empty;
                foreach (DatProfileFileJobStatus status in file.JobsForDatFile.Where(j => j.IsExecuting && (j.JobSettingsGuid == jobguid || jobguid == Guid.Empty)))
                {
                    status.IsExecuting = false;
                    status.DoneWithSuccess = success;
                }
                if (file.JobsForDatFile.Any(j => !j.DoneWithSuccess.HasValue))
                {
                    return;
                }

                allsucceeded = file.JobsForDatFile.All(j => j.DoneWithSuccess == true);
                file.Status = allsucceeded ? DateFileStatus.Done : DateFileStatus.DoneWithError;
                file.InError = !allsucceeded;
                message = MoveDatFile(file, allsucceeded ? monitor.ProfileConfiguration.DATAudioFolderDone : monitor.ProfileConfiguration.DATAudioFolderFailed);
                jobs = file.JobsForDatFile.Select(j => j.JobSettingsGuid).ToList();
                // A file that stays in the folder stays listed as done, so it does not start again.
                if (!File.Exists(datFile))
                {
                    monitor.DatFiles.Remove(file);
                }
                if (monitor.ConnectedJobs.Count == 0 && !monitor.DatFiles.Any(f => f.Status == DateFileStatus.ReadyForJobExecution))
                {
                    _monitors.Remove(monitor);
                }
            }
            foreach (Guid job in jobs)
            {
                SendMessage(job, allsucceeded ? TypeEventMessage.DiagnosticMessage : TypeEventMessage.DiagnosticMessage | TypeEventMessage.Warning, message);
            }
        }

        /// <summary>
        /// Moves the DAT file into the folder (an older file of that name is replaced); without a
        /// folder the file stays where it is.
        /// </summary>
        private static string MoveDatFile(DatProfileFile datfile, string folder)
        {
            if (string.IsNullOrWhiteSpace(folder))
            {
                return $"DAT bestand {datfile.File.Name} blijft staan (geen map ingesteld).";
            }
            try
            {
                Directory.CreateDirectory(folder);
                string target = Path.Combine(folder, datfile.File.Name);
                if (File.Exists(target))
                {
                    File.Delete(target);
                }
                File.Move(datfile.File.FullName, target);
                return $"DAT bestand {datfile.File.Name} verplaatst naar {folder}.";
            }
            catch (Exception ex)
            {
                return $"DAT bestand {datfile.File.Name} kan niet worden verplaatst naar {folder}. {ex.Message}";
            }
        }

        private void SendMessage(Guid jobGuid, TypeEventMessage type, string message)
        {
            WaitingEventMessageJobEvent?.Invoke(this, jobGuid, type, message);
        }
    }
}
