/*
 * Fetches a job's audio file by the route the job settings choose: an XML description resolved to
 * another route, a source template class created by its type name, HTTP through a WebClient, FTP
 * or SFTP, or a local or network path; the HTTP, FTP, SFTP and local routes write to the TempFile
 * of the first Files entry. Execute runs synchronously, polling or blocking until handlers or
 * callbacks set _status or _ftpException. It throws ExecuteComponentException on failure, or
 * CancelExecption once Cancel has set _cancel. Messages go through EventMessageFromComponentEvent,
 * which is raised without a null check, so a handler must be attached first.
 */
using System;
using System.Net;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Net.Security;
using System.Diagnostics;
using System.Threading;

namespace JalleRio.ZendeNia.Lib.Job.Execution.ExecuteComponent
{
    /// <summary>
    /// Execution component for download audio file
    /// </summary>
    public class SourceComponent : IExecuteComponent, IDisposable
    {
        /// <summary>
        /// Busy is set just before a transfer starts and is what the HTTP wait loop polls on. The
        /// other three values are end states set by the callbacks or the branches, and Execute
        /// turns them into a return, an ExecuteComponentException or a CancelExecption.
        /// </summary>
        public enum DownloadStatus
        {
            Busy,
            FinishWithoutError,
            FinishedWithError,
            Cancelled
        }

        /// <summary>
        /// Eventhandler message from source component to caller
        /// </summary>
        public event EventMessageFromExecutingCompDelegate EventMessageFromComponentEvent;

        /// <summary>
        /// Location of the audio file. It starts empty and the XML branch fills it. The HTTP, FTP
        /// and local branches fall back to their configured location only while it is still empty,
        /// so a location from the XML takes precedence. The FTP branch later replaces it with the
        /// remote path.
        /// </summary>
        private string _sourcelocation = string.Empty;
        private string _errormessage = string.Empty;
        private DateTime _startdownload = DateTime.MinValue;
        /// <summary>
        /// Set only after a complete local copy, to the source path; LocalRemoveAudioFile deletes
        /// the file it names.
        /// </summary>
        private string _localfiletoremove = string.Empty;
        /// <summary>
        /// Validity end read from the XML by the XML branch and exposed through IsValideUntil; for
        /// other sources it keeps MinValue unless set through the property.
        /// </summary>
        private DateTime _isvalideuntil = DateTime.MinValue;

        private bool _isdisposed = false;
        private Setting.JobSettings _jobsettings;
        /// <summary>
        /// Set by Cancel, possibly from another thread. It is polled by the wait loops in Execute
        /// and by the FTP read loop in BeginOpenReadCallback.
        /// </summary>
        private bool _cancel;
        private JobExecutionData _jobexecutedata;
        /// <summary>
        /// Outcome of the current transfer, written by the branches of Execute and by
        /// _client_DownloadFileCompleted on the WebClient's thread.
        /// </summary>
        private DownloadStatus _status;
        /// <summary>
        /// Kilobytes per second, computed as bytes moved divided by _downloadtime (the seconds
        /// since _startdownload), divided again by 1024.
        /// </summary>
        private double _kbs;
        private double _downloadtime;
        private Uri _uri;
        /// <summary>
        /// WebClient of the HTTP route, kept in a field so Dispose can release it.
        /// </summary>
        private WebClient _client;
        private bool _ftpcancelgiven;
        /// <summary>
        /// Remote size from GetFileSize, or 0 when the server gave none; BeginOpenReadCallback uses
        /// it as the buffer size of the output file.
        /// </summary>
        private long _ftplengthoffile;
        /// <summary>
        /// Exception caught in an FTP callback. Callbacks run on another thread and cannot throw to
        /// Execute, so they store it here and Execute rethrows it after WaitOne returns.
        /// </summary>
        private Exception _ftpException;

        /// <summary>
        /// One event per instance, so parallel jobs do not release each other. Each FTP step calls
        /// Reset, starts the Begin call and then blocks on WaitOne until its callback calls Set.
        /// </summary>
        private ManualResetEvent m_reset = new(false);

        /// <summary>
        /// Constructor
        /// </summary>
        public SourceComponent()
        {
        }

        /// <summary>
        /// Start the execution
        /// </summary>
        /// <param name="Jobsetting">Settings of the job</param>
        /// <param name="pJobExecuteData">Execution data of the job</param>
        public void Execute(ref Setting.JobSettings Jobsetting, JobExecutionData pJobExecuteData)
        {
            // Kept in fields because the HTTP completion handler and the FTP callbacks read them
            // from other threads.
            _jobsettings = Jobsetting;
            _jobexecutedata = pJobExecuteData;
            // Cleared on each run; within this class only the XML branch sets it again, when the
            // XML names no audio file.
            NotValid = false;
            Setting.Section.SourceEnum type = _jobsettings.SourceSection.Source;

            #region XML
            //XML, determine the source of the audio file
            if (type == Setting.Section.SourceEnum.XML)
            {
                DateTime timestampxmlfile;

                // ReadXMLDataOfJob fills the location and the validity end, and on failure the
                // error text that goes into the exception.
                if (!GeneralFunctions.ReadXMLDataOfJob(_jobsettings, out _sourcelocation, out timestampxmlfile, out _isvalideuntil, out _errormessage))
                {
                    throw new ExecuteComponentException($"Inlezen XML gegevens mislukt. {_errormessage}");
                }

                // An empty location is not an error: NotValid and NotValidMessage report it, and
                // Execute returns without fetching anything. The caller must therefore check
                // NotValid.
                if (string.IsNullOrEmpty(_sourcelocation))
                {
                    NotValidMessage = "Er is geen audiobestand in het XML bestand gevonden.";
                    NotValid = true;
                    return;
                }

                // The form of the location decides the route. An ftp: prefix goes to FTP, any http
                // prefix (https included) goes to HTTP, and an existing file path goes to the
                // local route. Anything else is treated as a path relative to the XML file on the
                // web server.
                if (_sourcelocation.StartsWith("ftp:", StringComparison.CurrentCultureIgnoreCase))
                {
                    type = Setting.Section.SourceEnum.FTP;
                }
                else if (_sourcelocation.StartsWith("http", StringComparison.CurrentCultureIgnoreCase))
                {
                    type = Setting.Section.SourceEnum.HTTP;
                }
                else
                {
                    if (File.Exists(_sourcelocation))
                    {
                        type = Setting.Section.SourceEnum.LocalNetwork;
                    }
                    else
                    {
                        type = Setting.Section.SourceEnum.HTTP;
                        // XmlUrl is cut after its last slash and the location is appended: for an
                        // XmlUrl ending in /feeds/list.xml and a location news.mp3, the result
                        // ends in /feeds/news.mp3. With no slash in XmlUrl, LastIndexOf gives -1,
                        // the cut keeps nothing and the location is used as it is.
                        _sourcelocation = _jobsettings.SourceSection.XmlUrl.Substring(0, _jobsettings.SourceSection.XmlUrl.LastIndexOf('/')+1) + _sourcelocation;
                    }
                }

                // Reassigning type lets the same call continue into the HTTP, FTP or local branch
                // further down, because the branches are separate if blocks rather than else-if.
                EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage, $"Gevonden audiobestand locatie in XML [{type}]: {_sourcelocation}");
            }
            #endregion XML

