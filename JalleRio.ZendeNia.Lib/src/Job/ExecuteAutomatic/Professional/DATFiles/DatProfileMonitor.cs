/*
 * Data classes for watching DAT profiles. A monitor ties one DAT profile configuration to the jobs
 * connected to it and to the DAT files found for it. Each file carries its status, timing and
 * error fields, its parsed lines and its progress per job. Each line can build the full path of
 * the audio item it names from its profile's folders.
 */
using JalleRio.ZendeNia.Lib.DATFiles;
using System;
using System.Collections.Generic;
using System.IO;

namespace JalleRio.ZendeNia.Lib.Job.ExecuteAutomatic.Professional.DATFiles
{
    public class DatProfileMonitor
    {
        public DATFilesConfiguration ProfileConfiguration { get; set; }
        public List<DatProfileMonitorJob> ConnectedJobs { get; set; } = new List<DatProfileMonitorJob>();
        public List<DatProfileFile> DatFiles { get; set; } = new List<DatProfileFile>();
    }

    public class DatProfileMonitorJob
    {
        public Guid JobSettingsGuid { get; set; }
    }

    public class DatProfileFile
    {

        public FileInfo File { get; set; }
        public bool InError { get; set; }
        public DateFileStatus Status { get; set; }
        public DateTime HandleAfter { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime ErrorTime { get; set; }
        public string SourceFileForJob { get; set; }
        /// <summary>
        /// LineData starts as an empty list, but JobsForDatFile stays null until it is assigned.
        /// </summary>
        public List<DATLineData> LineData { get; set; } = new List<DATLineData>();

        // data over het dat-bestand of er jobs mee bezig zijn geweest.
        public List<DatProfileFileJobStatus> JobsForDatFile { get; set; } 
    }

    public class DATLineData
    {
        public string Line { get; set; }
        public string ItemFilename { get; set; }
        public string ItemCategory { get; set; }
        public DATFilesConfiguration Configuration { get; set; }

        /// <summary>
        /// Uses DATAudioFolder when it isn't blank and DATFolder otherwise. For example, a blank
        /// audio folder, DATFolder C:\dat and item a.wav give C:\dat\a.wav. Configuration must be
        /// set, and when ItemFilename is rooted, Path.Combine returns it unchanged.
        /// </summary>
        public string GetFullNameOfFile()
        {
            return Path.Combine(string.IsNullOrWhiteSpace(this.Configuration.DATAudioFolder) ? this.Configuration.DATFolder : this.Configuration.DATAudioFolder, 
                                this.ItemFilename);
        }
    }


    public class DatProfileFileJobStatus
    {
        public Guid JobSettingsGuid { get; set; }
        public bool IsExecuting { get; set; }
        public bool? DoneWithSuccess { get; set; }
    }
}
