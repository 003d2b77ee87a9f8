/*
 * Supplies the list of source types offered for jobs. The list comes from a downloaded XML file
 * cached on disk for one hour, or from a built-in list when downloading is off or fails.
 * LoadDataFromWebServices reads the last download time from a small data file and downloads from
 * the first reachable URL when the cache is missing, stale or not wanted. It then records the time
 * and parses the cache into AvailableSources. Reset sets the built-in list and is the fallback on
 * every path that parses no cache file.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.DataClasses;
using System.IO;
using System.Net;
using System.Xml;
using System.Threading;

namespace JalleRio.ZendeNia.Lib.Services
{
    public class SourcesTemplates
    {
        #region Variables
        /// <summary>
        /// Tried in order; the first successful download stops the loop.
        /// </summary>
        static private readonly System.Collections.Specialized.StringCollection urls = new System.Collections.Specialized.StringCollection
        {
            "https://api.downloadtemplates.example/audiodownloadtool/templates",
            "https://api.downloadtemplates-mirror.example/audiodownloadtool/templates",
        };
        /// <summary>
        /// Time of the last successful download, restored from the data file so the one-hour window
        /// survives restarts.
        /// </summary>
        static private DateTime? _latestload = null;
        /// <summary>
        /// Both paths are built on the first load and include VersionDescription, so each version
        /// keeps its own cache and timestamp.
        /// </summary>
        static private string _cachefile = null;
        static private string _datafile = null;
        /// <summary>
        /// Callers that find this flag set sleep in 500 ms steps; the finally block clears it even
        /// when loading throws.
        /// </summary>
        static private bool _busy = false;
        #endregion
        #region Properties
        static public Collection<SourceType> AvailableSources { get; private set; } = null;

        /// <summary>
        /// Example: loaded at 10:00, this is false at 10:59 and true from 11:00; it is also true
        /// while no list or no load time is known.
        /// </summary>
        static public bool SourcesMustLoad
        {
            get { return (AvailableSources == null) || !_latestload.HasValue || ((DateTime.Now - _latestload.Value).TotalHours >= 1); }
        }

        static public string ErrorMessage { get; private set; } = null;
        #endregion
        #region Methods
        static public bool LoadDataFromWebServices(bool pUseCacheIfAvailable)
        {
            // With DAT file support on, nothing is downloaded and the built-in list, including DAT
            // Files, is used.
            if (ApplicationConfiguration.DATFilesSupportEnabled)
            {
                Reset();
                return true;
            }
            // Wacht als er al wordt geladen
            while (_busy)
                Thread.Sleep(500);
            _busy = true;
            try
            {
                ErrorMessage = null;
                _cachefile ??= System.IO.Path.Combine(ApplicationConfiguration.CacheDirectory, "SourcesData_" + ApplicationConfiguration.VersionDescription + ".xml");
                _datafile ??= System.IO.Path.Combine(ApplicationConfiguration.CacheDirectory, "Data_" + ApplicationConfiguration.VersionDescription + ".xml");
                // Reads the LastLoad attribute of each CacheFile element in local time; when there
                // are several, the last one wins.
                if (File.Exists(_datafile))
                {
                    using (XmlReader reader = XmlReader.Create(_datafile))
                    {
                        while (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Element &&
                                reader.Name == "CacheFile")
                            {
                                _latestload = XmlConvert.ToDateTime(reader.GetAttribute("LastLoad", reader.NamespaceURI), XmlDateTimeSerializationMode.Local);
                            }
                        }
                        reader.Close();
                    }
                }
                // Downloads unless a cache file exists, the caller allows using it and it is under
                // an hour old; passing false forces a download.
                if (!(File.Exists(_cachefile) && pUseCacheIfAvailable && _latestload.HasValue && (DateTime.Now - _latestload.Value).TotalHours < 1))
                {
                    bool lSuccess = false;
                    foreach (string lurl in urls)
                    {
                        try
                        {
                            using (WebClient client = new WebClient())
                            {
                                // DownloadFile writes straight to the cache path. A failure keeps
                                // its message and moves on to the next URL, so after all URLs
                                // fail, ErrorMessage holds the last error.
                                client.DownloadFile(lurl, _cachefile);
                                lSuccess = true;
                                ErrorMessage = null;
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            ErrorMessage = ex.Message;
                        }
                    }
                    if (lSuccess)
                    {
                        // The timestamp goes to the data file in the form read back at the top of
                        // this method.
                        _latestload = DateTime.Now;
                        using (XmlWriter writer = XmlWriter.Create(_datafile))
                        {
                            writer.WriteStartDocument();
                            writer.WriteStartElement("Data");
                            writer.WriteStartElement("CacheFile");
                            writer.WriteStartAttribute("LastLoad");
                            writer.WriteValue(_latestload);
                            writer.WriteEndAttribute();
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndDocument();
                            writer.Close();
                        }
                    }
                }
                // An older cache file is still parsed when every download failed, and ErrorMessage
                // is then cleared.
                if (File.Exists(_cachefile))
                {
                    ErrorMessage = null;
                    AvailableSources = new Collection<SourceType>();
                    // Load collection from file
                    XmlDocument doc = new();
                    using (StreamReader rdr = new(_cachefile))
                    {
                        doc.Load(rdr);
                        rdr.Close();
                    }
                    // id, name, Enabled and both class-definition nodes must exist; a missing one
                    // throws, and the catch falls back to Reset. Enabled is true only for the
                    // exact text True, and the dates use DateTime.Parse with the current culture.
                    foreach (XmlNode node in doc.DocumentElement.SelectNodes("/SourcesData/Source"))
                    {
                        SourceType newsource = new();
                        newsource.Id = new Guid(node.Attributes["id"].Value);
                        newsource.Name = node.Attributes["name"].Value;
                        newsource.Enabled = (node.Attributes["Enabled"].Value == bool.TrueString);
                        if ((node.Attributes["AvailableFrom"] != null) && (node.Attributes["AvailableFrom"].Value.Length > 0))
                            newsource.AvailableFrom = DateTime.Parse(node.Attributes["AvailableFrom"].Value);
                        if ((node.Attributes["AvailableUntil"] != null) && (node.Attributes["AvailableUntil"].Value.Length > 0))
                            newsource.AvailableUntil = DateTime.Parse(node.Attributes["AvailableUntil"].Value);
                        newsource.MessageWhenAssemblyNotAvailable = node.SelectSingleNode("./MessageNotAvailable")?.FirstChild?.Value ?? "";
                        newsource.ClassDefinitionRuntime = node.SelectSingleNode("./ClassDefinitionRuntime").FirstChild.Value;
                        newsource.ClassDefinitionUser = node.SelectSingleNode("./ClassDefinitionUser").FirstChild.Value;
                        // The DAT Files entry is kept only when that support is on.
                        if ((newsource.Name != "DAT Files") || ApplicationConfiguration.DATFilesSupportEnabled)
                            AvailableSources.Add(newsource);
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                // A fault in the supplier data is a failure; the built-in list still stands in.
                ErrorMessage = ex.Message;
                Reset();
                return false;
            }
            finally
            {
                _busy = false;
            }
            // Reached when no cache file exists after the download attempt: the built-in list is
            // used and true is returned, while ErrorMessage still holds any download error.
            Reset();
            return true;
        }
        /// <summary>
        /// Replaces AvailableSources with the built-in entries; ToList copies the matches first,
        /// because removing from the collection while enumerating it would throw.
        /// </summary>
        static public void Reset()
        {
            AvailableSources = new Collection<SourceType>
            {
                new SourceType() { AvailableFrom = null, AvailableUntil = null, ClassDefinitionRuntime = "JalleRio.ZendeNia.Lib.Job.Execution.Sources.ANPPlatform", ClassDefinitionUser = "JalleRio.ZendeNia.Win32.Forms.Jobs.UC.UCSourceTemplateANWB", Enabled = true, Id = new Guid("243D2EE4-97A6-4743-8DD2-57057636CABF"), MessageWhenAssemblyNotAvailable = "", Name = "ANWB" },
                new SourceType() { AvailableFrom = null, AvailableUntil = null, ClassDefinitionRuntime = "JalleRio.ZendeNia.Lib.Job.Execution.Sources.ANPPlatform", ClassDefinitionUser = "JalleRio.ZendeNia.Win32.Forms.Jobs.UC.UCSourceTemplateANP", Enabled = true, Id = new Guid("07D22970-660E-4609-821A-D516DDDC0691"), MessageWhenAssemblyNotAvailable = "", Name = "ANP" },
                new SourceType() { AvailableFrom = null, AvailableUntil = null, ClassDefinitionRuntime = "JalleRio.ZendeNia.Lib.Job.Execution.Sources.DATFilesExecute", ClassDefinitionUser = "JalleRio.ZendeNia.Win32.Forms.Jobs.UC.UCSourceTemplateDATFiles", Enabled = true, Id = new Guid("0BBE0709-BAA0-4BB1-82BD-1E5E0FDE97FB"), MessageWhenAssemblyNotAvailable = "", Name = "DAT Files" }
            };
            if (!ApplicationConfiguration.DATFilesSupportEnabled)
                foreach (SourceType lsource in AvailableSources.Where(s => s.Name == "DAT Files").ToList())
                    AvailableSources.Remove(lsource);
        }
        #endregion
    }
}
