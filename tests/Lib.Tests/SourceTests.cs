using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using JalleRio.Lib.Classes.LicenseRegister;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.General.Enums;
using JalleRio.ZendeNia.Lib.Job.Execution;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using Xunit;

namespace JalleRio.ZendeNia.Lib.Tests
{
    /// <summary>
    /// Runs jobs as the main window starts them, against servers on 127.0.0.1 that the tests start.
    /// </summary>
    public abstract class SourceJobTest : IDisposable
    {
        protected const string User = "znsftp";
        protected const string Password = "ZnSftp-Test1";

        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "ZendeNiaSourceTests", Guid.NewGuid().ToString("N"));
        protected readonly byte[] Wave;
        protected readonly List<string> Messages = new List<string>();
        protected readonly Dictionary<string, byte[]> Served = new Dictionary<string, byte[]>();
        protected readonly Dictionary<string, string> ServedLogin = new Dictionary<string, string>();
        private readonly List<Process> _servers = new List<Process>();
        private HttpListener _http;

        protected SourceJobTest()
        {
            Directory.CreateDirectory(Path.Combine(Folder, "bron"));
            Directory.CreateDirectory(Path.Combine(Folder, "doel"));
            Wave = File.ReadAllBytes(TestAudio.WriteWav(Path.Combine(Folder, "toon.wav"), 44100, 1, TestAudio.Tone(0.5, 440)));
        }

        protected string Destination => Path.Combine(Folder, "doel");

        protected string SourceFolder => Path.Combine(Folder, "bron");

        /// <summary>
        /// A job with one destination folder, one try and the given source.
        /// </summary>
        protected JobSettings NewJob(SourceEnum source)
        {
            JobSettings job = new JobSettings();
            job.GeneralSection.Description = "Bron " + source;
            job.GeneralSection.MaxRetry = 1;
            job.SourceSection.Source = source;
            job.ExecutionSection.ExecutionMethod = ExecutionEnum.Manual;
            job.DestionationSection.DestionationDirectories.Add(Destination);
            return job;
        }

        /// <summary>
        /// Starts the job on a window thread, answers the registration notice with OK as the user
        /// does, and waits for the job's end.
        /// </summary>
        protected JobExecution Run(JobSettings job, DateTime time, string datFile = null)
        {
            return Run(new JobExecution(job, Guid.Empty, datFile), time);
        }

        protected JobExecution Run(JobExecution execution, DateTime time)
        {
            execution.EventMessage += (sender, settings, type, message) => { lock (Messages) Messages.Add(message); };

            Thread window = new Thread(() =>
            {
                using (System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    user.Tick += (sender, e) =>
                    {
                        foreach (FormNotRegistered notice in Application.OpenForms.OfType<FormNotRegistered>().ToList())
                        {
                            ((Button)notice.AcceptButton).PerformClick();
                        }
                    };
                    user.Start();
                    try
                    {
                        execution.StartExecuting(time, StartTrigger.Manual);
                    }
                    catch (ApplicationException ex)
                    {
                        // The main window reports a start that fails.
                        lock (Messages) Messages.Add(ex.Message);
                    }
                }
            });
            window.SetApartmentState(ApartmentState.STA);
            window.Start();
            Assert.True(window.Join(TimeSpan.FromSeconds(30)), "Registratie melding niet gesloten.");

            DateTime end = DateTime.Now.AddSeconds(90);
            while (execution.JobBusy && DateTime.Now < end)
            {
                Thread.Sleep(50);
            }

            Assert.False(execution.JobBusy, "Opdracht niet beeindigd.");
            return execution;
        }

        protected void AssertDelivered(JobExecution execution, string filename)
        {
            Assert.True(execution.StatusExecuting == StatusExecutionEnum.FinishedWithoutError, execution.ErrorMessage + " | " + string.Join(" | ", Messages));
            Assert.Equal(Wave, File.ReadAllBytes(Path.Combine(Destination, filename)));
        }