            #region Template
            //Source execution is a template
            if (type == Setting.Section.SourceEnum.Template)
            {
                EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage, "Bron is een template.");

                // If the template list cannot be loaded, the service's ErrorMessage is put into
                // the exception.
                if (!Services.SourcesTemplates.LoadDataFromWebServices(true))
                {
                    throw new ExecuteComponentException($"Ophalen bron templates mislukt. Systeem melding: {Services.SourcesTemplates.ErrorMessage}");
                }

                // Looks up the template by the job's TemplateId; a missing entry and one marked
                // not available both end the run with the same message.
                DataClasses.SourceType src = Services.SourcesTemplates.AvailableSources.Where(x => x.Id.Equals(_jobsettings.SourceSection.TemplateId)).FirstOrDefault();

                if (src == null || !src.Available)
                {
                    throw new ExecuteComponentException($"De bron gegevens van de audioleverancier zijn niet meer beschikbaar. Configureer de opdracht voor meer informatie.");
                }


                EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage, $"Bron: {src.Name}");
                // The class is resolved from its type name string at runtime. GetType returns null
                // when the name cannot be resolved, for example when its assembly is not present,
                // and the template's own message is thrown in that case.
                Type sourceclasstype = System.Type.GetType(src.ClassDefinitionRuntime);

                if (sourceclasstype == null)
                {
                    throw new ExecuteComponentException(src.MessageWhenAssemblyNotAvailable);
                }

                using Interfaces.ISourceTemplate instance = (Interfaces.ISourceTemplate)Activator.CreateInstance(sourceclasstype, new object[] { _jobsettings });
                // Messages from the template are forwarded with this component as sender. The
                // handler is removed again below only on success, while the using declaration
                // disposes the instance either way.
                instance.EventMessages += runningobj_EventMessages;

                try
                {
                    // Wrapping instance.Execute in a delegate lets BeginInvoke run it on another
                    // thread, so this thread can poll for cancellation while it runs.
                    Action<Setting.JobSettings, JobExecutionData> fx = ((Setting.JobSettings pJobsettings, JobExecutionData pExecuteData) => instance.Execute(pJobsettings, pExecuteData));

                    bool boolcancelgiven = false;
                    IAsyncResult result = fx.BeginInvoke((Setting.JobSettings)_jobsettings, _jobexecutedata, null, null);

                    // Polls every 10 ms. The first poll that sees _cancel calls the template's
                    // Cancel, only once, and the loop keeps waiting until the template has
                    // actually returned.
                    while (!result.IsCompleted)
                    {
                        Thread.Sleep(10);
                        if (_cancel)
                        {
                            if (!boolcancelgiven)
                            {
                                instance.Cancel();
                                boolcancelgiven = true;
                            }
                        }
                    }

                    // A cancel takes priority over any result or error of the template.
                    if (_cancel)
                    {
                        throw new CancelExecption();
                    }
                    // Rethrows what the template threw, so its message ends the try.
                    fx.EndInvoke(result);

                    // Templates may fill several files; the DestionationFile of the first entry
                    // becomes the source file name. With no files, FilenameSource is left
                    // unchanged.
                    if (_jobexecutedata.Files.Count > 0)
                    {
                        //First filename is source filename
                        _jobexecutedata.FilenameSource = _jobexecutedata.Files.First().Value.DestionationFile;
                    }
                }
                catch (CancelExecption ce)
                {
                    // Cancellation and component errors pass through as they are. Every other
                    // exception, including one rethrown by EndInvoke, is wrapped with its message.
                    throw ce;
                }
                catch (ExecuteComponentException eee)
                {
                    throw eee;
                }
                catch (Exception ex)
                {
                    throw new ExecuteComponentException($"Uitvoeren van bron mislukt. {ex.Message}");
                }


