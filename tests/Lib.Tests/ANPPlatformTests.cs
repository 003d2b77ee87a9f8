/*
 * Tests the ANP and ANWB news platform in two roles: as a job source that delivers a bulletin
 * file, and as a trigger whose handler raises a job for each bulletin that newly appears. The
 * constructor starts a Python platform server that serves SourceFolder on the port that App.config
 * gives for ANWB.Server. Each test then drops wave files into that folder with Publish, which sets
 * their publish time. Jobs are set up through SetTemplate, which sets the template id and name and
 * the key, bulletin and selection settings.
 */
using System;
using System.Configuration;
using System.IO;
using System.Threading;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.General.Enums;
using JalleRio.ZendeNia.Lib.Job.ExecuteAutomatic.Professional;
using JalleRio.ZendeNia.Lib.Job.Execution;
using JalleRio.ZendeNia.Lib.Job.Execution.Sources;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using Xunit;

namespace JalleRio.ZendeNia.Lib.Tests
{
    /// <summary>
    /// The ANP/ANWB platform as source and as trigger, against its stand-in (stubs/ANPPlatform) serving SourceFolder.
    /// Mono reads appSettings once, so the stand-in listens where the test assembly's App.config points ANP.Server / ANWB.Server.
    /// </summary>
    [Collection("SourceEdition")]
    public class ANPPlatformTests : SourceJobTest
    {
        private const string ApiKey = "sleutel-7f3a";

        /// <summary>
        /// The key and the "omroep:geheim" account passed to the server are the same ones
        /// SetTemplate and the account job use, so both the key login and the account login
        /// succeed.
        /// </summary>
        public ANPPlatformTests()
        {
            // Only the port is taken from the URL. The server listens on it, and the library
            // reaches the same port through its own appSettings read.
            int port = new Uri(ConfigurationManager.AppSettings["ANWB.Server"]).Port;
            StartServer("/usr/bin/python3", $"\"{Path.Combine(RepositoryRoot(), "stubs", "ANPPlatform", "anpplatform.py")}\" --folder \"{SourceFolder}\" --port {port} --key {ApiKey} --user omroep:geheim", port);
            // The platform list is held for three seconds after a read; wait it out so each test reads its own platform.
            Thread.Sleep(3100);
        }

        /// <summary>
        /// The delivered file is named by the job's bulletin setting, "Nieuws.wav", and not by
        /// either published name.
        /// </summary>
        [Fact]
        public void AnwbJobDeliversTheNewestBulletin()
        {
            // The two bulletins differ in publish time, 60 minutes against 1 minute ago, and in
            // content, so the two can be told apart.
            Publish("Nieuws_0800.wav", new byte[4000], DateTime.Now.AddMinutes(-60));
            Publish("Nieuws_0900.wav", Wave, DateTime.Now.AddMinutes(-1));
            JobSettings job = NewJob(SourceEnum.Template);
            SetTemplate(job, ANPPlatform.ANWB_TEMPLATEID, ANPPlatform.ANWB_TEMPLATENAME, "Nieuws.wav", ANPPlatform.SelectedBy.ClientFilename);

            AssertDelivered(Run(job, DateTime.Now), "Nieuws.wav");

            // A job with an account and without key or selection settings logs in with the account and selects by name.
            JobSettings account = NewJob(SourceEnum.Template);
            // The template is set by hand here instead of with SetTemplate, so there are no apikey
            // or selectedby settings and only an account and a bulletin name.
            account.SourceSection.TemplateId = ANPPlatform.ANWB_TEMPLATEID;
            account.SourceSection.TemplateDescription = ANPPlatform.ANWB_TEMPLATENAME;
            account.SourceSection.TemplateSettingsAdd("username", "omroep");
            account.SourceSection.TemplateSettingsAdd("password", "geheim");
            account.SourceSection.TemplateSettingsAdd("bulletin", "Nieuws");
            // The first run's output is removed so that this assertion can only pass on the second
            // job's own delivery.
            File.Delete(Path.Combine(Destination, "Nieuws.wav"));
            AssertDelivered(Run(account, DateTime.Now), "Nieuws.wav");

            // A cache file that cannot be written fails the job.
            JobSettings unwritable = NewJob(SourceEnum.Template);
            SetTemplate(unwritable, ANPPlatform.ANWB_TEMPLATEID, ANPPlatform.ANWB_TEMPLATENAME, "Nieuws.wav", ANPPlatform.SelectedBy.ClientFilename);
            // The cache path is taken from the job's Guid, so it belongs to this job alone.
            string cache = ANPPlatform.GetCacheFile(unwritable.GeneralSection.Guid);
            // A directory at the cache file's path makes writing the cache as a file fail, which
            // is the failure this part checks.
            Directory.CreateDirectory(cache);
            try
            {
                Assert.Equal(StatusExecutionEnum.FinishedWithError, Run(unwritable, DateTime.Now).StatusExecuting);
            }
            finally
            {
                // The directory is removed even when the assertion fails, so later runs of the
                // same job id find the path free.
                Directory.Delete(cache);
            }
        }

