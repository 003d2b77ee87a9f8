/*
 * Tracks downloaded audio files for each job and deletes them once their expiry time has passed,
 * logging what happened to each file. Add stores a file list under its expiry time in a sorted
 * dictionary, after taking those file names out of older entries so each file belongs only to its
 * newest entry; Remove drops an entry by job description. A one-shot 100 ms timer re-arms itself
 * after every run, deletes the files of entries that have expired, and once a day purges entries
 * keyed a day or more in the past. The timer handler, Add and Remove are marked Synchronized, so
 * they lock on the instance and never run at the same time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Diagnostics;

namespace JalleRio.ZendeNia.Lib.Job.Execution
{
    /// <summary>
    /// JobAudioVaildControl. This class controls the audio files that are downloaded (audio files that are downloaded are valid until the RemoveWhen time)
    /// </summary>
    public class JobAudioVaildControl : IDisposable
    {
        #region Class data
        /// <summary>
        /// One tracked job: the files to delete, the description used for logging and by Remove,
        /// and the expiry time, which Add keeps equal to the dictionary key. IsDone becomes true
        /// after one deletion attempt, so the timer does not handle the entry again.
        /// </summary>
        public class JobAudioValidData
        {
            public string JobDescription = string.Empty;
            public List<string> Filenames;
            public DateTime RemoveWhen = DateTime.Now;
            public bool IsDone;
            public string Status = string.Empty;
        }

        /// <summary>
        /// Shared instance, created by DefaultInstance on first access.
        /// </summary>
        private static JobAudioVaildControl _defaultinstance;
        #endregion

        #region static methods
        /// <summary>
        /// Get the default instance of the JobAudioValidControl
        /// </summary>
        public static JobAudioVaildControl DefaultInstance
        {
            get
            {
                if (_defaultinstance == null)
                    _defaultinstance = new JobAudioVaildControl();

                return _defaultinstance;
            }
        }
        #endregion

        #region Private data
        /// <summary>
        /// Cleared by Stop; the timer handler then returns before the try block, so the timer is
        /// not restarted and polling ends.
        /// </summary>
        private bool _isstarted = true;
        /// <summary>
        /// When the next daily purge runs; the constructor sets it one day ahead.
        /// </summary>
        private DateTime _cleanup = DateTime.MinValue;
        /// <summary>
        /// Set again whenever the tracked set changes, so callers can compare LatestUpdateOflist
        /// with an earlier reading to detect a change.
        /// </summary>
        private DateTime _latestupdateoflist = DateTime.Now;

        /// <summary>
        /// Keyed by expiry time, so enumeration runs from the earliest expiry to the latest; Add
        /// keeps keys unique by shifting a collision forward one second.
        /// </summary>
        private SortedDictionary<DateTime, JobAudioValidData> _handlefiles = new SortedDictionary<DateTime, JobAudioValidData>();
        private bool _isdisposed;
        private System.Timers.Timer _tmr;
        #endregion

        #region Constructor
        /// <summary>
        /// Indicate that the object is instantiate
        /// </summary>
        public JobAudioVaildControl()
        {
            _cleanup = DateTime.Now.AddDays(1);
            // AutoReset is false, so each tick fires once and the handler's finally block restarts
            // the timer; runs never overlap, and each tick comes 100 ms after the previous run
            // ends.
            _tmr = new System.Timers.Timer(100);
            _tmr.AutoReset = false;
            _tmr.Elapsed += new System.Timers.ElapsedEventHandler(_tmr_Elapsed);
            _tmr.Start();
        }

        #region Timer
        /// <summary>
        /// Timer event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        void _tmr_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (!_isstarted)
                return;

            try
            {
                //Remove files
                foreach(KeyValuePair<DateTime,JobAudioValidData> kv in _handlefiles)
                {
                    // An entry is handled once, when its key has passed and it is not yet done.
                    // Example: an entry keyed 14:00 is processed by the first tick at or after
                    // 14:00.
                    if (kv.Key <= DateTime.Now && kv.Value.IsDone == false)
                    {
                        bool iserror = false;
                        System.Text.StringBuilder sb = new System.Text.StringBuilder(string.Format("Geldigheid van bestand(en) zijn verlopen voor opdracht '{0}'.", kv.Value.JobDescription));

                        foreach(string sfile in kv.Value.Filenames)
                        {
                            if (System.IO.File.Exists(sfile))
                            {
                                try
                                {
                                    System.IO.File.Delete(sfile);
                                    sb.AppendFormat("Verwijderd '{0}'", sfile);
                                }
                                catch(Exception ex)
                                {
                                    sb.AppendFormat("Verwijderen bestand '{0}' mislukt. {1}", sfile, ex.Message);
                                    iserror = true;
                                }
                            }
                            else
                            {
                                // A file that no longer exists counts as a failure and flags the
                                // entry's log line as an error.
                                sb.AppendFormat("Verwijderen bestand '{0}' mislukt. Bestand niet gevonden.", sfile);
                                iserror = true;
                            }
                        }

                        // One log line per entry lists every file result; the flag is true if any
                        // file failed or was missing.
                        JalleRio.ZendeNia.Lib.Diagnostics.Logfile.WriteLine(string.Format("[{0}] {1}", kv.Value.JobDescription, sb.ToString()), iserror);
                        // Marked done even when some deletions failed, so failed files are not
                        // retried; the entry stays in the dictionary until the daily purge.
                        kv.Value.IsDone = true;
                        _latestupdateoflist = DateTime.Now;
                    }
                }

                //Check data structure and remove oldest items
                if (DateTime.Now >= _cleanup)
                {
                    List<DateTime> removelist= new List<DateTime>();
                    foreach(KeyValuePair<DateTime,JobAudioValidData> kv in _handlefiles)
                    {
                        // Any entry whose expiry lies a day or more in the past is dropped, done
                        // or not. Example: at Tuesday 11:00 an entry keyed Monday 10:00 is 25
                        // hours old and is removed, while one keyed Monday 12:00 is kept.
                        if (((TimeSpan)(DateTime.Now - kv.Key)).TotalDays >= 1)
                        {
                            //Cannot remove now, will throw error (collection is changed)
                            removelist.Add(kv.Key);
                        }
                    }

                    foreach(DateTime dt in removelist)
                    {
                        _handlefiles.Remove(dt);
                    }

                    _latestupdateoflist = DateTime.Now;
                    // The next purge is one day after this run, not one day after the previous
                    // schedule.
                    _cleanup = DateTime.Now.AddDays(1);
                }
            }
            finally
            {
                // Restarted even if processing throws, so polling goes on; an exception still
                // skips the entries left in that run.
                _tmr.Start();
            }
        }

        public void Stop()
        {
            _isstarted = false;
        }
        #endregion
#endregion

        /// <summary>
        /// Get the audio valid data
        /// </summary>
        public SortedDictionary<DateTime, JobAudioValidData> AudioValideStatus
        {
            // Returns the same dictionary that the timer, Add and Remove change, not a copy.
            get { return _handlefiles; }
        }

        #region Add to handling
        /// <summary>
        /// Add Audio files for a job
        /// </summary>
        /// <param name="Job">Job settings object</param>
        /// <param name="AudioFiles">Audio files to handle</param>
        /// <param name="RemoveWhen">DateTime to remove audio files</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Add(JobSettings Job, List<string> AudioFiles, DateTime RemoveWhen)
        {
            JobAudioValidData javd = new JobAudioValidData();
            // The caller's list is stored by reference, so later changes to it, by the caller or
            // by a later Add taking files away, show up in this entry.
            javd.Filenames = AudioFiles;
            javd.JobDescription = Job.GeneralSection.Description;
            javd.RemoveWhen = RemoveWhen;

            //Remove old files from list
            List<DateTime> removedts = new List<DateTime>();

            List<string> removelist = new List<string>();

            //Remove existing
            foreach(KeyValuePair<DateTime,JobAudioValidData> kv in _handlefiles)
            {
                removelist.Clear();

                foreach(string file in kv.Value.Filenames)
                {
                    foreach(string file1 in AudioFiles)
                    {
                        // Names match case-insensitively under the current culture. Example:
                        // c:\A.MP3 in this call takes C:\a.mp3 away from an older entry.
                        if (file1.Equals(file, StringComparison.CurrentCultureIgnoreCase))
                            removelist.Add(file);
                    }
                }



                foreach(string file in removelist)
                {
                    // Only the inner file list changes here, so the enumeration of the dictionary
                    // stays valid.
                    kv.Value.Filenames.Remove(file);
                }

                //Check empty
                if (kv.Value.Filenames.Count == 0)
                    removedts.Add(kv.Key);
            }

            //Remove added keys that are empty after decrementing the old files
            foreach (DateTime dt in removedts)
            {
                // Entries left with no files are dropped, because the new entry now tracks all of
                // their files.
                _handlefiles.Remove(dt);
            }

            // Shifts a colliding expiry forward one second at a time until the key is free.
            // Example: two jobs that both expire at 12:00:00 are stored at 12:00:00 and 12:00:01,
            // and javd.RemoveWhen is updated to match its key.
            while (_handlefiles.ContainsKey(javd.RemoveWhen))
            {
                javd.RemoveWhen = javd.RemoveWhen.AddSeconds(1);
            }

            //Add
            _handlefiles.Add(javd.RemoveWhen, javd);
            _latestupdateoflist = DateTime.Now;
        }

        /// <summary>
        /// Remove job that have been deleted
        /// </summary>
        /// <param name="Job"></param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Remove(JobSettings Job)
        {
            // Removes at most one entry, the earliest-keyed one whose description equals the job's
            // under a case-sensitive comparison; its files are not deleted.
            DateTime dtremove = DateTime.MinValue;
            foreach(KeyValuePair<DateTime,JobAudioValidData> kv in _handlefiles)
            {
                if (Job.GeneralSection.Description.Equals(kv.Value.JobDescription))
                {
                    dtremove = kv.Key;
                    break;
                }
            }

            if (dtremove != DateTime.MinValue)
                _handlefiles.Remove(dtremove);
        }
        #endregion

        /// <summary>
        /// Get the latest update time of the list for audio job valid time
        /// </summary>
        public DateTime LatestUpdateOflist
        {
            get { return _latestupdateoflist; }
        }

        public void Dispose()
        {
            // Only the timer is released, and any later call to Dispose does nothing.
            if (!_isdisposed)
            {
                if (_tmr != null)
                    _tmr.Dispose();

                _isdisposed = true;
            }
        }
    }
}
