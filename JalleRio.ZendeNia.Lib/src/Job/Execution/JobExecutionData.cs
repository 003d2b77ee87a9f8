/*
 * Carries the state of one job run between components: the settings, the numbered files to handle,
 * destinations, timing, the start trigger and, for the audio source, the chosen distribution id.
 * The constructor leaves Files and DestionationDirectoryAndFiles empty rather than null.
 */
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Interfaces;
using System;
using System.Collections.Generic;

namespace JalleRio.ZendeNia.Lib.Job.Execution
{
    public class JobExecutionData
    {
        public Guid Id { get; } = Guid.NewGuid();
        public JobExecutionData()
        {
            Files = new SortedList<int, FileToHandle>();
            DestionationDirectoryAndFiles = new List<string>();
            ChannelModifyDone = false;
        }

        public JobSettings JobSettings { get; set; }
        /// <summary>
        /// Keyed by int, so Files[0] addresses key 0, not the first position.
        /// </summary>
        public SortedList<int, FileToHandle> Files { get; set; }
        public List<string> DestionationDirectoryAndFiles { get; set; }
        public string FilenameSource { get; set; }
        public bool ChannelModifyDone { get; set; }
        public DateTime TimeExecute { get; set; }
        public DateTime TimeExecuteEnd { get; set; }
        public DateTime TimestampSourceFile { get; set; }
        public StartTrigger StartTrigger { get; set; }
        public Guid DistributionIdAnp { get; set; }
        public string DatFile { get; set; }
        public int Trying { get; set; }
    }
}