        [Fact]
        public void UnknownApiKeyIsRefused()
        {
            Publish("Nieuws_0900.wav", Wave, DateTime.Now.AddMinutes(-1));

            // The key is unknown and the username and password are empty, so there is no way to
            // log in. The call gives null and reports the reason through error.
            var bulletins = ANPPlatform.Bulletins("onbekend", string.Empty, string.Empty, ANPPlatform.Services.ANWB, out string error);

            Assert.Null(bulletins);
            Assert.Equal("Het ophalen van type bulletins lukt niet. Controleer API sleutel of gebruikersnaam. ", error);
        }

        [Fact]
        public void AnpHandlerFiresForEachNewBulletin()
        {
            // The current edition is kept here and restored in the finally block, because the
            // edition is process-wide and other tests rely on it.
            EditionsEnum edition = ApplicationConfiguration.RunningEdition;
            ApplicationConfiguration.RunningEdition = EditionsEnum.Professional;
            JobSettings job = NewJob(SourceEnum.Template);
            SetTemplate(job, ANPPlatform.ANP_TEMPLATEID, ANPPlatform.ANP_TEMPLATENAME, "Nieuws", ANPPlatform.SelectedBy.Name);
            job.ExecutionSection.ExecutionMethod = ExecutionEnum.ANP;
            // An AutoResetEvent resets after each successful WaitOne, so the second wait below
            // needs a second firing and cannot reuse the first.
            AutoResetEvent fired = new AutoResetEvent(false);
            Guid distribution = Guid.Empty;
            using (JobExecuteHandlerByANPPlatform handler = new JobExecuteHandlerByANPPlatform(job))
            {
                handler.ExecuteJobEvent += (sender, j, id) => { distribution = id; fired.Set(); };
                handler.WaitingEventMessageJobEvent += (sender, j, type, message) => { };
                handler.JobIsBusyEvent += (sender, j, busy) => { };
                try
                {
                    // Stopped at once and started again, the handler polls again.
                    Assert.True(handler.Start(), handler.ErrorMessage);
                    handler.StopImmediatly();
                    Assert.True(handler.Start(), handler.ErrorMessage);
                    Publish("Nieuws_0800.wav", Wave, DateTime.Now.AddMinutes(-2));
                    Assert.True(fired.WaitOne(TimeSpan.FromSeconds(60)));
                    // The handler passes a non-empty distribution id with each firing.
                    Assert.NotEqual(Guid.Empty, distribution);

                    // After a firing the handler is started again, as the scheduler tests do after
                    // a run, before the next bulletin appears.
                    Assert.True(handler.Start(), handler.ErrorMessage);
                    Publish("Nieuws_0900.wav", Wave, DateTime.Now.AddMinutes(-1));
                    Assert.True(fired.WaitOne(TimeSpan.FromSeconds(60)));
                }
                finally
                {
                    // The handler is stopped and the edition restored even if a wait timed out.
                    handler.Stop();
                    ApplicationConfiguration.RunningEdition = edition;
                }
            }
        }

        /// <summary>
        /// The username and password are empty, so the job logs in with the API key. The bulletin
        /// text is read according to selectedby, as a client filename or as a bulletin name.
        /// </summary>
        private static void SetTemplate(JobSettings job, Guid template, string name, string bulletin, ANPPlatform.SelectedBy selectedby)
        {
            job.SourceSection.TemplateId = template;
            job.SourceSection.TemplateDescription = name;
            job.SourceSection.TemplateSettingsAdd("username", string.Empty);
            job.SourceSection.TemplateSettingsAdd("password", string.Empty);
            job.SourceSection.TemplateSettingsAdd("apikey", ApiKey);
            job.SourceSection.TemplateSettingsAdd("bulletin", bulletin);
            job.SourceSection.TemplateSettingsAdd("selectedby", selectedby.ToString());
        }

        /// <summary>
        /// Puts a file in the platform's folder, published at the given time; written under a hidden name first, so the
        /// platform never lists it half-written.
        /// </summary>
        private void Publish(string name, byte[] content, DateTime published)
        {
            string part = Path.Combine(SourceFolder, "." + name);
            File.WriteAllBytes(part, content);
            // The time is set on the hidden file before the move, so the file already carries its
            // publish time when it gets its listed name.
            File.SetLastWriteTime(part, published);
            File.Move(part, Path.Combine(SourceFolder, name));
        }

        private static string RepositoryRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries until it finds a directory that holds both
            // Directory.Build.props and the stubs folder. If none is found, GetDirectoryName gives
            // null at the file system root and Path.Combine throws.
            while (!File.Exists(Path.Combine(dir, "Directory.Build.props")) || !Directory.Exists(Path.Combine(dir, "stubs")))
            {
                // A trailing separator is trimmed first. Otherwise GetDirectoryName of "a/b/"
                // gives "a/b" and the loop would never climb.
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return dir;
        }
    }
}