                instance.EventMessages -= runningobj_EventMessages;
            }
            #endregion Template


            #region HTTP
            //Source is via HTTP
            if (type == Setting.Section.SourceEnum.HTTP)
            {
                EventMessageFromComponentEvent(this, TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage, "Downloaden audiobestand...");

                try
                {
                    // ServerCertificateValidationCallback is process-wide, so removing before
                    // adding keeps exactly one registration of this handler however many times
                    // Execute runs.
                    ServicePointManager.ServerCertificateValidationCallback -= ValidateServerCertificate;
                    ServicePointManager.ServerCertificateValidationCallback += ValidateServerCertificate;

                    // Without a location from the XML, the job's configured HTTPUrl is used.
                    if (string.IsNullOrEmpty(_sourcelocation))
                    {
                        _sourcelocation = _jobsettings.SourceSection.HTTPUrl!;
                    }

                    // The location goes through FormatName with the execution time before being
                    // parsed as a Uri; a malformed result becomes a component error carrying the
                    // parser's message.
                    string uristring = GeneralFunctions.FormatName(_jobsettings, null, _sourcelocation, _jobexecutedata.TimeExecute);

                    EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage, $"Downloaden bij bron HTTP: {uristring}");

                    try
                    {
                        _uri = new Uri(uristring);
                    }
                    catch (UriFormatException ufe)
                    {
                        throw new ExecuteComponentException($"URL onjuist. Systeem melding: {ufe.Message}");
                    }

                    // The file name is the text after the last slash of the unformatted location,
                    // e.g. news.mp3 for .../audio/news.mp3. With no slash, IndexOf gives -1 and
                    // the whole location is kept.
                    _jobexecutedata.FilenameSource = _sourcelocation.Substring(_sourcelocation.LastIndexOf("/") + 1);

                    // Both handlers are attached before DownloadFileAsync starts, since the
                    // completion handler is what ends the wait loop below.
                    _client = new Classes.WebClientExtended();
                    _client.DownloadFileCompleted += _client_DownloadFileCompleted;
                    _client.DownloadProgressChanged += client_DownloadProgressChanged;

                    if (_jobsettings.SourceSection.HTTPAutorisation)
                    {
                        NetworkCredential loginnetwork = new(_jobsettings.SourceSection.HTTPAutorisationUsername, _jobsettings.SourceSection.HTTPAutorisationPassword);

                        CredentialCache credentials = new();

                        // The credentials are registered for this exact Uri with the basic scheme.
                        // Without authorisation, the client sends the process's default
                        // credentials.
                        credentials.Add(_uri, "basic", loginnetwork);
                        _client.Credentials = credentials;
                    }
                    else
                    {
                        _client.UseDefaultCredentials = true;
                    }

                    // _startdownload is the zero point for the speed shown by
                    // client_DownloadProgressChanged.
                    _startdownload = DateTime.Now;
                    _status = DownloadStatus.Busy;
                    // Writes into the TempFile of the first Files entry, so the execution data
                    // must contain at least one file.
                    _client.DownloadFileAsync(_uri, _jobexecutedata.Files[0].TempFile);

                    bool boolcancelgiven = false;
                    // Waits until _client_DownloadFileCompleted moves _status off Busy. A cancel
                    // calls CancelAsync once, after which the completion handler reports Cancelled
                    // and the loop ends.
                    while (_status == DownloadStatus.Busy)
                    {
                        if (_cancel)
                        {
                            if (!boolcancelgiven)
                            {
                                _client.CancelAsync();
                                boolcancelgiven = true;
                            }
                        }

                        System.Threading.Thread.Sleep(10);
                    }

                    // Only an error stops here. A Cancelled download carries on and is turned into
                    // CancelExecption after the finally block.
                    if (_status == DownloadStatus.FinishedWithError)
                    {
                        throw new ExecuteComponentException(_errormessage);
                    }



                    // The source timestamp is the last write time of the downloaded temporary file
                    // on this machine.
                    _jobexecutedata.TimestampSourceFile = new FileInfo(_jobexecutedata.Files[0].TempFile).LastWriteTime;
                }
                catch (ExecuteComponentException eee)
                {
                    // Errors already in component form pass through; all others are wrapped with
                    // their message.
                    throw eee;
                }
                catch (Exception ex)
                {
                    throw new ExecuteComponentException($"Downloaden mislukt. {ex.Message}");
                }
                finally
                {
                    // Runs on every exit: CancelAsync stops a transfer that may still be running
                    // after an exception, then the client is disposed.
                    if (_client != null)
                    {
                        _client.CancelAsync();
                        _client.Dispose();
                    }
                }

                // Checked after the finally block so the client is released before a cancelled run
                // ends.
                if (_cancel)
                {
                    throw new CancelExecption();
                }
            }
            #endregion HTTP

            #region FTP
            if (type == Setting.Section.SourceEnum.FTP)
            {
                EventMessageFromComponentEvent(this, TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage, "Downloaden audiobestand...");
                // Both are reset because the callbacks of an earlier run on this instance may have
                // left a size or an exception behind.
                _ftplengthoffile = 0;
                _ftpException = null;
                // Starts at 21 for FTP, or 22 for SFTP; a port in the URL or the host name below
                // can still replace it.
                int port = 21;

                if (_jobsettings.SourceSection.FTPConnectionType == "SFTP")
                {
                    port = 22;
                }

                string hostname = _jobsettings.SourceSection.FTPHostname;
                string username = _jobsettings.SourceSection.FTPUsername;
                string password = _jobsettings.SourceSection.FTPPassword;

                // Without a location from the XML, the job's FTPFile is used.
                if (string.IsNullOrEmpty(_sourcelocation))
                {
                    _sourcelocation = _jobsettings.SourceSection.FTPFile;
                }

                // A location from the XML is a whole ftp:// address and replaces the job's own.
                bool fromxml = _jobsettings.SourceSection.Source == Setting.Section.SourceEnum.XML;
                // A location from the XML is always parsed as a URL. Otherwise the job's FTPType
                // chooses between the URL in FTPRFC1738 and the separate host fields.
                Setting.Section.FTPTypeEnum ftptype = fromxml ? Setting.Section.FTPTypeEnum.Rfc1738 : _jobsettings.SourceSection.FTPType;
                string rfc1738 = fromxml ? _sourcelocation : _jobsettings.SourceSection.FTPRFC1738;
                
                // Taken before the location is parsed, so it is the last path segment of the full
                // address or of the configured file.
                _jobexecutedata.FilenameSource = Path.GetFileName(_sourcelocation);

                if (ftptype == Setting.Section.FTPTypeEnum.Rfc1738)
                {
                    //Determine hostname, port, remotefilename, username and password
                    Uri ftpuri = null;

                    try
                    {
                        ftpuri = new Uri(rfc1738);
                        
                        // Values in the URL replace the configured ones. For user info user:pw the
                        // username becomes user and the password pw; without a colon only the
                        // username changes.
                        if (!string.IsNullOrEmpty(ftpuri.UserInfo))
                        {
                            // extract user and password
                            string[] userInfo = ftpuri.UserInfo.Split(':');
                            username = userInfo[0];

                            if (userInfo.Length > 1)
                            {
                                password = userInfo[1];
                            }
                        }

                        if (!string.IsNullOrEmpty(ftpuri.Host))
                        {
                            // extract hostname
                            hostname = ftpuri.Host;
                        }

                        // Uri.Port gives the scheme's default when none is written, 21 for ftp,
                        // and -1 when the scheme has no default, which this check skips.
                        if (ftpuri.Port > 0)
                        {
                            // extract port
                            port = ftpuri.Port;
                        }

                        // From here on the location is only the path part of the URL, which is
                        // what the clients receive as the remote file.
                        _sourcelocation = ftpuri.LocalPath;
                    }
                    catch (UriFormatException)
                    {
                        // When the URL cannot be parsed, the configured host settings are used
                        // instead, through the ByHost handling below.
                        ftptype = Setting.Section.FTPTypeEnum.ByHost;
                    }

                }

                if (ftptype == Setting.Section.FTPTypeEnum.ByHost)
                {
                    //Determine port in hostname
                    hostname = hostname.ToLower().Replace("ftp://", "");
                    if (hostname.IndexOf(":") > -1)
                    {
                        string[] hostsplit = hostname.Split(':');
                        hostname = hostsplit[0];
                        if (!int.TryParse(hostsplit[1], out port))
                        {
                            throw new ExecuteComponentException($"Kan portnummer voor FTP niet bepalen. Controleer FTP gegevens.");
                        }
                    }

                    // A single trailing slash or backslash is cut from the host name.
                    if (hostname.EndsWith("/") || hostname.EndsWith("\\"))
                    {
                        hostname = hostname.Substring(0, hostname.Length - 1);
                    }

                    _sourcelocation = GeneralFunctions.FormatName(_jobsettings, null, _sourcelocation, _jobexecutedata.TimeExecute);
                }


                // The remote path goes through FormatName with the execution time before it is
                // used.
                _sourcelocation = GeneralFunctions.FormatName(_jobsettings, null, _sourcelocation, _jobexecutedata.TimeExecute);

                EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage, $"Downloaden bij bron: {_sourcelocation} (port {port.ToString()}), type: {_jobsettings.SourceSection.FTPConnectionType}");
                          
                // Plain FTP, FTPES and FTPS go through System.Net.FtpClient; SFTP goes through the
                // Renci.SshNet SftpClient in the else branch.
                if (_jobsettings.SourceSection.FTPConnectionType != "SFTP")
                {
                    if (Configuration.ApplicationConfiguration.FTPLogEnabled)
                    {
                        // With FTP logging on in the configuration, the library's trace output is
                        // written to FTPLog.txt in the log directory.
                        System.Net.FtpClient.FtpTrace.AddListener(new TextWriterTraceListener(Path.Combine(Configuration.ApplicationConfiguration.LogFilesDirectory, "FTPLog.txt")));
                    }

                    System.Net.FtpClient.FtpClient clientftp = new();
                    clientftp.Host = hostname;
                    clientftp.Port = port;
                    clientftp.Credentials = new NetworkCredential(username, password);
                    // The configured TimeSpan is converted to whole milliseconds for both the
                    // connect and the read timeout.
                    clientftp.ConnectTimeout = (int)Configuration.ApplicationConfiguration.FTPTimeout.TotalMilliseconds;
                    clientftp.ReadTimeout = (int)Configuration.ApplicationConfiguration.FTPTimeout.TotalMilliseconds;
                    clientftp.SocketKeepAlive = Configuration.ApplicationConfiguration.FTPServerWakeupIntervalEnabled;
                    // Encryption is used only with the host-fields route and connection type FTPES
                    // or FTPS; a URL-based connection stays unencrypted. FTPES maps to explicit
                    // and FTPS to implicit encryption.
                    clientftp.DataConnectionEncryption = ftptype == Setting.Section.FTPTypeEnum.ByHost && (_jobsettings.SourceSection.FTPConnectionType == "FTPES" || _jobsettings.SourceSection.FTPConnectionType == "FTPS");

                    if (clientftp.DataConnectionEncryption)
                    {
                        if (_jobsettings.SourceSection.FTPConnectionType == "FTPES")
                        {
                            clientftp.EncryptionMode = System.Net.FtpClient.FtpEncryptionMode.Explicit;
                        }
                        else
                        {
                            clientftp.EncryptionMode = System.Net.FtpClient.FtpEncryptionMode.Implicit;
                        }
                    }


                    // A configured data connection mode replaces the client's own default, which
                    // the log records as AutoPassive.
                    if (Configuration.ApplicationConfiguration.FTPMode.HasValue)
                    {
                        //When ftp mode is determined in configuration. Use the mode from the configuration file
                        EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage, $"FTP mode: {Configuration.ApplicationConfiguration.FTPMode.Value.ToString()}");
                        clientftp.DataConnectionType = Configuration.ApplicationConfiguration.FTPMode.Value;
                    }
                    else
                    {
                        EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage, $"FTP mode: AutoPassive");
                    }

                    try
                    {
                        //Connecting to ftp server
                        EventMessageFromComponentEvent(this, TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage, "Verbinding maken met FTP server.");
                        // Reset comes before Begin so that a Set left from an earlier step cannot
                        // release WaitOne early. WaitOne blocks until ConnectCallback calls Set,
                        // whether or not the connection worked, so a cancel given meanwhile is
                        // only seen after it returns.
                        m_reset.Reset();
                        clientftp.BeginConnect(new AsyncCallback(ConnectCallback), clientftp);
                        m_reset.WaitOne();

                        if (_cancel)
                        {
                            clientftp.Dispose();
                            clientftp = null;
                            throw new CancelExecption();
                        }

                        // ConnectCallback stores a connect error instead of throwing it. Rethrown
                        // here, it is caught below, where the client is disposed and the message
                        // wrapped.
                        if (_ftpException != null)
                        {
                            throw _ftpException;
                        }
                    }
                    catch (CancelExecption ce)
                    {
                        throw ce;
                    }
                    catch (Exception ex)
                    {
                        clientftp.Dispose();
                        clientftp = null;
                        throw new ExecuteComponentException(ex.Message);
                    }

                    //Check file exists
                    try
                    {
                        // A missing file throws inside this try, so the catch below disposes the
                        // client and wraps the message again.
                        if (!clientftp.FileExists(_sourcelocation))
                        {
                            throw new ExecuteComponentException($"Bestand op FTP server is niet gevonden. {_sourcelocation}");
                        }
                    }
                    catch (Exception ex)
                    {
                        clientftp.Dispose();
                        clientftp = null;
                        throw new ExecuteComponentException(ex.Message);
                    }

                    //Put filesize to variable
                    try
                    {
                        // A server that cannot report the size leaves the reset value 0; a size
                        // below 1 is then reported as unknown and the download goes on.
                        _ftplengthoffile = clientftp.GetFileSize(_sourcelocation);
                    }
                    catch
                    {
                    }

                    if (_ftplengthoffile < 1)
                    {
                        EventMessageFromComponentEvent(this, TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage, "Het bestandsgrootte kan niet worden bepaald (informatie wordt niet door FTP server beschikbaar gesteld). Er is geen status beschikbaar gedurende het downloaden.");
                    }
                    else
                    {
                        _startdownload = DateTime.Now;
                    }

                    //Put timestamp to variable
                    try
                    {
                        // A missing timestamp is reported but does not stop the download.
                        _jobexecutedata.TimestampSourceFile = clientftp.GetModifiedTime(_sourcelocation);
                    }
                    catch
                    {
                        EventMessageFromComponentEvent(this, TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage, "Tijdstempel van bestand kan niet door FTP worden afgegeven.");
                    }

                    _startdownload = DateTime.Now;
                    _status = DownloadStatus.Busy;

                    try
                    {
                        //Startdownload
                        m_reset.Reset();
                        // BeginOpenReadCallback does the whole copy into the temp file on the
                        // callback thread. This thread waits on m_reset until the copy finishes,
                        // fails or stops for a cancel.
                        clientftp.BeginOpenRead(_sourcelocation, new AsyncCallback(BeginOpenReadCallback), clientftp);
                        m_reset.WaitOne();

                        // After a cancel, the partly written temp file is deleted with deletion
                        // errors ignored, and the status becomes Cancelled; that status turns into
                        // CancelExecption after the session is closed.
                        if (_cancel)
                        {
                            if (File.Exists(_jobexecutedata.Files[0].TempFile))
                            {
                                try
                                {
                                    File.Delete(_jobexecutedata.Files[0].TempFile);
                                }
                                catch { }
                            }

                            _status = DownloadStatus.Cancelled;
                        }
                        else
                        {
                            if (_ftpException != null)
                            {
                                throw _ftpException;
                            }

                            // Busy here means the callback returned without storing an exception,
                            // so the download counts as complete.
                            if (_status == DownloadStatus.Busy)
                            {
                                _status = DownloadStatus.FinishWithoutError;
                                EventMessageFromComponentEvent(this, TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage, "Downloaden audiobestand gereed.");
                            }

                            _jobexecutedata.Files[0].DestionationFile = Path.GetFileName(_sourcelocation);
                        }
                    }
                    catch (System.Net.FtpClient.FtpException ftpe)
                    {
                        // Library FTP errors, including one rethrown from the callback, become a
                        // component error with their message.
                        _status = DownloadStatus.FinishedWithError;
                        throw new ExecuteComponentException($"Downloaden audiobestand mislukt. {ftpe.Message}.");

                    }
                    catch (Exception ex)
                    {
                        // Other errors are wrapped unless _ftpcancelgiven is set. When it is set,
                        // the exception is dropped and the status check after this block decides
                        // the outcome.
                        if (!_ftpcancelgiven)
                        {
                            throw new ExecuteComponentException($"Downloaden audiobestand mislukt. {ex.Message}.");
                        }
                    }
                    finally
                    {
                        #region Closing FTP session
                        // The session is closed on every exit: Disconnect only while still
                        // connected, then Dispose. Any error while closing is ignored so that it
                        // cannot replace the outcome.
                        if (clientftp != null)
                        {
                            try
                            {
                                if (clientftp.IsConnected)
                                {
                                    try
                                    {
                                        clientftp.Disconnect();
                                    }
                                    catch
                                    {
                                    }
                                }

                                clientftp.Dispose();
                                clientftp = null;
                            }
                            catch
                            {
                            }
                        }
                        #endregion
                    }
                }
                else
                {
                    #region SFTP session

                    // The connection offers password authentication plus a private-key method
                    // named rsa.key with an empty key file list; the using block disposes the
                    // client.
                    using (Renci.SshNet.SftpClient clientsftp = new(new Renci.SshNet.ConnectionInfo(hostname, port, username, new Renci.SshNet.PasswordAuthenticationMethod(username, password), new Renci.SshNet.PrivateKeyAuthenticationMethod("rsa.key", Array.Empty<Renci.SshNet.PrivateKeyFile>()))))
                    {
                        EventMessageFromComponentEvent(this, TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage, "Verbinding maken met server (SFTP)...");
                        // The host key is passed as key type plus the Base64 key under host:port,
                        // and the connection is trusted only when ValidateHostKey accepts it.
                        clientsftp.HostKeyReceived += (sender, e) => e.CanTrust = ValidateHostKey($"{hostname}:{port}", e.HostKeyName + " " + Convert.ToBase64String(e.HostKey));

                        try
                        {
                            // A failed connect, including a rejected host key, ends the run with
                            // the library's message.
                            clientsftp.Connect();
                        }
                        catch (Exception ex)
                        {
                            throw new ExecuteComponentException(ex.Message);
                        }

                        try
                        {
                            Renci.SshNet.Sftp.SftpFileAttributes file = null;

                            try
                            {
                                // GetAttributes gives the size used for the percentage below. A
                                // missing file throws here, and the resulting component error is
                                // caught by the general handler below, which wraps its message
                                // again.
                                file = clientsftp.GetAttributes(_sourcelocation);
                            }
                            catch (Renci.SshNet.Common.SftpPathNotFoundException)
                            {
                                throw new ExecuteComponentException($"Bestand niet gevonden op server. {_sourcelocation}");
                            }

                            _status = DownloadStatus.Busy;

                            //Start downloading
                            using (FileStream fs = File.Create(_jobexecutedata.Files[0].TempFile))
                            {
                                // DownloadFile reports the bytes written so far; the percentage is
                                // that count over the remote size, e.g. 5000 of 20000 bytes gives
                                // 25%.
                                clientsftp.DownloadFile(_sourcelocation, fs, new Action<ulong>(obj =>
                                {
                                    int perc = (int)(((double)obj / file.Size) * 100);

                                    EventMessageFromComponentEvent(this, TypeEventMessage.DisplayEvent, $"Ophalen audiobestand...{perc}%");
                                }));
                            }

                            // _cancel is read only after DownloadFile has returned, so a cancel
                            // takes effect once the transfer ends; the temp file is then deleted
                            // and the status set to Cancelled.
                            if (_cancel)
                            {
                                if (File.Exists(_jobexecutedata.Files[0].TempFile))
                                {
                                    try
                                    {
                                        File.Delete(_jobexecutedata.Files[0].TempFile);
                                    }
                                    catch
                                    {
                                    }
                                }

                                _status = DownloadStatus.Cancelled;
                            }
                            else
                            {
                                _status = DownloadStatus.FinishWithoutError;
                            }

                            EventMessageFromComponentEvent(this, TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage, "Downloaden audiobestand gereed.");
                            _jobexecutedata.Files[0].DestionationFile = Path.GetFileName(_sourcelocation);
                            
                        }
                        catch (Renci.SshNet.Common.SftpPathNotFoundException)
                        {
                            throw new ExecuteComponentException($"Bestand niet gevonden: {_sourcelocation}");

                        }
                        catch (Exception ex)
                        {
                            if (!_ftpcancelgiven)
                            {
                                throw new ExecuteComponentException($"Downloaden audiobestand mislukt. {ex.Message}.");
                            }
                        }
                        finally
                        {
                            // Disconnect runs on every exit, before the using block disposes the
                            // client.
                            clientsftp.Disconnect();
                        }
                    }
                    #endregion
                }

                // Both FTP and SFTP end here. Cancelled becomes CancelExecption, and a status
                // still Busy means an exception was dropped above, which is reported as an unknown
                // error.
                if (_status == DownloadStatus.Cancelled)
                {
                    throw new CancelExecption();
                }
                else
                {
                    if (_status == DownloadStatus.Busy)
                    {
                        _status = DownloadStatus.FinishedWithError;
                        throw new ExecuteComponentException($"Download proces onderbroken door een onbekende fout.");
                    }
                }
            }
            #endregion

            #region Local Network
            //Source can be local network drive(USB drive, etc), filename with fullpath in File
            if (type == Setting.Section.SourceEnum.LocalNetwork)
            {
                // Without a location from the XML, the configured File goes through FormatName
                // with the execution time.
                if (string.IsNullOrEmpty(_sourcelocation))
                {
                    _sourcelocation = GeneralFunctions.FormatName(_jobsettings, null, _jobsettings.SourceSection.File, _jobexecutedata.TimeExecute);
                }

                // The file name comes from the configured File as written, not from the formatted
                // location.
                _jobexecutedata.FilenameSource = Path.GetFileName(_jobsettings.SourceSection.File);

                EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage, $"Ophalen bestand: {_sourcelocation}");
                //Is file on network?
                if (!File.Exists(_sourcelocation))
                {
                    throw new ExecuteComponentException($"Bestand niet gevonden: {_sourcelocation}");
                }

                //Stream source file to temporarly file
                if (_sourcelocation.Equals(_jobexecutedata.Files[0].TempFile, StringComparison.CurrentCultureIgnoreCase))
                {
                    return;
                }

                // Creating the output stream creates or truncates the temp file first; the source
                // is opened read-only.
                FileStream outStream = new(_jobexecutedata.Files[0].TempFile, FileMode.Create);
                BinaryWriter outFile = new(outStream);
                FileStream inSream = new(_sourcelocation, FileMode.Open, FileAccess.Read);
                BinaryReader srcFile = new(inSream);


                //Start download, set variable start date of download
                _startdownload = DateTime.Now;
                _status = DownloadStatus.Busy;

                try
                {
                    int read = 0;
                    // The chunk size comes from FileCopyBuffer in the configuration.
                    byte[] copybuffer = new byte[Configuration.ApplicationConfiguration.FileCopyBuffer];
                    long total_bytes_copied = 0;
                    float perc = 0;
                    int last_perc = -1;
                    long length = inSream.Length;

                    // Copies chunk by chunk until Read returns 0 at the end of the file, or until
                    // _cancel is seen after a chunk.
                    do
                    {
                        read = srcFile.Read(copybuffer, 0, copybuffer.Length);

                        if (read == 0)
                        {
                            break;
                        }

                        outFile.Write(copybuffer, 0, read);
                        total_bytes_copied += read;
                        // Percent of bytes copied, e.g. 250 of 1000 bytes gives 25. An infinite
                        // result from a zero length is shown as 0.
                        perc = (float)((float)total_bytes_copied / (float)length) * 100;

                        if (float.IsInfinity(perc))
                        {
                            perc = 0;
                        }

                        // A message is sent only when the whole percentage changes, so at most
                        // about 101 progress messages are sent for one file.
                        if ((int)perc != last_perc)
                        {
                            last_perc = (int)perc;

                            _downloadtime = (DateTime.Now - _startdownload).TotalSeconds;
                            // Speed is bytes per second divided by 1024, e.g. 2,097,152 bytes
                            // after 4 s gives 512 kB/s. A zero elapsed time gives infinity, which
                            // is shown as 0.
                            _kbs = total_bytes_copied / (float)_downloadtime / 1024;


                            if (double.IsInfinity(_kbs))
                            {
                                _kbs = 0;
                            }

                            EventMessageFromComponentEvent(this, TypeEventMessage.DisplayEvent, $"Ophalen audiobestand...{last_perc.ToString()}% ({Math.Round(_kbs, 1)} kB/s)");
                        }
                    }
                    while (!_cancel);

                    // A read count above 0 means the loop stopped on _cancel rather than at the
                    // end of the file, so the copy counts as cancelled.
                    if (read > 0)
                    {
                        _status = DownloadStatus.Cancelled;
                    }

                    if (_status == DownloadStatus.Busy)
                    {
                        EventMessageFromComponentEvent(this, TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage, "Ophalen audiobestand gereed.");

                        _status = DownloadStatus.FinishWithoutError;
                        _jobexecutedata.Files[0].DestionationFile = Path.GetFileName(_sourcelocation);
                        _jobexecutedata.TimestampSourceFile = new FileInfo(_sourcelocation).LastWriteTime;
                        // Recording the source path here is what lets LocalRemoveAudioFile delete
                        // it later, and it happens only after a complete copy.
                        _localfiletoremove = _sourcelocation;
                    }
                }
                catch (Exception ex)
                {
                    _status = DownloadStatus.FinishedWithError;
                    throw new ExecuteComponentException($"Ophalen audiobestand mislukt. {ex.Message}");
                }
                finally
                {
                    // Readers, writers and streams are closed on every exit, each writer or reader
                    // before its stream.
                    outFile?.Close();
                    outStream?.Close();
                    srcFile?.Close();
                    inSream?.Close();
                }

                // Cancellation is raised only after the streams are closed.
                if (_status == DownloadStatus.Cancelled)
                {
                    throw new CancelExecption();
                }
            }
            #endregion
        }

        /// <summary>
        /// Message event of the source template component
        /// </summary>
        /// <param name="sender">JobExecutionComponent</param>
        /// <param name="TypeMessage">Type of message</param>
        /// <param name="Message">Actual message</param>
        private void runningobj_EventMessages(object sender, TypeEventMessage TypeMessage, string Message)
        {
            // Re-raises a template message with this component as sender, so the caller sees a
            // single source.
            EventMessageFromComponentEvent(this, TypeMessage, Message);
        }

        /// <summary>
        /// Percentage changed while downloading
        /// </summary>
        /// <param name="sender">Type of action</param>
        /// <param name="e">Event arguments</param>
        void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Speed is bytes received per second divided by 1024: 512,000 bytes after 4 s gives
            // 125.0. Before any time has passed, the division gives infinity, which is shown as 0.
            _downloadtime = (DateTime.Now - _startdownload).TotalSeconds;
            _kbs = e.BytesReceived / (float)_downloadtime / 1024;

            if (double.IsInfinity(_kbs))
            {
                _kbs = 0;
            }

            EventMessageFromComponentEvent(this, TypeEventMessage.DisplayEvent, $"Downloaden audiobestand...{e.ProgressPercentage}% ({Math.Round(_kbs, 1).ToString("0.0")} kbps)");
        }

        /// <summary>
        /// Downloading complete
        /// </summary>
        /// <param name="sender">WebClient</param>
        /// <param name="e">AsyncCompletedEventArgs</param>
        private void _client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Runs on the WebClient's thread. Setting _status is what ends the wait loop in
            // Execute, and every path below sets it.
            if (!_cancel && e.Error == null)
            {
                EventMessageFromComponentEvent(this, TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage, "Opslaan audiobestand...");
                try
                {
                    // The destination name is the last segment of the Uri, e.g. news.mp3 for a
                    // path ending in /audio/news.mp3.
                    _jobexecutedata.Files[0].DestionationFile = _uri.Segments[_uri.Segments.Length - 1];
                    EventMessageFromComponentEvent(this, TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage, "Downloaden audiobestand gereed.");
                    _status = DownloadStatus.FinishWithoutError;
                }
                catch (Exception ex)
                {
                    _errormessage = "Opslaan audiobestand mislukt. " + ex.Message;
                    _status = DownloadStatus.FinishedWithError;
                }
            }
            else
            {
                // A cancel is reported as Cancelled whatever error the client gave.
                if (_cancel)
                {
                    _status = DownloadStatus.Cancelled;
                    return;
                }

                // Status codes are found by searching the error text: 401 and 404 get their own
                // messages, and anything else keeps the client's text.
                if (e.Error.Message.IndexOf("401") > -1)
                {
                    _errormessage = $"Toegang HTTP is nodig. Een onjuiste gebruikersnaam en/of wachtwoord is opgegeven. Error 401.";
                    _status = DownloadStatus.FinishedWithError;
                    return;
                }

                if (e.Error.Message.IndexOf("404") > -1)
                {
                    _errormessage = $"Bestand niet gevonden op webserver. Error 404.";
                    _status = DownloadStatus.FinishedWithError;
                    return;
                }

                _errormessage = $"Audiobestand niet gedownload. {e.Error.Message}";
                _status = DownloadStatus.FinishedWithError;
            }
        }

        /// <summary>
        /// Verification of http certificate
        /// </summary>
        /// <param name="sender">Woebrequest sender</param>
        /// <param name="certificate">Certificate to validate</param>
        /// <param name="chain"> X509Chain</param>
        /// <param name="sslPolicyErrors">SslPolicyErrors</param>
        /// <returns>true when the certificate is valid</returns>
        private static bool ValidateServerCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Accepts a certificate only when validation found no policy error; a name mismatch, a
            // chain error or a missing certificate all reject it.
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Verification of the SFTP server's host key: the key a server shows at its first
        /// connection is kept in the known hosts file, and later connections to that host and port
        /// are trusted only with that same key.
        /// </summary>
        /// <param name="host">host:port of the server</param>
        /// <param name="key">key type and key of the server</param>
        /// <returns>true when the key is the one kept for the server, or the server is new</returns>
        private static bool ValidateHostKey(string host, string key)
        {
            string file = Configuration.ApplicationConfiguration.KnownHostsFile;
            // Lines of the known hosts file are host:port, a space, the key type, a space and the
            // Base64 key. The first line starting with this host:port and a space is the stored
            // entry, and a missing file counts as no entry.
            string known = File.Exists(file) ? File.ReadAllLines(file).FirstOrDefault(a => a.StartsWith(host + " ")) : null;
            if (known == null)
            {
                // On first contact the key is appended and trusted. Later connections must match
                // the stored line exactly, so a changed key is rejected.
                File.AppendAllText(file, $"{host} {key}{Environment.NewLine}");
                return true;
            }
            return known == $"{host} {key}";
        }

        /// <summary>
        /// Connecting to FTP server async
        /// </summary>
        /// <param name="ar">AsyncResult</param>
        private void ConnectCallback(IAsyncResult ar)
        {
            // AsyncState is the client that was passed to BeginConnect.
            System.Net.FtpClient.FtpClient conn = ar.AsyncState as System.Net.FtpClient.FtpClient;

            try
            {
                if (conn == null)
                {
                    throw new InvalidOperationException("The FtpControlConnection object is null!");
                }

                // Any error, from EndConnect or from the null check, is stored for Execute instead
                // of thrown, because nothing on this callback thread would catch it.
                conn.EndConnect(ar);
            }
            catch (Exception ex)
            {
                _ftpException = ex;
            }
            finally
            {
                // Set in finally so that Execute's WaitOne is released every time, also after an
                // error.
                m_reset.Set();
            }
        }

        /// <summary>
        /// Connecting to FTP file downloader async
        /// </summary>
        /// <param name="ar">AsyncResult</param>
        private void BeginOpenReadCallback(IAsyncResult ar)
        {
            System.Net.FtpClient.FtpClient conn = ar.AsyncState as System.Net.FtpClient.FtpClient;

            try
            {
                if (conn == null)
                {
                    throw new InvalidOperationException("The FtpControlConnection object is null!");
                }

                using Stream inputStream = conn.EndOpenRead(ar);

                // Reads in chunks of 8192 bytes.
                byte[] buffer = new byte[8192];

                using FileStream outputStream = File.Create(_jobexecutedata.Files[0].TempFile, _ftplengthoffile > 0 ? (int)_ftplengthoffile : 4096);
                try
                {
                    DateTime start = DateTime.Now;
                    int read = 0;

                    // Copies until the stream ends or until _cancel is seen after a chunk; in the
                    // cancel case Execute then deletes the partial file.
                    while ((read = inputStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        outputStream.Write(buffer, 0, read);

                        double progress = 0;
                        // The percentage needs a known stream length; without one, 0 is shown.
                        if (inputStream.Length > 0)
                        {
                            progress = (double)inputStream.Position / (double)inputStream.Length * 100d;
                        }

                        // Throughput is bytes read so far divided by the seconds since the copy
                        // started, formatted by FormatBytes; e.g. 3,145,728 bytes after 2 s shows
                        // 1.50 MB/s.
                        EventMessageFromComponentEvent(this, TypeEventMessage.DisplayEvent, $"Downloaden audiobestand...{progress.ToString("0")}% ({FormatBytes((double)inputStream.Position / DateTime.Now.Subtract(start).TotalSeconds)}/s)");


                        if (_cancel)
                        {
                            break;
                        }
                    }
                }
                finally
                {
                    Console.WriteLine();
                    inputStream.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors, including a failed EndOpenRead, are stored for Execute, which rethrows
                // them after WaitOne.
                _ftpException = ex;
            }
            finally
            {
                // Releases the waiting Execute whatever happened above.
                m_reset.Set();
            }
        }

        /// <summary>
        /// Format a number of bytes with its unit
        /// </summary>
        /// <param name="val">Byte value to display</param>
        /// <returns>String with the value</returns>
        private static string FormatBytes(double val)
        {
            string[] units = { "B", "KB", "MB", "GB", "TB" };
            int order = 0;
            // Divides by 1024 while the value is at least 1024 and a larger unit remains, so TB is
            // the top unit: 1536 gives 1.50 KB and 500 stays 500.00 B. The decimal separator
            // follows the current culture.
            while (order + 1 < units.Length && val >= 1024)
            {
                order++;
                val = val / 1024;
            }

            return string.Format("{0:0.00} {1}", val, units[order]);
        }

        /// <summary>
        /// Removes local audio file
        /// </summary>
        public void LocalRemoveAudioFile()
        {
            // Deletes only when the job asks for it and a local copy completed; a failed delete is
            // reported as an error message, not thrown.
            if (_jobsettings.SourceSection.FileRemoveWhenFinish && !string.IsNullOrEmpty(_localfiletoremove))
            {
                try
                {
                    File.Delete(_localfiletoremove);
                    EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage, $"Bestand '{_localfiletoremove}' is met succes verwijderd");
                }
                catch (Exception ex)
                {
                    EventMessageFromComponentEvent(this, TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage, $"Bestand '{_localfiletoremove}' niet verwijderd. {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Cancel the current execution
        /// </summary>
        public void Cancel()
        {
            // Only sets the flag, and each route checks it at its own points: the template and
            // HTTP loops every 10 ms, the local copy and FTP read after each chunk, and the FTP
            // connect and SFTP download only once they return.
            _cancel = true;
        }

        /// <summary>
        /// Settings of the job
        /// </summary>
        public Setting.JobSettings Jobsettings
        {
            set
            {
                _jobsettings = value;
            }
            get
            {
                return _jobsettings;
            }
        }

        /// <summary>
        /// Filled by the XML branch of Execute; otherwise it keeps MinValue unless it is set here.
        /// </summary>
        public DateTime IsValideUntil
        {
            get
            {
                return _isvalideuntil;
            }
            set
            {
                _isvalideuntil = value;
            }
        }

        /// <summary>
        /// Audio was not valid
        /// </summary>
        public bool NotValid { get; set; }

        /// <summary>
        /// Message audio is not valid
        /// </summary>
        public string NotValidMessage { get; private set; }

        /// <summary>
        /// Repeated calls return at once because of _isdisposed. Only the WebClient of the HTTP
        /// route is released here, with any errors ignored.
        /// </summary>
        public void Dispose()
        {
            if (_isdisposed)
            {
                return;
            }

            try
            {
                if (_client != null)
                {
                    _client.Dispose();
                }
            }
            catch { }

            _isdisposed = true;
        }
    }
}