        /// <summary>
        /// HTTP server on 127.0.0.1 serving Served; paths in ServedLogin ask for Basic authentication.
        /// </summary>
        protected int StartHttp()
        {
            int port = FreePort();
            _http = new HttpListener();
            _http.Prefixes.Add($"http://127.0.0.1:{port}/");
            _http.Start();
            new Thread(() =>
            {
                while (_http.IsListening)
                {
                    try
                    {
                        HttpListenerContext context = _http.GetContext();
                        string path = context.Request.Url.AbsolutePath;
                        if (!Served.TryGetValue(path, out byte[] body))
                        {
                            context.Response.StatusCode = 404;
                        }
                        else if (ServedLogin.TryGetValue(path, out string login) &&
                            context.Request.Headers["Authorization"] != "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(login)))
                        {
                            context.Response.StatusCode = 401;
                            context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"test\"");
                        }
                        else
                        {
                            context.Response.ContentLength64 = body.Length;
                            context.Response.OutputStream.Write(body, 0, body.Length);
                        }
                        context.Response.Close();
                    }
                    catch
                    {
                    }
                }
            }) { IsBackground = true }.Start();
            return port;
        }

        /// <summary>
        /// Debian's pyftpdlib on 127.0.0.1, sharing SourceFolder for User/Password.
        /// </summary>
        protected int StartFtp()
        {
            int port = FreePort();
            StartServer("/usr/bin/python3", $"-m pyftpdlib -i 127.0.0.1 -p {port} -u {User} -P {Password} -d \"{SourceFolder}\"", port);
            return port;
        }

        /// <summary>
        /// pyftpdlib with explicit TLS (python3-openssl) on 127.0.0.1, its new certificate for 127.0.0.1
        /// trusted by Mono for this user through cert-sync.
        /// </summary>
        protected int StartFtpes()
        {
            int port = FreePort();
            string key = Path.Combine(Folder, "ftp.key"), certificate = Path.Combine(Folder, "ftp.pem");
            Assert.Equal(0, Execute("openssl", $"genpkey -quiet -algorithm RSA -out \"{key}\"", null));
            Assert.Equal(0, Execute("openssl", $"req -x509 -key \"{key}\" -days 1 -subj /O={Guid.NewGuid():N}/CN=127.0.0.1 -addext basicConstraints=critical,CA:FALSE -out \"{certificate}\"", null));
            Assert.Equal(0, Execute("cert-sync", $"--user \"{certificate}\"", null));
            string server = "import sys; from pyftpdlib import authorizers, handlers, servers; a = authorizers.DummyAuthorizer(); a.add_user(*sys.argv[1:4]); " +
                "h = handlers.TLS_FTPHandler; h.authorizer = a; h.certfile, h.keyfile = sys.argv[4:6]; servers.FTPServer(('127.0.0.1', int(sys.argv[6])), h).serve_forever()";
            StartServer("/usr/bin/python3", $"-c \"{server}\" {User} {Password} \"{SourceFolder}\" \"{certificate}\" \"{key}\" {port}", port);
            return port;
        }

        /// <summary>
        /// OpenSSH on 127.0.0.1 with its own host key and configuration; User logs in with Password.
        /// </summary>
        protected int StartSftp()
        {
            int port = FreePort();
            if (Execute("id", User, null) != 0)
            {
                Assert.Equal(0, Execute("useradd", $"-M -d /nonexistent -s /bin/sh {User}", null));
                Assert.Equal(0, Execute("chpasswd", "", $"{User}:{Password}\n"));
            }

            Directory.CreateDirectory("/run/sshd");
            string key = Path.Combine(Folder, "ssh_host_ed25519_key");
            Assert.Equal(0, Execute("ssh-keygen", $"-q -t ed25519 -N \"\" -f \"{key}\"", null));
            string config = Path.Combine(Folder, "sshd_config");
            File.WriteAllLines(config, new[]
            {
                $"Port {port}", "ListenAddress 127.0.0.1", $"HostKey {key}", $"PidFile {Path.Combine(Folder, "sshd.pid")}",
                "PasswordAuthentication yes", "KbdInteractiveAuthentication no", "UsePAM no", $"AllowUsers {User}",
                "Subsystem sftp internal-sftp"
            });
            StartServer("/usr/sbin/sshd", $"-D -e -f \"{config}\"", port);
            return port;
        }

