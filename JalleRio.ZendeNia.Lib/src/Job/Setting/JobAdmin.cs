/*
 * Keeps an in-memory map from job GUIDs to job settings and the file each came from.
 * RefreshDictionary fills the map by scanning the jobs directory, and Save and Remove keep it in
 * step with the disk. The constructor runs a full scan, and DefaultInstance creates one shared
 * instance on first use. During a scan, any job whose description, GUID or bulletin settings
 * needed correcting is rewritten through Save, which also adds its map entry. Load and
 * GetAvailableJobs trigger a new scan when the requested GUID is missing or the map is empty.
 */
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.Diagnostics;
using JalleRio.ZendeNia.Lib.Job.Execution.Sources;
using JalleRio.ZendeNia.Lib.Job.Execution.Sources.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace JalleRio.ZendeNia.Lib.Job.Setting
{
    public class JobAdmin
    {
        /// <summary>
        /// Pairs a job's settings with the path of the file they were read from or last saved to;
        /// Save and Remove use that path to replace or delete the file.
        /// </summary>
        public class Jobfile
        {
            public JobSettings Jobsettings;
            public string Filename;
            public Jobfile(JobSettings Jobsetting, string pFilename)
            {
                this.Jobsettings = Jobsetting;
                this.Filename = pFilename;
            }
        }
        static private JobAdmin _defaultinstance = null;
        /// <summary>
        /// Created on first access, and the constructor scans the jobs directory, so the first read
        /// of this property does disk I/O and may write log lines.
        /// </summary>
        static public JobAdmin DefaultInstance
        {
            get
            {
                _defaultinstance ??= new JobAdmin();
                return _defaultinstance;
            }
        }

        /// <summary>
        /// Set by RefreshDictionary when the freeware cap stopped the scan, and reset to false at
        /// the start of every scan.
        /// </summary>
        private bool _isMoreThanFreewareAllowed = false;
        /// <summary>
        /// Keyed by each job's GUID; filled by RefreshDictionary and kept in step with disk by Save
        /// and Remove.
        /// </summary>
        private Dictionary<Guid, Jobfile> _jobs = new Dictionary<Guid, Jobfile>();
        public JobAdmin()
        {
            RefreshDictionary(true);
        }
        /// <summary>
        /// Writes the job to the file named after its description and updates the map, returning
        /// false with ErrorMessage set and a log line on any failure. Example: job G held in A.ext
        /// and renamed to B writes B.ext, deletes A.ext and ends with G mapped to B.ext; if job H
        /// already used B.ext, that file is overwritten and H leaves the map.
        /// </summary>
        public bool Save(JobSettings Jobsetting, out string ErrorMessage)
        {
            // Maak eerste de XML
            ErrorMessage = string.Empty;
            StringBuilder xmlstring = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings
            {
                Indent = true,
                OmitXmlDeclaration = true
            };
            // Building the XML in memory first means an exception from ToXml leaves the existing
            // file on disk untouched.
            try
            {
                using (XmlWriter writer = XmlWriter.Create(xmlstring, settings))
                {
                    writer.WriteStartDocument();
                    // RefreshDictionary looks for this same lowercased root element and reads only
                    // files whose version attribute starts with "6.2".
                    writer.WriteStartElement(ApplicationConfiguration.ApplicationNameShort.ToLower());
                    writer.WriteAttributeString("version", ApplicationConfiguration.Version);
                    Jobsetting.ToXml(writer);
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = string.Format("Kan XML niet opmaken. Controleer instellingen van de opdracht. {0}", ex.Message);
                Logfile.WriteLine(ErrorMessage, true);
                return false;
            }
            if (xmlstring.Length == 0)
            {
                ErrorMessage = string.Format("Geen data om op te slaan.");
                Logfile.WriteLine(ErrorMessage, true);
                return false;
            }
            // An empty description yields a null path, so XmlWriter.Create below throws and the
            // method returns false.
            string newfile = this.CreateFilenameOfJob(Jobsetting.GeneralSection.Description);
            // The declaration is left out of the in-memory text but written to the file; WriteNode
            // copies the parsed nodes across.
            settings.OmitXmlDeclaration = false;
            try
            {
                using (XmlWriter writer = XmlWriter.Create(newfile, settings))
                {
                    using (StringReader rdr = new StringReader(xmlstring.ToString()))
                    {
                        XmlTextReader txtreader = new XmlTextReader(rdr);
                        writer.WriteNode(txtreader, false);
                        rdr.Close();
                    }
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = string.Format(ex.Message);
                Logfile.WriteLine(ErrorMessage, true);
                return false;
            }
            // Verwijder de currentfile
            try
            {
                // The old file is deleted only after the new one is written, and only when the
                // full paths differ case-insensitively, so saving under an unchanged name never
                // deletes the file just written.
                if (_jobs.ContainsKey(Jobsetting.GeneralSection.Guid) && System.IO.File.Exists(_jobs[Jobsetting.GeneralSection.Guid].Filename)
                    && !string.Equals(Path.GetFullPath(_jobs[Jobsetting.GeneralSection.Guid].Filename), Path.GetFullPath(newfile), StringComparison.OrdinalIgnoreCase))
                    System.IO.File.Delete(_jobs[Jobsetting.GeneralSection.Guid].Filename);
            }
            catch (Exception ex)
            {
                ErrorMessage = string.Format(ex.Message);
                Logfile.WriteLine(ErrorMessage, true);
                return false;
            }
            // Any other job whose stored path equals the new path is dropped, because its file was
            // just overwritten; this path match is exact and case-sensitive, unlike the delete
            // check above.
            Guid toothersjobs = System.Guid.Empty;
            foreach (KeyValuePair<Guid, Jobfile> kp in _jobs)
            {
                if (kp.Value.Filename.Equals(newfile))
                {
                    toothersjobs = kp.Key;
                }
            }
            _jobs.Remove(toothersjobs);
            if (_jobs.ContainsKey(Jobsetting.GeneralSection.Guid))
                _jobs.Remove(Jobsetting.GeneralSection.Guid);
            // Replacing the entry for this GUID makes the map point at the new file.
            _jobs.Add(Jobsetting.GeneralSection.Guid, new Jobfile(Jobsetting, newfile));
            return true;
        }

        /// <summary>
        /// Returns null when the GUID is unknown even after a fresh scan; that scan rebuilds the
        /// whole map and writes log lines.
        /// </summary>
        public JobSettings Load(Guid Guid)
        {
            if (!_jobs.ContainsKey(Guid)) RefreshDictionary(true);
            if (!_jobs.ContainsKey(Guid))
                return null;
            return _jobs[Guid].Jobsettings;
        }

        /// <summary>
        /// Rebuilds the map from the job files on disk; files whose contents needed correction are
        /// rewritten through Save, which then adds their entries itself.
        /// </summary>
        private void RefreshDictionary(bool pWriteLog)
        {
            _jobs.Clear();
            // Freeware caps the number of loaded jobs at MaxJobsByFreeware; other editions are in
            // effect unlimited.
            int maxjobs = 0;
            if (ApplicationConfiguration.RunningEdition == General.Enums.EditionsEnum.Freeware)
            {
                maxjobs = ApplicationConfiguration.MaxJobsByFreeware;
            }
            else
            {
                maxjobs = System.Int32.MaxValue;
            }
            _isMoreThanFreewareAllowed = false;

            // Newest files by creation time come first, so under the freeware cap the newest jobs
            // are kept and, on a GUID clash, the older file receives the new GUID.
            foreach (FileInfo fi in (new DirectoryInfo(ApplicationConfiguration.JobsDirectory).GetFiles(string.Format("*{0}", ApplicationConfiguration.JobFileExtensie))).OrderByDescending(a => a.CreationTime))
            {
                if (fi.Exists)
                {
                    XPathDocument xpathdoc;
                    // A file that is not well-formed XML is skipped; pWriteLog decides whether
                    // that is logged.
                    try
                    {
                        xpathdoc = new XPathDocument(fi.FullName);
                    }
                    catch (Exception ex)
                    {
                        if (pWriteLog) Logfile.WriteLine(string.Format("Opdracht bestand '{0}' wordt niet geladen. {1}", fi.Name, ex.Message), true);
                        continue;
                    }
                    XPathNavigator nav = xpathdoc.CreateNavigator();
                    // The //name query finds the first element with the lowercased short
                    // application name anywhere in the document; files without it are skipped
                    // silently and do not count toward the cap.
                    XPathNavigator root = nav.SelectSingleNode(string.Format("//{0}", ApplicationConfiguration.ApplicationNameShort.ToLower()));
                    if (root != null)
                    {
                        // Files with another version prefix are logged but still reach the cap
                        // check below.
                        if (root.GetAttribute("version", string.Empty).StartsWith("6.2"))
                        {
                            JobSettings jobsetting = new JobSettings();
                            jobsetting.ReadXml(root);
                            // Skip templates in freeware editions.
                            if ((ApplicationConfiguration.RunningEdition == General.Enums.EditionsEnum.Freeware) &&
                                (jobsetting.SourceSection.Source == Section.SourceEnum.Template))
                                continue;
                            // Set when a correction below changed the settings, so the file must
                            // be rewritten instead of added as read.
                            bool lToSaveAgain = false;
                            // The file name without the extension wins over the stored
                            // description; Replace removes every occurrence of the extension text.
                            // Example: file Nieuws plus the extension, storing description Oud,
                            // gets description Nieuws and is rewritten.
                            if (!fi.Name.Replace(ApplicationConfiguration.JobFileExtensie, string.Empty).Equals(jobsetting.GeneralSection.Description))
                            {
                                jobsetting.GeneralSection.Description = fi.Name.Replace(ApplicationConfiguration.JobFileExtensie, string.Empty);
                                lToSaveAgain = true;
                            }
                            // Recreate GUID when double
                            if (_jobs.ContainsKey(jobsetting.GeneralSection.Guid))
                            {
                                if (pWriteLog) Logfile.WriteLine(string.Format("Twee opdrachten hebben een gelijke ID. De laatste wordt hernoemd. Opdracht: {0}", jobsetting.GeneralSection.Description), true);
                                // The new GUID is not in the map yet, so Save writes the file
                                // under its current name without deleting another job's file and
                                // then adds the entry.
                                jobsetting.GeneralSection.Guid = Guid.NewGuid();
                                lToSaveAgain = true;
                            }
                            // Patch voor vervallen ANWB bulletins
                            if (jobsetting.SourceSection.TemplateId == ANPPlatform.ANWB_TEMPLATEID)
                            {
                                // Runs only for jobs of ANWB_TEMPLATEID that lack a bulletin
                                // setting, so each such job is patched once and then rewritten
                                // with the setting present.
                                if (!jobsetting.SourceSection.TemplateSettingsGet.ContainsKey("bulletin"))
                                {
                                    // Haal username en password op
                                    jobsetting.SourceSection.TemplateSettingsGet.TryGetValue("username", out string uname);
                                    // TryGetValue leaves uname or pwd null when the setting is
                                    // missing, and they are passed on to the lookup unchanged.
                                    jobsetting.SourceSection.TemplateSettingsGet.TryGetValue("password", out string pwd);
                                    if (jobsetting.SourceSection.TemplateSettingsGet.ContainsKey("bulletin"))
                                        jobsetting.SourceSection.TemplateSettingsGet.Remove("bulletin");
                                    // Called once per unpatched job during a scan. The first
                                    // returned entry's ClientFilename becomes the bulletin; an
                                    // empty string is used when the call yields null or no
                                    // entries, and any message from the call is discarded.
                                    List<ANPPlatformDistibution> bulletins = ANPPlatform.Bulletins(string.Empty, uname, pwd, ANPPlatform.Services.ANWB, out string _);
                                    if (bulletins != null && bulletins.Any())
                                        jobsetting.SourceSection.TemplateSettingsGet.Add("bulletin", bulletins.First().ClientFilename);
                                    else
                                        jobsetting.SourceSection.TemplateSettingsGet.Add("bulletin", string.Empty);
                                    if (jobsetting.SourceSection.TemplateSettingsGet.ContainsKey("selectedby"))
                                        jobsetting.SourceSection.TemplateSettingsGet.Remove("selectedby");
                                    // selectedby is always reset to ClientFilename, to match the
                                    // value just stored.
                                    jobsetting.SourceSection.TemplateSettingsGet.Add("selectedby", "ClientFilename");
                                    // Add API key only if it did not
                                    if (!jobsetting.SourceSection.TemplateSettingsGet.ContainsKey("apikey"))
                                        jobsetting.SourceSection.TemplateSettingsGet.Add("apikey", string.Empty);
                                    lToSaveAgain = true;
                                }
                            }
                            // A rewritten job gets its map entry from Save, hence the else branch;
                            // if Save fails, the job is logged and left out of the map.
                            if (lToSaveAgain)
                            {
                                if (!Save(jobsetting, out string lErrorMessage))
                                    Logfile.WriteLine(string.Format("Kan andere opdracht niet hernoemen. {0}", lErrorMessage), true);
                            }
                            else
                                _jobs.Add(jobsetting.GeneralSection.Guid, new Jobfile(jobsetting, fi.FullName));
                        }
                        else if (pWriteLog)
                        {
                            Logfile.WriteLine(string.Format("Opdracht bestand '{0}' wordt niet geladen. Onjuiste versie.", fi.Name), true);
                        }
                        // Checked after every file that has the root element, including
                        // skipped-version ones. Reaching the cap stops the scan and sets the flag.
                        // Example: with a cap of 3, the third loaded job makes the count 3 and
                        // ends the scan.
                        if (_jobs.Count >= maxjobs)
                        {
                            if (pWriteLog) Logfile.WriteLine(string.Format("Met de freeware editie mogen maximaal {0} opdrachten worden beheerd. Momenteel zijn er meer dan {0} opdrachten beschikbaar. Alleen de eerste {0} opdrachten worden voor de freeware editie gebruikt.", ApplicationConfiguration.MaxJobsByFreeware.ToString()), true);
                            _isMoreThanFreewareAllowed = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes without logging, and only when the map is empty. The list is new but holds the
        /// same JobSettings objects as the map, so changing one changes the cached job.
        /// </summary>
        public List<JobSettings> GetAvailableJobs()
        {
            List<JobSettings> lst = new List<JobSettings>();
            if (_jobs.Count == 0) RefreshDictionary(false);
            foreach (KeyValuePair<Guid, Jobfile> kvp in _jobs)
            {
                lst.Add(kvp.Value.Jobsettings);
            }
            return lst;
        }
        public bool IsMoreThanFreewareAllowed { get { return _isMoreThanFreewareAllowed; } }

        public bool JobExist(JobSettings Jobsetting)
        {
            return this.JobExist(Jobsetting.GeneralSection.Description);
        }

        /// <summary>
        /// Checks the disk, not the map, for the file name derived from the description; an empty
        /// description gives a null path and so false.
        /// </summary>
        public bool JobExist(string JobDescription)
        {
            return System.IO.File.Exists(this.CreateFilenameOfJob(JobDescription));
        }

        /// <summary>
        /// Does nothing for a GUID that is not in the map.
        /// </summary>
        public void Remove(JobSettings Job)
        {
            if (_jobs.ContainsKey(Job.GeneralSection.Guid))
            {
                // Verwijder ook de cache...
                string lCacheFile = ANPPlatform.GetCacheFile(Job.GeneralSection.Guid);
                // Errors on the cache file are ignored so they never block removing the job
                // itself.
                try
                {
                    if (System.IO.File.Exists(lCacheFile))
                        System.IO.File.Delete(lCacheFile);
                }
                catch
                { }



                // Unlike the cache delete, a failure here throws and leaves the map entry in
                // place, because the entry is removed only after the delete.
                System.IO.File.Delete(_jobs[Job.GeneralSection.Guid].Filename);
                _jobs.Remove(Job.GeneralSection.Guid);
            }
        }

        /// <summary>
        /// Builds the path from JobsDirectory, the description and JobFileExtensie; a null or empty
        /// description returns null, which Save and JobExist depend on.
        /// </summary>
        private string CreateFilenameOfJob(string Description)
        {
            if (String.IsNullOrEmpty(Description)) return null;
            return Path.Combine(ApplicationConfiguration.JobsDirectory, string.Format("{0}{1}", Description, ApplicationConfiguration.JobFileExtensie));
        }
    }
}
