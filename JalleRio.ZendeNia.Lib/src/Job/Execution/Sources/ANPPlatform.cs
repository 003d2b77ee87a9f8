/*
 * Fetches a bulletin schedule as XML from one of two audio distribution services, picks one
 * bulletin by name or by client filename, and downloads its audio into a per-job cache file that
 * is then copied to the run's first temp file. CheckStatus is the poll: it reads the schedule and
 * reports a distribution id when the chosen bulletin's publish time is new. Execute rereads or
 * reuses the schedule, resolves the bulletin, downloads it asynchronously while waiting on flags
 * set by the WebClient event handlers, and records the download time per job. The schedule list,
 * its read time and the download records are static and shared by all instances.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using JalleRio.ZendeNia.Lib.Classes;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.Interfaces;
using JalleRio.ZendeNia.Lib.Job.Execution.Sources.Data;
using JalleRio.ZendeNia.Lib.Job.Setting;

namespace JalleRio.ZendeNia.Lib.Job.Execution.Sources
{
    public class ANPPlatform : ISourceTemplate, IDisposable
    {
        /// <summary>
        /// Parsed by name from the selectedby setting with Enum.Parse, so a text that matches
        /// neither member makes the constructor throw.
        /// </summary>
        public enum SelectedBy
        {
            Name,
            ClientFilename
        }

        /// <summary>
        /// Chooses the host in GetServerHostname and is stored on each parsed distribution, so
        /// selection can filter the shared list by service.
        /// </summary>
        public enum Services
        {
            ANP,
            ANWB
        }

        public static readonly Guid ANP_TEMPLATEID = new Guid("07D22970-660E-4609-821A-D516DDDC0691");
        public static readonly Guid ANWB_TEMPLATEID = new Guid("243D2EE4-97A6-4743-8DD2-57057636CABF");

        public static readonly string ANP_TEMPLATENAME = "ANP";
        public static readonly string ANWB_TEMPLATENAME = "ANWB";

        /// <summary>
        /// Format strings for the request URLs: {0} is always the host from GetServerHostname; the
        /// Username forms are used only when the API key is empty, otherwise the Apikey forms.
        /// </summary>
        private static readonly string lastaudioproductiontimestampUsername = "{0}/distribution/get.cgi?data=lastproduction&user={1}&pass={2}";
        private static readonly string lastaudioproductiontimestampApikey = "{0}/distribution/get.cgi?data=lastproduction&key={1}";
        private static string audioproductionsUsername = "{0}/distribution/get.cgi?data=schedule&user={1}&pass={2}";
        private static string audioproductionsApikey = "{0}/distribution/get.cgi?data=schedule&key={1}";
        private static readonly string audiofileUsername = "{0}/distribution/get.cgi?data=file&value={1}&user={2}&pass={3}";
        private static readonly string audiofileApikey = "{0}/distribution/get.cgi?data=file&value={1}&key={2}";
        private static readonly string audiofileWithIdUsername = "{0}/distribution/get.cgi?data=file&value={1}&id={2}&user={3}&pass={4}";
        private static readonly string audiofileWithIdApikey = "{0}/distribution/get.cgi?data=file&value={1}&id={2}&key={3}";

        /// <summary>
        /// Time of the last successful schedule read, shared by all instances; MinValue until the
        /// first success. ReadDistributionData skips a new read within three seconds of it.
        /// </summary>
        private static DateTime _holdReadBulletinsDateTime = DateTime.MinValue;

        /// <summary>
        /// Shared by all jobs and both services; it is replaced as a whole on each read, never
        /// changed in place, and emptied after failures so the next read is not held back.
        /// </summary>
        private static List<ANPPlatformDistibution> Distributions = new List<ANPPlatformDistibution>();
        /// <summary>
        /// Serializes CheckStatus across all instances, including the network reads it makes.
        /// </summary>
        private static readonly object Locker = new object();

        private bool _isdisposed;

        private string _username;
        private string _password;
        private string _apikey;
        private string _bulletin;
        private SelectedBy _selectedby;

        /// <summary>
        /// Flags shared between Download's wait loop and the WebClient handlers: _cancel is set by
        /// Cancel, _busyhandledownload stays true until the completed handler has finished, and
        /// _exceptiondownload carries a handler error back to Download.
        /// </summary>
        private bool _cancel;
        private bool _busyhandledownload;
        private Exception _exceptiondownload;

        /// <summary>
        /// The {VERSION} marker is replaced with the application version description and the job id
        /// is put in front, so each job and version gets its own cache file, e.g. for job id G:
        /// G_ANPCachefile_&lt;version&gt;.dat.
        /// </summary>
        private const string CACHEFILE = "ANPCachefile_{VERSION}.dat";
        /// <summary>
        /// Seconds given as the timeout of the audio file download.
        /// </summary>
        private const int TIMEOUTSEC = 5;

        private readonly JobSettings _jobsettings;
        private JobExecutionData _jobexecutedata;
        private string _fullpathcachefile;

        /// <summary>
        /// Publish time of the bulletin CheckStatus last saw; null until the first check that got
        /// past the timestamp read. A publish time that differs from it is what makes CheckStatus
        /// report a new bulletin.
        /// </summary>
        private DateTime? _sLatestaudiostamp;

        /// <summary>
        /// Kept between calls: CheckStatus sets it when a bulletin setting exists, and Execute
        /// reuses it when the run carries no distribution id.
        /// </summary>
        private ANPPlatformDistibution _distributionDownload;

        /// <summary>
        /// One record per job id holding the time of its last successful Execute download, shared
        /// across instances and read by GetLatestDownloadTime.
        /// </summary>
        private static readonly ConcurrentBag<DownloadData> DownloadDataCollection = new ConcurrentBag<DownloadData>();

        public event ExecuteComponent.EventMessageFromExecutingCompDelegate EventMessages;

        /// <summary>
        /// Reads the five template settings; the job's general Guid names the cache file.
        /// </summary>
        public ANPPlatform(JobSettings pJobSettings)
        {
            _jobsettings = pJobSettings;
            Init(getSettingValue("username"), getSettingValue("password"), getSettingValue("apikey"), getSettingValue("bulletin"), getSettingValue("selectedby"), pJobSettings.GeneralSection.Guid);
        }

        /// <summary>
        /// A missing key yields null, so Init selects by name and no credential is sent for it.
        /// </summary>
        private string getSettingValue(string key)
        {
            if(_jobsettings.SourceSection.TemplateSettingsGet.ContainsKey(key) == false)
            {
                return null;
            }
            return _jobsettings.SourceSection.TemplateSettingsGet[key];
        }

        /// <summary>
        /// An empty or missing selectedby falls back to selection by name.
        /// </summary>
        private void Init(string username, string password, string apikey, string bulletin, string selectedby, Guid JobId)
        {
            _username = username;
            _password = password;
            _apikey = apikey;
            _bulletin = bulletin;
            if (string.IsNullOrWhiteSpace(selectedby) == false)
            {
                _selectedby = (SelectedBy)System.Enum.Parse(typeof(SelectedBy), selectedby);
            }
            else
            {
                _selectedby = SelectedBy.Name;
            }
            _fullpathcachefile = GetCacheFile(JobId);
        }

        /// <summary>
        /// Returns true with a distribution id only when the selected bulletin counts as new. On
        /// the first successful call it is new only if its publish time equals the service's last
        /// production time; after that it is new whenever its publish time differs from the stored
        /// one. Example: stored 10:00, schedule now shows 10:30, so 10:30 is stored and true
        /// returned; the next call with 10:30 returns false. Errors set LatestError and return
        /// false.
        /// </summary>
        public bool CheckStatus(out Guid distributionId)
        {
            distributionId = Guid.Empty;
            lock (Locker)
            {
                // Cleared on each call, so LatestError only describes the most recent check.
                LatestError = null;
                var result = ValidateUserSettings();
                if (string.IsNullOrEmpty(result) == false)
                {
                    LatestError = result;
                    // Emptying the shared list makes the next ReadDistributionData fetch again
                    // instead of honouring the three-second hold.
                    Distributions = new List<ANPPlatformDistibution>();
                    return false;
                }

                result = ReadDistributionData(_apikey, _username, _password, _jobsettings.SourceSection.ANPPlatformService);
                if (string.IsNullOrEmpty(result) == false)
                {
                    LatestError = result;
                    Distributions = new List<ANPPlatformDistibution>();
                    return false;
                }


                // With no bulletin setting no selection is made, and whatever an earlier call left
                // in _distributionDownload is used; if that is null the check returns false.
                if (string.IsNullOrWhiteSpace(_bulletin) == false)
                {
                    switch (_selectedby)
                    {
                        case SelectedBy.Name:
                            _distributionDownload = Distributions.FirstOrDefault(a => a.Name == _bulletin && a.service == _jobsettings.SourceSection.ANPPlatformService);
                            break;
                        // Several bulletins can share a client filename; the one with the latest
                        // publish time wins.
                        case SelectedBy.ClientFilename:
                        default:
                            _distributionDownload = Distributions.Where(a => a.ClientFilename == _bulletin && a.service == _jobsettings.SourceSection.ANPPlatformService).OrderByDescending(a => a.MetaPublishTime)
                                .FirstOrDefault();
                            break;
                    }
                }

                if (_distributionDownload == null)
                {
                    return false;
                }

                if (_sLatestaudiostamp.HasValue == false)
                {
                    // Runs under the lock and may take some seconds, since Readtimestamp makes up
                    // to three requests with a one-second pause between them.
                    var dt = Readtimestamp(_apikey, _username, _password, _jobsettings.SourceSection.ANPPlatformService, out result);
                    if (string.IsNullOrEmpty(result) == false)
                    {
                        LatestError = result;
                        return false;
                    }

                    // Stored even when false is returned, so the first check only sets the
                    // baseline and later checks compare against it.
                    _sLatestaudiostamp = _distributionDownload.MetaPublishTime;
                    if (dt == _distributionDownload.MetaPublishTime)
                    {
                        distributionId = _distributionDownload.id;
                        return true;
                    }
                    return false;
                }


                // Any difference counts, an earlier publish time included.
                if (_sLatestaudiostamp.Value != _distributionDownload.MetaPublishTime)
                {
                    _sLatestaudiostamp = _distributionDownload.MetaPublishTime;
                    distributionId = _distributionDownload.id;
                    return true;
                }
            }
            return false;
        }

        public void Execute(JobSettings pJobSettings, JobExecutionData pJobExecuteData)
        {
            // A run without a distribution id rereads the list (within the three-second hold it
            // is reused), so it fetches the newest bulletin, not the one of an earlier read.
            if (pJobExecuteData.DistributionIdAnp == Guid.Empty || Distributions.Any() == false)
            {
                ReadDistributionData(_apikey,_username, _password, pJobSettings.SourceSection.ANPPlatformService);
            }

            // The error text of ReadDistributionData is not used here; an empty list ends the run
            // without download or exception.
            if (Distributions.Any() == false)
            {
                return;
            }

            // Ids are new Guids made on every parse of the schedule, so an id from CheckStatus
            // only matches while the list has not been reread since; otherwise this yields null
            // and the selection below applies.
            if (pJobExecuteData.DistributionIdAnp != Guid.Empty)
            {
                _distributionDownload = Distributions.FirstOrDefault(a => a.id == pJobExecuteData.DistributionIdAnp);
            }

            // Selection by setting runs only when no id matched and no earlier call left a
            // distribution.
            if (_distributionDownload == null)
            {
                switch (_selectedby)
                {
                    case SelectedBy.Name:
                        _distributionDownload = Distributions.FirstOrDefault(a => a.Name == _bulletin && a.service == pJobSettings.SourceSection.ANPPlatformService);
                        break;
                    case SelectedBy.ClientFilename:
                    default:
                        _distributionDownload = Distributions.Where(a => a.ClientFilename == _bulletin && a.service == pJobSettings.SourceSection.ANPPlatformService).OrderByDescending(a => a.MetaPublishTime).FirstOrDefault();
                        break;
                }
            }

            if (_distributionDownload == null)
            {
                return;
            }

            // Checked only once a bulletin has been found; with no credentials at all the run
            // throws instead of downloading.
            var result = ValidateUserSettings();
            if (string.IsNullOrEmpty(result) == false)
            {
                throw new ExecuteComponentException(result);
            }

            EventMessages.Invoke(this, TypeEventMessage.DiagnosticMessage, "Gekozen distributie: " + _distributionDownload.MetaDistributionShortName + ", Publishtime: " + _distributionDownload.MetaPublishTime);

            // Must be set before Download, since the completed handler and CopyFromCache write
            // into its Files[0].
            _jobexecutedata = pJobExecuteData;
            result = Download(_distributionDownload);
            if (string.IsNullOrEmpty(result) == false)
            {
                throw new ExecuteComponentException(result);
            }

            // The record is added once per job id and afterwards only updated.
            var data = DownloadDataCollection.FirstOrDefault(a => a.JobId == pJobSettings.GeneralSection.Guid);
            if (data == null)
            {
                data = new DownloadData
                {
                    JobId = pJobSettings.GeneralSection.Guid
                };

                DownloadDataCollection.Add(data);
            }

            data.LatestDownload = DateTime.Now;
            // After a manual start, CheckStatus moves the stored publish time to the bulletin just
            // fetched, so the next poll does not report it again; its result is discarded.
            if (pJobExecuteData.StartTrigger == StartTrigger.Manual)
            {
                CheckStatus(out _);
            }
        }

        /// <summary>
        /// Fails only when key, username and password are all null or empty; any one of them
        /// passes.
        /// </summary>
        private string ValidateUserSettings()
        {
            if (string.IsNullOrEmpty(_apikey) && string.IsNullOrEmpty(_username) && string.IsNullOrEmpty(_password))
            {
                return "Geen API Key of gebruikersnaam/wachtwoord bekend.";
            }

            return null;
        }

        /// <summary>
        /// Returns a message only on cancel; download, size and write errors and a failed copy are
        /// thrown as ExecuteComponentException.
        /// </summary>
        private string Download(ANPPlatformDistibution pDistribution)
        {
            using (var wc = new WebClientExtended())
            {
                wc.DownloadProgressChanged += wc_DownloadProgressChanged;
                wc.DownloadDataCompleted += wc_DownloadDataCompleted;

                wc.Timeout = TimeSpan.FromSeconds(TIMEOUTSEC);

                EventMessages.Invoke(this, TypeEventMessage.DisplayEvent, "Downloaden audiobestand...0%");
                EventMessages.Invoke(this, TypeEventMessage.DiagnosticMessage, "Downloading file: " + pDistribution.ServerFilename);

                // Reset before each start, so a Cancel issued before this point has no effect on
                // this download.
                _busyhandledownload = true;
                _cancel = false;
                _exceptiondownload = null;

                string url = null;
                // A FileId from the schedule adds an id parameter; the API key is used when
                // present, otherwise username and password.
                if (string.IsNullOrWhiteSpace(pDistribution.FileId) == false)
                {
                    url = string.IsNullOrEmpty(_apikey) ? string.Format(audiofileWithIdUsername, GetServerHostname(pDistribution.service), pDistribution.ServerFilename, pDistribution.FileId, _username, _password) : string.Format(audiofileWithIdApikey, GetServerHostname(pDistribution.service), pDistribution.ServerFilename, pDistribution.FileId, _apikey);
                }
                else
                {
                    url = string.IsNullOrEmpty(_apikey) ? string.Format(audiofileUsername, GetServerHostname(pDistribution.service), pDistribution.ServerFilename, _username, _password) : string.Format(audiofileApikey, GetServerHostname(pDistribution.service), pDistribution.ServerFilename, _apikey);
                }
                
                try
                {
                    // The distribution is passed as user state so the completed handler can check
                    // the size and take the client filename.
                    wc.DownloadDataAsync(new Uri(url), pDistribution);

                    // Polls every 10 ms until the WebClient is idle and the completed handler has
                    // cleared _busyhandledownload, since the cache file is written in that
                    // handler; a Cancel from another thread is noticed on the next pass.
                    while (wc.IsBusy || _busyhandledownload)
                    {
                        Thread.Sleep(10);
                        if (_cancel)
                        {
                            wc.CancelAsync();
                            return "Afgebroken door gebruiker.";
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors raised while starting or waiting, such as an invalid URL, are
                    // reported the same way as handler errors below.
                    _exceptiondownload = ex;
                }
            }

            if (_exceptiondownload != null)
            {
                throw new ExecuteComponentException(_exceptiondownload.Message);
            }

            // Only reached when the handler stored the file without error, so the cache holds the
            // bulletin just downloaded.
            var exres = CopyFromCache();

            if (string.IsNullOrEmpty(exres) == false)
            {
                throw new ExecuteComponentException(exres);
            }
            return null;
        }

        /// <summary>
        /// Overwrites the run's temp file under key 0 of Files; a missing key or a file access
        /// error becomes the returned message instead of an exception.
        /// </summary>
        private string CopyFromCache()
        {
            try
            {
                File.Copy(_fullpathcachefile, _jobexecutedata.Files[0].TempFile, true);
                return null;
            }
            catch (Exception ex)
            {
                return "Kan audiobestand niet naar opslag kopieren. " + ex.Message;
            }
        }

        /// <summary>
        /// Progress reports stop once Cancel has been called.
        /// </summary>
        private void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (_cancel)
            {
                return;
            }

            EventMessages.Invoke(this ,TypeEventMessage.DisplayEvent, string.Format("Downloaden audiobestand...{0}%", e.ProgressPercentage.ToString()));
        }

        /// <summary>
        /// Runs when the WebClient finishes. After a cancel it returns at once, since Download has
        /// already returned.
        /// </summary>
        private void wc_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            if (_cancel)
            {
                return;
            }

            if (e.Error != null)
            {
                _exceptiondownload = e.Error;
                _busyhandledownload = false;
                return;
            }

            var distribution = (ANPPlatformDistibution) e.UserState;
            // The received byte count must equal the FileSize from the schedule; e.g. 524288
            // announced and 500000 received is rejected and no cache file is written.
            if (e.Result.Length != distribution.MetaFileSize)
            {
                _exceptiondownload = new ApplicationException("Audiobestand niet compleet gedownload.");
                _busyhandledownload = false;
                return;
            }

            EventMessages.Invoke(this, TypeEventMessage.DisplayEvent, "Opslaan audiobestand naar opslag...");
            try
            {
                // FileMode.Create replaces any earlier cache file of this job.
                using (var ms = new FileStream(_fullpathcachefile, FileMode.Create, FileAccess.Write))
                {
                    ms.Write(e.Result, 0, e.Result.Length);
                    ms.Close();
                }

                // Only the name part is kept, e.g. dir/bulletin.mp3 becomes bulletin.mp3.
                _jobexecutedata.Files[0].DestionationFile = Path.GetFileName(distribution.ClientFilename);
            }
            catch (Exception ex)
            {
                // Reported by Download, like a failed download.
                _exceptiondownload = ex;
            }
            // Cleared on success and on a write error alike, which releases Download's wait loop.
            _busyhandledownload = false;
        }
        /// <summary>
        /// Returns null on success or when the hold applies, otherwise the error text. The hold
        /// applies only when the shared list is non-empty and a successful read was recorded: after
        /// a read at 12:00:00 a call at 12:00:02 reuses the list, while one at 12:00:03 fetches
        /// again.
        /// </summary>
        private static string ReadDistributionData(string apikey, string username, string password, Services service)
        {
            if (Distributions.Any() && _holdReadBulletinsDateTime != DateTime.MinValue)
            {
                if((DateTime.Now - _holdReadBulletinsDateTime).TotalSeconds < 3)
                {   // Vasthouden op 3 seconden. Anders wordt anp te vaak aangesproken wat uitloopt op een timeout
                    return null;
                }
            }
            try
            {
                // On failure the shared list is replaced by whatever GetDistributionFromXml
                // returned, or emptied when that is null. The hold time is not updated in that case.
                Distributions = GetDistributionFromXml(string.IsNullOrEmpty(apikey) ? string.Format(audioproductionsUsername, GetServerHostname(service), username, password) : string.Format(audioproductionsApikey, GetServerHostname(service), apikey), service, out var fault) ?? new List<ANPPlatformDistibution>();
                if (fault)
                {
                    throw new ApplicationException("Niet gelukt op verbinding te maken met " + GetServerHostname(service));
                }
                // Set only after a read without fault, so failed reads never start a hold.
                _holdReadBulletinsDateTime = DateTime.Now;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            return null;
        }

        /// <summary>
        /// Lists bulletins without touching the shared list or the hold time. Returns null with a
        /// message when both key and username are blank; on a fault the message is set and the list
        /// may be null or hold the bulletins parsed before the failure.
        /// </summary>
        public static List<ANPPlatformDistibution> Bulletins(string apikey, string username, string password, Services service, out string errormessage)
        {
            errormessage = null;
            if (string.IsNullOrWhiteSpace(apikey) && string.IsNullOrWhiteSpace(username))
            {
                errormessage = "Er is geen API key of gebruikersnaam ingevoerd.";
                return null;
            }
            List<ANPPlatformDistibution> distributions = GetDistributionFromXml(string.IsNullOrEmpty(apikey) ? string.Format(audioproductionsUsername, GetServerHostname(service), username, password) : string.Format(audioproductionsApikey, GetServerHostname(service), apikey), service, out var fault);
            if (fault)
            {
                errormessage = "Het ophalen van type bulletins lukt niet. Controleer API sleutel of gebruikersnaam. ";
            }
            return distributions;
        }

        /// <summary>
        /// Reads every Bulletin element below the root. The name attribute, MetaData with Name,
        /// DistributionShortName, FileSize and Reader, and File with ClientFilename, ServerFilename
        /// and ServerPath are required, and a missing one throws and sets fault. The list is
        /// created after the XML loads, so a connection or parse error returns null while a bad
        /// bulletin returns the ones before it.
        /// </summary>
        private static List<ANPPlatformDistibution> GetDistributionFromXml(string url, Services service, out bool fault)
        {
            fault = false;
            List<ANPPlatformDistibution> distributions = null;
            try
            {
                using (WebClientExtended wc = new WebClientExtended())
                {
                    wc.Timeout = TimeSpan.FromSeconds(5);
                    XDocument doc;
                    // Closing the reply frees its connection, also when it is no XML.
                    using (var reply = wc.OpenRead(url))
                    {
                        doc = XDocument.Load(reply);
                    }
                    distributions = new List<ANPPlatformDistibution>();


                    foreach (var distribution in doc.Root.Descendants("Bulletin"))
                    {
                        var p = new ANPPlatformDistibution
                        {
                            id = Guid.NewGuid(),
                            service = service,
                            Name = distribution.Attributes("name").First().Value
                        };
                        var metaData = distribution.Descendants().First(a => a.Name == "MetaData");
                        p.MetaName = metaData.Descendants().First(a => a.Name == "Name").Value;
                        var publishtime = metaData.Descendants().FirstOrDefault(a => a.Name == "PublishTime");
                        if (publishtime != null)
                        {
                            // Turns the compact form yyyyMMddTHHmmss into yyyy-MM-ddTHH:mm:ss;
                            // each insert shifts the later positions, so the indexes 4, 7, 13 and
                            // 16 land between year, month, day, hour, minute and second.
                            var s = publishtime.Value.Insert(4, "-").Insert(7, "-").Insert(13, ":").Insert(16, ":");
                            p.MetaPublishTime = DateTime.Parse(s);
                        }
                        else
                        {
                            // A missing PublishTime gets a fixed fallback date, so all such
                            // bulletins compare equal in CheckStatus and in the publish-time
                            // ordering.
                            p.MetaPublishTime = new DateTime(2019, 1, 1);
                        }
                        p.MetaDistributionShortName = metaData.Descendants().First(a => a.Name == "DistributionShortName").Value;
                        p.MetaFileSize = long.Parse(metaData.Descendants().First(a => a.Name == "FileSize").Value);
                        p.MetaReader = metaData.Descendants().First(a => a.Name == "Reader").Value;

                        var file = distribution.Descendants().First(a => a.Name == "File");
                        p.ClientFilename = file.Descendants().First(a => a.Name == "ClientFilename").Value;
                        p.ServerFilename = file.Descendants().First(a => a.Name == "ServerFilename").Value;
                        p.ServerPath = file.Descendants().First(a => a.Name == "ServerPath").Value;
                        // Optional; null leads Download to the URL without an id.
                        p.FileId = file.Descendants().FirstOrDefault(a => a.Name == "FileId")?.Value;
                        distributions.Add(p);
                    }
                }
            }
            catch (Exception)
            {
                fault = true;
            }

            return distributions;
        }

        /// <summary>
        /// An app setting per service overrides the built-in host; it is trimmed, and a blank value
        /// counts as absent.
        /// </summary>
        private static string GetServerHostname(Services service)
        {
            switch (service)
            {
                case Services.ANP:
                    if(string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["ANP.Server"]) == false)
                    {
                        return ConfigurationManager.AppSettings["ANP.Server"].Trim();
                    }
                    return "https://radiodist.anp.nl";
                case Services.ANWB:
                    if (string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["ANWB.Server"]) == false)
                    {
                        return ConfigurationManager.AppSettings["ANWB.Server"].Trim();
                    }
                    return "https://anwb-dist.audioplatform.nl";
                default:
                    throw new ArgumentOutOfRangeException(nameof(service), service, null);
            }
        }

        /// <summary>
        /// MinValue when the job has not completed a download in this process.
        /// </summary>
        public static DateTime GetLatestDownloadTime(Guid JobId)
        {
            var data = DownloadDataCollection.FirstOrDefault(a => a.JobId == JobId);
            if (data == null)
            {
                return DateTime.MinValue;
            }
            return data.LatestDownload;
        }

        private static DateTime Readtimestamp(string ApiKey, string username, string password, Services service, out string error)
        {
            error = null;
            var t = DateTime.MinValue;
            var attempts = 0;
            // Retries twice, a second apart, while the response is empty or the request throws
            // before any text arrives; then the exception text is the error. A non-empty reply
            // that does not parse ends the loop with its text as the error.
            while (true)
            {
                var url = string.IsNullOrEmpty(ApiKey) ? string.Format(lastaudioproductiontimestampUsername, GetServerHostname(service), username, password) : string.Format(lastaudioproductiontimestampApikey, GetServerHostname(service), ApiKey);
                using (var wc = new WebClient())
                {
                    string result = null;
                    try
                    {
                        result = wc.DownloadString(url);
                        // The T in the pattern is matched literally; the reply must have exactly
                        // this shape to parse.
                        t = DateTime.ParseExact(result, "yyyyMMddTHHmmss", new System.Globalization.CultureInfo("nl-NL"));
                        break;
                    }
                    catch (Exception ex)
                    {
                        // attempts reaches 3 on the third failure, so there are at most three
                        // requests.
                        if (string.IsNullOrEmpty(result) && ++attempts < 3)
                        {
                            Thread.Sleep(1000);
                            continue;
                        }
                        var sb = new StringBuilder();
                        // Splitting on each newline character leaves empty pieces between CR and
                        // LF; those, lines starting with Content-type and lines starting with the
                        // zero timestamp pattern are dropped and the rest joined with spaces.
                        foreach (var line in (string.IsNullOrEmpty(result) ? ex.Message : result).Split(Environment.NewLine.ToCharArray()))
                        {
                            if (line.Length > 0 && line.StartsWith("Content-type") == false && line.StartsWith("00000000T000000") == false)
                            {
                                sb.Append(line + " ");
                            }
                        }
                        error = sb.ToString();
                        break;
                    }
                }
            }
            // MinValue whenever error is set.
            return t;
        }
  /// <summary>
  /// Also used by Init, so outside callers get the same path the download writes to.
  /// </summary>
  public static string GetCacheFile(Guid JobId)
        {
            return Path.Combine(ApplicationConfiguration.CacheDirectory, JobId.ToString() + "_" + CACHEFILE.Replace("{VERSION}", ApplicationConfiguration.VersionDescription));
        }

        /// <summary>
        /// Read by Download's wait loop and the WebClient handlers; it only affects a download
        /// already started.
        /// </summary>
        public void Cancel()
        {
            _cancel = true;
        }

        /// <summary>
        /// Set only by CheckStatus.
        /// </summary>
        public string LatestError { get; private set; }

        public bool IsDisposed
        {
            get { return _isdisposed; }
        }

        /// <summary>
        /// Repeated calls return early; the only effect is the flag read by IsDisposed.
        /// </summary>
        public void Dispose()
        {
            if (IsDisposed )
            {
                return;
            }

            _isdisposed = true;
        }

        public class DownloadData
        {
            public DateTime LatestDownload { get; set; }
            public Guid JobId { get; set; }
        }
    }
}