        protected void StartServer(string program, string arguments, int port)
        {
            _servers.Add(Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true }));
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                    {
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new Exception($"{program} start niet op poort {port}.");
        }

        protected static int Execute(string program, string arguments, string input)
        {
            using (Process process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true }))
            {
                process.StandardInput.Write(input);
                process.StandardInput.Close();
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        protected static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            _http?.Stop();
            foreach (Process server in _servers)
            {
                try
                {
                    server.Kill();
                    server.WaitForExit();
                }
                catch
                {
                }
            }
        }
    }

    public class SourceTests : SourceJobTest
    {
        /// <summary>An FTP, FTPES or SFTP job by host and port, logging in as User.</summary>
        private JobSettings FtpJobByHost(string connection, int port, string password, string file)
        {
            JobSettings job = NewJob(SourceEnum.FTP);
            job.SourceSection.FTPType = FTPTypeEnum.ByHost;
            job.SourceSection.FTPConnectionType = connection;
            job.SourceSection.FTPHostname = $"127.0.0.1:{port}";
            job.SourceSection.FTPUsername = User;
            job.SourceSection.FTPPassword = password;
            job.SourceSection.FTPFile = file;
            return job;
        }

        [Fact]
        public void HttpJobFetchesTheNamedFile()
        {
            DateTime time = DateTime.Now;
            int port = StartHttp();
            Served[$"/nieuws_{time:yyyyMMdd}_{time:HH}.wav"] = Wave;
            JobSettings job = NewJob(SourceEnum.HTTP);
            job.SourceSection.HTTPUrl = $"http://127.0.0.1:{port}/nieuws_%jjjj%%mm%%dd%_%hh%.wav";

            AssertDelivered(Run(job, time), $"nieuws_{time:yyyyMMdd}_{time:HH}.wav");
        }

        [Fact]
        public void HttpJobLogsInWithBasicAuthentication()
        {
            int port = StartHttp();
            Served["/beveiligd.wav"] = Wave;
            ServedLogin["/beveiligd.wav"] = "omroep:geheim";
            JobSettings job = NewJob(SourceEnum.HTTP);
            job.SourceSection.HTTPUrl = $"http://127.0.0.1:{port}/beveiligd.wav";
            job.SourceSection.HTTPAutorisation = true;
            job.SourceSection.HTTPAutorisationUsername = "omroep";
            job.SourceSection.HTTPAutorisationPassword = "geheim";

            AssertDelivered(Run(job, DateTime.Now), "beveiligd.wav");
        }

        [Fact]
        public void HttpJobWithMissingFileFails()
        {
            int port = StartHttp();
            JobSettings job = NewJob(SourceEnum.HTTP);
            job.SourceSection.HTTPUrl = $"http://127.0.0.1:{port}/ontbreekt.wav";

            JobExecution execution = Run(job, DateTime.Now);

            Assert.Equal(StatusExecutionEnum.FinishedWithError, execution.StatusExecuting);
            Assert.Contains("404", execution.ErrorMessage);
        }

        [Fact]
        public void FtpJobByHostFetchesTheFile()
        {
            File.WriteAllBytes(Path.Combine(SourceFolder, "ftp.wav"), Wave);
            int port = StartFtp();
            JobSettings job = FtpJobByHost("FTP", port, Password, "/ftp.wav");

            AssertDelivered(Run(job, DateTime.Now), "ftp.wav");

            // Cancelled while the connect to a server that has not answered yet is pending, the job ends as cancelled.
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            JobExecution cancelled = new JobExecution(FtpJobByHost("FTP", ((IPEndPoint)silent.LocalEndpoint).Port, Password, "/ftp.wav"), Guid.Empty, null);
            new Thread(() =>
            {
                // The server closes the connection after the cancel, which ends the connect.
                using (silent.AcceptTcpClient())
                {
                    cancelled.Cancel();
                }
            }) { IsBackground = true }.Start();

            Assert.Equal(StatusExecutionEnum.Cancelled, Run(cancelled, DateTime.Now).StatusExecuting);
            Assert.Empty(cancelled.ErrorMessage);
            silent.Stop();
        }

        [Fact]
        public void FtpJobByRfc1738AddressFetchesTheFile()
        {
            File.WriteAllBytes(Path.Combine(SourceFolder, "rfc.wav"), Wave);
            int port = StartFtp();
            JobSettings job = NewJob(SourceEnum.FTP);
            job.SourceSection.FTPType = FTPTypeEnum.Rfc1738;
            job.SourceSection.FTPRFC1738 = $"ftp://{User}:{Password}@127.0.0.1:{port}/rfc.wav";

            AssertDelivered(Run(job, DateTime.Now), "rfc.wav");
        }

        [Fact]
        public void FtpesJobFetchesTheFileOverTls()
        {
            File.WriteAllBytes(Path.Combine(SourceFolder, "ftpes.wav"), Wave);
            int port = StartFtpes();
            JobSettings job = FtpJobByHost("FTPES", port, Password, "/ftpes.wav");

            AssertDelivered(Run(job, DateTime.Now), "ftpes.wav");
        }

        [Fact]
        public void FtpJobWithWrongPasswordFails()
        {
            File.WriteAllBytes(Path.Combine(SourceFolder, "ftp.wav"), Wave);
            int port = StartFtp();
            JobSettings job = FtpJobByHost("FTP", port, "fout", "/ftp.wav");

            JobExecution execution = Run(job, DateTime.Now);

            Assert.Equal(StatusExecutionEnum.FinishedWithError, execution.StatusExecuting);
            Assert.Contains("Authentication failed", execution.ErrorMessage);
            Assert.False(File.Exists(Path.Combine(Destination, "ftp.wav")));
        }

        [Fact]
        public void SftpJobWithPasswordFetchesTheFile()
        {
            string file = Path.Combine(SourceFolder, "sftp.wav");
            File.WriteAllBytes(file, Wave);
            int port = StartSftp();
            JobSettings job = FtpJobByHost("SFTP", port, Password, file);
            string knownhosts = ApplicationConfiguration.KnownHostsFile;
            ApplicationConfiguration.KnownHostsFile = Path.Combine(Folder, "known_hosts");
            try
            {
                AssertDelivered(Run(job, DateTime.Now), "sftp.wav");

                // The server's key is kept at the first connection; another key for that host and port is refused.
                Assert.StartsWith($"127.0.0.1:{port} ssh-ed25519 ", File.ReadAllText(ApplicationConfiguration.KnownHostsFile));
                File.WriteAllText(ApplicationConfiguration.KnownHostsFile, $"127.0.0.1:{port} ssh-ed25519 {Convert.ToBase64String(new byte[51])}\n");
                File.Delete(Path.Combine(Destination, "sftp.wav"));
                JobExecution refused = Run(job, DateTime.Now);
                Assert.Equal(StatusExecutionEnum.FinishedWithError, refused.StatusExecuting);
                Assert.False(File.Exists(Path.Combine(Destination, "sftp.wav")));
            }
            finally
            {
                ApplicationConfiguration.KnownHostsFile = knownhosts;
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void LocalJobCopiesTheFileAndDeletesTheSourceWhenAsked(bool delete)
        {
            string file = Path.Combine(SourceFolder, "lokaal.wav");
            File.WriteAllBytes(file, Wave);
            JobSettings job = NewJob(SourceEnum.LocalNetwork);
            job.SourceSection.File = file;
            job.SourceSection.FileRemoveWhenFinish = delete;

            AssertDelivered(Run(job, DateTime.Now), "lokaal.wav");
            Assert.Equal(!delete, File.Exists(file));
        }

        [Fact]
        public void JobThatCannotMakeItsFoldersStartsAgainLater()
        {
            string file = Path.Combine(SourceFolder, "lokaal.wav");
            File.WriteAllBytes(file, Wave);
            JobSettings job = NewJob(SourceEnum.LocalNetwork);
            job.SourceSection.File = file;
            JobExecution execution = new JobExecution(job, Guid.Empty, null);
            // A file stands where the temporary folder is to be made.
            string temporary = ApplicationConfiguration.TemporaryDirectory;
            ApplicationConfiguration.TemporaryDirectory = Path.Combine(file, "temp");
            try
            {
                Run(execution, DateTime.Now);
            }
            finally
            {
                ApplicationConfiguration.TemporaryDirectory = temporary;
            }
            Assert.Contains("Kan temporary folder niet aanmaken: " + Path.Combine(file, "temp"), Messages);

            AssertDelivered(Run(execution, DateTime.Now), "lokaal.wav");
        }

        [Fact]
        public void XmlFeedJobFetchesTheFileItNames()
        {
            int port = StartHttp();
            Served["/feed.xml"] = Encoding.UTF8.GetBytes("<feed><audio><file>uitzending.wav</file></audio></feed>");
            ServedLogin["/feed.xml"] = "feed:wachtwoord";
            Served["/uitzending.wav"] = Wave;
            JobSettings job = NewJob(SourceEnum.XML);
            job.SourceSection.XmlUrl = $"http://[feed:wachtwoord]@127.0.0.1:{port}/feed.xml";
            job.SourceSection.XmlXPathAudioFile = "/feed/audio/file";

            AssertDelivered(Run(job, DateTime.Now), "uitzending.wav");

            // An ftp:// location is fetched from the server and login that it names.
            File.WriteAllBytes(Path.Combine(SourceFolder, "f1.wav"), Wave);
            int ftp = StartFtp();
            Served["/feed.xml"] = Encoding.UTF8.GetBytes($"<feed><audio><file>ftp://{User}:{Password}@127.0.0.1:{ftp}/f1.wav</file></audio></feed>");
            AssertDelivered(Run(job, DateTime.Now), "f1.wav");

            Served["/feed.xml"] = Encoding.UTF8.GetBytes($"<feed><audio><file>ftp://{User}:{Password}@127.0.0.1:{ftp}/ontbreekt.wav</file></audio></feed>");
            JobExecution missing = Run(job, DateTime.Now);
            Assert.Equal(StatusExecutionEnum.FinishedWithError, missing.StatusExecuting);
            Assert.Contains("Bestand op FTP server is niet gevonden", missing.ErrorMessage);

            // A feed that is no XML fails the job with the read error.
            Served["/feed.xml"] = Encoding.UTF8.GetBytes("Onderhoud");
            JobExecution broken = Run(job, DateTime.Now);
            Assert.Equal(StatusExecutionEnum.FinishedWithError, broken.StatusExecuting);
            Assert.Contains("Inlezen XML data mislukt", broken.ErrorMessage);
        }
    }

    [CollectionDefinition("SourceEdition", DisableParallelization = true)]
    public class SourceEditionCollection
    {
    }

    /// <summary>
    /// Validity of a feed is read by the Professional edition only; the edition is set for the
    /// whole process, so this runs alone.
    /// </summary>
    [Collection("SourceEdition")]
    public class SourceXmlValidityTests : SourceJobTest
    {
        [Fact]
        public void XmlFeedWhoseValidityHasPassedIsRemovedFromTheDestination()
        {
            int port = StartHttp();
            Served["/feed.xml"] = Encoding.UTF8.GetBytes($"<feed><audio><file>http://127.0.0.1:{port}/verlopen.wav</file>" +
                $"<version>{DateTime.Now.AddHours(-2):s}</version><validuntil>{DateTime.Now.AddHours(-1):s}</validuntil></audio></feed>");
            Served["/verlopen.wav"] = Wave;
            JobSettings job = NewJob(SourceEnum.XML);
            job.SourceSection.XmlUrl = $"http://127.0.0.1:{port}/feed.xml";
            job.SourceSection.XmlXPathAudioFile = "/feed/audio/file";
            job.SourceSection.XmlXPathAudioVersion = "/feed/audio/version";
            job.SourceSection.XmlAudioValidateEnabled = true;
            job.SourceSection.XmlXPathAudioValidateUntil = "/feed/audio/validuntil";

            ApplicationConfiguration.RunningEdition = EditionsEnum.Professional;
            try
            {
                JobExecution execution = Run(job, DateTime.Now);
                Assert.True(execution.StatusExecuting == StatusExecutionEnum.FinishedWithoutError, execution.ErrorMessage);
            }
            finally
            {
                ApplicationConfiguration.RunningEdition = EditionsEnum.Freeware;
            }

            string delivered = Path.Combine(Destination, "verlopen.wav");
            Assert.Contains(Messages, m => m.Contains(delivered));
            DateTime end = DateTime.Now.AddSeconds(10);
            while (File.Exists(delivered) && DateTime.Now < end)
            {
                Thread.Sleep(50);
            }
            Assert.False(File.Exists(delivered));
        }
    }
}
