/*
 * Checks what a job run does after it ends: it runs jobs through the base-class helpers and then
 * inspects the files, mail, SMS outbox, logs and reports the run leaves behind. AfterRunJobTest
 * builds jobs that fail or copy a real file, starts a local SMTP server that stores mail in a
 * maildir folder, and polls a folder until a file containing a given text appears. The two test
 * classes build on these helpers. Tests that change the shared user configuration put it back in
 * finally blocks. The edition tests swap process-wide settings in their constructor and restore
 * them in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using JalleRio.Lib.Classes.SMS.Data;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.Configuration.ConfigurationSections;
using JalleRio.ZendeNia.Lib.Email;
using JalleRio.ZendeNia.Lib.Email.Data;
using JalleRio.ZendeNia.Lib.Email.Data.ConfigurationCollections;
using JalleRio.ZendeNia.Lib.General.Enums;
using JalleRio.ZendeNia.Lib.Job.Execution;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using Xunit;

namespace JalleRio.ZendeNia.Lib.Tests
{
    public abstract class AfterRunJobTest : SourceJobTest
    {
        /// <summary>
        /// A job whose source file is missing, so every run fails.
        /// </summary>
        protected JobSettings FailingJob(string description)
        {
            // The path is built but no file is written there, so the run fails on a missing source
            // file; the mail test expects that error text in its report.
            JobSettings job = NewJob(SourceEnum.LocalNetwork);
            job.GeneralSection.Description = description;
            job.SourceSection.File = Path.Combine(SourceFolder, "ontbreekt.wav");
            return job;
        }

        /// <summary>
        /// Unlike FailingJob, the source file really exists, so the run can copy it and end with
        /// FinishedWithoutError; the edition tests then find it in Destination under the same file
        /// name.
        /// </summary>
        protected JobSettings CopyJob(string description, string file)
        {
            JobSettings job = NewJob(SourceEnum.LocalNetwork);
            job.GeneralSection.Description = description;
            job.SourceSection.File = Path.Combine(SourceFolder, file);
            // Any bytes left in the file from an earlier test with the same name are overwritten
            // with the Wave sample.
            File.WriteAllBytes(job.SourceSection.File, Wave);
            return job;
        }

        /// <summary>
        /// The "new" subfolder of a maildir is where delivered messages land, so tests poll it
        /// rather than the "mail" folder handed to the SMTP handler.
        /// </summary>
        protected string Mailbox => Path.Combine(Folder, "mail", "new");

        /// <summary>
        /// Debian's aiosmtpd on 127.0.0.1, keeping each mail it receives in Mailbox.
        /// </summary>
        protected int StartSmtp()
        {
            // A free port is picked per call, so each test gets its own SMTP server and mail
            // folder; the caller must point the mail settings at the returned port.
            int port = FreePort();
            // The Mailbox handler is given the "mail" folder, whose "new" subfolder is the Mailbox
            // property polled by the tests.
            StartServer("/usr/bin/python3", $"-m aiosmtpd -n -l 127.0.0.1:{port} -c aiosmtpd.handlers.Mailbox \"{Path.Combine(Folder, "mail")}\"", port);
            return port;
        }

        /// <summary>
        /// Returns the full text of the first file in the folder that contains the text, or null
        /// when the time runs out or the folder never appears.
        /// </summary>
        protected static string WaitForFile(string folder, string text, int seconds)
        {
            // The deadline uses wall-clock time, so a wait of 90 seconds is about 450 passes of
            // the 200 ms loop below.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                if (Directory.Exists(folder))
                {
                    // Every file is read again on each pass, so a file that gains the text later,
                    // or arrives later, is still found.
                    string found = Directory.GetFiles(folder).Select(File.ReadAllText).FirstOrDefault(t => t.Contains(text));
                    if (found != null) return found;
                }
                Thread.Sleep(200);
            }
            // Null here is what tests assert on when something must not have been written, as in
            // the SMS time-window check.
            return null;
        }

    }

    /// <summary>
    /// What a run does when it has ended: e-mail, SMS, command, clean-up of the destination.
    /// </summary>
    public class AfterRunTests : AfterRunJobTest
    {
        [Fact]
        public void FailedRunSendsTheEmailReport()
        {
            // The server is started before the mail settings are set because the port is only
            // known once it is running.
            int port = StartSmtp();
            // This is a shared instance, not a copy, so every change below is visible to the run
            // and must be undone in the finally block.
            UserConfigurationData user = UserConfiguration.DefaultUserConfiguration;
            EmailData to = new EmailData { EmailAddress = "redactie@omroep.example" };
            user.EmailSettings.SMTPServer = "127.0.0.1";
            user.EmailSettings.SMTPPort = port;
            user.EmailSettings.SMTPSslEnabled = false;
            user.EmailSettings.SMTPAutorisationEnabled = false;
            user.EmailSettings.FromEmailAddress = "tool@omroep.example";
            user.EmailSettings.SendEmailWhenFailed = true;
            user.EmailSettings.Enabled = true;
            user.EmailAdresses.Add(to);
            // Eight hex digits from a new Guid make the job description unique, so the search
            // below can only match the mail for this run, not one left by an earlier test.
            string description = "Mail " + Guid.NewGuid().ToString("N").Substring(0, 8);
            try
            {
                // The controller stays alive until the mail has been found, for the whole time the
                // run and its report mail take.
                using (new EmailController())
                {
                    JobExecution execution = Run(FailingJob(description), DateTime.Now);
                    Assert.Equal(StatusExecutionEnum.FinishedWithError, execution.StatusExecuting);

                    // The wait allows up to 90 seconds for the report mail to reach the local
                    // server.
                    string mail = WaitForFile(Mailbox, description, 90);
                    Assert.NotNull(mail);
                    Assert.Contains("To: redactie@omroep.example", mail);
                    Assert.Contains($"FOUT! Opdracht '{description}' is niet uitgevoerd.", mail);
                    Assert.Contains("Bestand niet gevonden", mail);
                }
            }
            finally
            {
                // Turning mail off and removing the address restores the shared configuration even
                // when an assertion above fails.
                user.EmailSettings.Enabled = false;
                user.EmailAdresses.Remove(to);
            }
        }

        [Fact]
        public void TestMailIsSent()
        {
            // A plain send with no job run, so only the SMTP server needs to be running.
            int port = StartSmtp();
            EmailAdressesConfigColl to = new EmailAdressesConfigColl();
            to.Add(new EmailData { EmailAddress = "test@omroep.example" });

            // The message goes to the local server on the chosen port, with the same local sender
            // address as the report test.
            EmailController.SendTestMail("127.0.0.1", false, null, null, port, "tool@omroep.example", to, false);

            // The search text is the mail's fixed subject or body text, since there is no unique
            // job description to look for.
            string mail = WaitForFile(Mailbox, "Test e-mail bericht", 10);
            Assert.NotNull(mail);
            Assert.Contains("To: test@omroep.example", mail);
            Assert.Contains("Dit is een test bericht.", mail);
        }

        [Fact]
        public void FailedRunSendsAnSmsToEachNumberOnlyWithinTheTimeWindow()
        {
            // The outbox lies under the system temp folder, outside this test's own folder, so
            // results from other runs can be there; the unique descriptions below keep the
            // searches apart.
            string outbox = Path.Combine(Path.GetTempPath(), "MessageBird", "outbox");
            Directory.CreateDirectory(outbox);
            // The balance file is written before any run so that sending has a balance to read.
            File.WriteAllText(Path.Combine(outbox, "balance.txt"), "1000");
            UserConfigurationData user = UserConfiguration.DefaultUserConfiguration;
            SMSTelNumber first = new SMSTelNumber { Number = "+31 6 12345678" };
            SMSTelNumber second = new SMSTelNumber { Number = "06-87654321" };
            user.MessageBirdApiToken = "test-token";
            user.SMSTelNumber.Add(first);
            user.SMSTelNumber.Add(second);
            // Two separate descriptions let the second run's check prove that no message with its
            // text was written, independent of the first run's message.
            string inside = "SMS " + Guid.NewGuid().ToString("N").Substring(0, 8);
            string outside = "SMS " + Guid.NewGuid().ToString("N").Substring(0, 8);
            try
            {
                // Midnight to 23:59:59 covers the whole day, so the first run is inside the window
                // at any time the test runs.
                user.SMSStartEndTime.SMSBeginTime = TimeSpan.Zero;
                user.SMSStartEndTime.SMSEndTime = new TimeSpan(23, 59, 59);
                JobSettings job = FailingJob(inside);
                job.GeneralSection.SMSWhenFailed = true;
                Run(job, DateTime.Now);

                // Only one second is allowed, so the message must be in the outbox by the time Run
                // returns or very soon after; the failure text lists the run's messages to help
                // diagnose it.
                string sms = WaitForFile(outbox, inside, 1);
                Assert.True(sms != null, string.Join(" | ", Messages));
                Assert.Contains("Originator: ZendeNia", sms);
                // The first number is expected with its plus and spaces removed; for the second
                // only the digits 687654321 need to appear, whatever prefix the stored number
                // gets.
                Assert.Contains("31612345678 (Sent)", sms);
                Assert.Contains("687654321 (Sent)", sms);
                Assert.Contains($"Opdracht {inside} is niet met succes uitgevoerd.", sms);

                // A start after the end allows no time of day.
                user.SMSStartEndTime.SMSBeginTime = new TimeSpan(23, 59, 59);
                user.SMSStartEndTime.SMSEndTime = TimeSpan.Zero;
                job = FailingJob(outside);
                job.GeneralSection.SMSWhenFailed = true;
                Run(job, DateTime.Now);

                // The run must report that it skipped sending, and the outbox must hold no message
                // with this run's text.
                Assert.Contains("SMS niet verzonden. Buiten de SMS tijden.", Messages);
                Assert.Null(WaitForFile(outbox, outside, 1));
            }
            finally
            {
                user.SMSTelNumber.Remove(first);
                user.SMSTelNumber.Remove(second);
                // The window is reset to the full day that the first run used, so later tests see
                // the same SMS settings.
                user.SMSStartEndTime.SMSBeginTime = TimeSpan.Zero;
                user.SMSStartEndTime.SMSEndTime = new TimeSpan(23, 59, 59);
            }
        }

        [Fact]
        public void CommandRunsOnSuccessAndOtherCommandOnFailure()
        {
            // Both commands write into the test folder, so each test run starts with an empty
            // output file.
            string script = Path.Combine(Folder, "na.sh");
            string output = Path.Combine(Folder, "na.txt");
            // The script appends its first argument as one line to the file named by its second
            // argument, so the file records which commands ran and in what order.
            File.WriteAllText(script, "#!/bin/sh\necho \"$1\" >> \"$2\"\n");
            // Without the execute bit the script cannot be run directly as a command.
            Assert.Equal(0, Execute("chmod", $"+x \"{script}\"", null));

            // This job has both a success and a failure command; only the success one may run,
            // which the single-line check below proves.
            JobSettings success = CopyJob("Commando gelukt", "gelukt.wav");
            success.GeneralSection.RunCmdWhenSucceedEndabled = true;
            success.GeneralSection.CmdToExecuteWhenSucceed.Command = script;
            success.GeneralSection.CmdToExecuteWhenSucceed.Parameters = $"gelukt \"{output}\"";
            success.GeneralSection.RunCmdWhenFailedEnabled = true;
            success.GeneralSection.CmdToExecuteWhenFailed.Command = script;
            success.GeneralSection.CmdToExecuteWhenFailed.Parameters = $"fout \"{output}\"";
            Assert.Equal(StatusExecutionEnum.FinishedWithoutError, Run(success, DateTime.Now).StatusExecuting);
            // Exactly one line is expected: a stray failure command would have added a second one.
            Assert.Equal(new[] { "gelukt" }, WaitForLines(output, 1));

            JobSettings failure = FailingJob("Commando mislukt");
            failure.GeneralSection.RunCmdWhenFailedEnabled = true;
            failure.GeneralSection.CmdToExecuteWhenFailed.Command = script;
            failure.GeneralSection.CmdToExecuteWhenFailed.Parameters = $"mislukt \"{output}\"";
            // The failing job only has a failure command, and it appends to the same file after
            // the success run's line.
            Assert.Equal(StatusExecutionEnum.FinishedWithError, Run(failure, DateTime.Now).StatusExecuting);
            // Order matters here: the line from the earlier success run must come before the one
            // from this failure.
            Assert.Equal(new[] { "gelukt", "mislukt" }, WaitForLines(output, 2));
        }

        /// <summary>
        /// Polls for up to ten seconds until the file has at least the given number of lines,
        /// because the commands can finish after Run returns.
        /// </summary>
        private static string[] WaitForLines(string file, int count)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            // The file is only read when it exists, so polling before the first command writes it
            // does not throw.
            while (DateTime.Now < end && (!File.Exists(file) || File.ReadAllLines(file).Length < count))
            {
                Thread.Sleep(50);
            }
            // A missing file gives an empty array, so the assertion reports the difference instead
            // of throwing.
            return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        }

        [Fact]
        public void FailedRunRemovesOnlyItsOwnFilesFromTheDestination()
        {
            // The parentheses in the description must be matched as plain text when the run looks
            // for its own earlier files.
            JobSettings job = FailingJob("Nieuws (regio)");
            job.DestionationSection.RenameAudioFileEnabled = true;
            // The pattern puts the description, an eight-digit date and a two-digit hour in front
            // of ".wav"; for example 25 December 2024 at 14:00 gives "Nieuws
            // (regio)_20241225_14.wav".
            job.DestionationSection.RenameAudioFile = "%opdracht%_%jjjj%%mm%%dd%_%hh%.wav";
            job.GeneralSection.FailedRemoveDestionationJobs = true;
            // Both names fit the pattern; the second has another date, so files from any date and
            // hour count as the job's own.
            string[] own = { "Nieuws (regio)_20241225_14.wav", "Nieuws (regio)_20260131_09.wav" };
            // Each of these breaks the pattern once: an extra prefix, an extra extension, a
            // character in place of the dot, and a seven-digit date; none may be removed.
            string[] others = { "Extra Nieuws (regio)_20241225_14.wav", "Nieuws (regio)_20241225_14.wav.bak", "Nieuws (regio)_20241225_14xwav", "Nieuws (regio)_2024125_14.wav" };
            foreach (string file in own.Concat(others))
            {
                File.WriteAllBytes(Path.Combine(Destination, file), Wave);
            }

            Assert.Equal(StatusExecutionEnum.FinishedWithError, Run(job, DateTime.Now).StatusExecuting);

            // Sorting both lists makes the check independent of directory order; exactly the
            // non-matching files must remain.
            Assert.Equal(others.OrderBy(f => f), Directory.GetFiles(Destination).Select(Path.GetFileName).OrderBy(f => f));
        }
    }

    /// <summary>
    /// The XML report, chained jobs and the validity clean-up are Professional only; the edition and
    /// folders are set for the whole process, so these run alone.
    /// </summary>
    [Collection("SourceEdition")]
    public class AfterRunEditionTests : AfterRunJobTest, IDisposable
    {
        /// <summary>
        /// Field initialisers run before the constructor body, so these hold the settings as they
        /// were before this test changed them.
        /// </summary>
        private readonly string _jobs = ApplicationConfiguration.JobsDirectory;
        private readonly string _logs = ApplicationConfiguration.LogFilesDirectory;
        private readonly string _xml = ApplicationConfiguration.XmlDataDocumentDirectory;

        /// <summary>
        /// xUnit creates a new instance for each test, so these settings are set, and later
        /// restored, around every single test.
        /// </summary>
        public AfterRunEditionTests()
        {
            ApplicationConfiguration.RunningEdition = EditionsEnum.Professional;
            ApplicationConfiguration.JobsDirectory = Path.Combine(Folder, "jobs");
            ApplicationConfiguration.LogFilesDirectory = Path.Combine(Folder, "log");
            ApplicationConfiguration.XmlDataDocumentDirectory = Path.Combine(Folder, "xml");
            // Only the jobs folder is created here; the log and XML folders are left for the code
            // under test.
            Directory.CreateDirectory(ApplicationConfiguration.JobsDirectory);
        }

        /// <summary>
        /// xUnit calls this after each test, which undoes the constructor's changes to the
        /// process-wide configuration.
        /// </summary>
        void IDisposable.Dispose()
        {
            ApplicationConfiguration.RunningEdition = EditionsEnum.Freeware;
            ApplicationConfiguration.JobsDirectory = _jobs;
            ApplicationConfiguration.LogFilesDirectory = _logs;
            ApplicationConfiguration.XmlDataDocumentDirectory = _xml;
            // The explicit interface method cannot call itself by simple name, so this call goes
            // to the inherited Dispose.
            Dispose();
        }

        [Fact]
        public void XmlReportIsWrittenWithTheResult()
        {
            // The report is expected to be named after the description, "Rapport", in the XML
            // folder set by the constructor.
            JobSettings job = CopyJob("Rapport", "rapport.wav");
            job.GeneralSection.CreateXMLDoc = true;

            Assert.Equal(StatusExecutionEnum.FinishedWithoutError, Run(job, DateTime.Now).StatusExecuting);

            XmlDocument report = new XmlDocument();
            // The load throws if the run wrote no report under that name, which fails the test.
            report.Load(Path.Combine(ApplicationConfiguration.XmlDataDocumentDirectory, "Rapport.xml"));
            Assert.Equal("Rapport", report.SelectSingleNode("/zendeniatool/result/job").InnerText);
            Assert.Equal(job.GeneralSection.Guid.ToString(), report.SelectSingleNode("/zendeniatool/result/job/@guid").Value);
            Assert.Equal("False", report.SelectSingleNode("/zendeniatool/result/error/@failed").Value);
            // The delivered file is recorded under the element names as spelled in the report; the
            // path must equal the copy in Destination.
            Assert.Equal(Path.Combine(Destination, "rapport.wav"), report.SelectSingleNode("/zendeniatool/result/files/file/destionations/destionation").InnerText);
        }

        [Fact]
        public void ChainedJobRunsAfterTheFirst()
        {
            // The next job is saved under a unique description, because it has to be stored before
            // it can be loaded by its Guid.
            JobSettings next = CopyJob("Volgende " + Guid.NewGuid().ToString("N").Substring(0, 8), "volgende.wav");
            // On failure the save's error text becomes the assertion message.
            Assert.True(JobAdmin.DefaultInstance.Save(next, out string error), error);
            try
            {
                JobSettings job = CopyJob("Eerste", "eerste.wav");
                job.GeneralSection.SuccessRunJobEnabled = true;
                job.GeneralSection.SuccessRunJob = next.GeneralSection.Guid;
                // The execution is built by hand so the handler can be attached before the run
                // starts.
                JobExecution execution = new JobExecution(job, Guid.Empty, null);
                // As the main window: the run waits for the handler, which only notes the job to run next.
                Guid requested = Guid.Empty;
                execution.ExecuteNextJobWhenCurrentSuccessEvent += (sender, pRunJob) => requested = pRunJob;

                Assert.Equal(StatusExecutionEnum.FinishedWithoutError, Run(execution, DateTime.Now).StatusExecuting);
                Assert.Equal(next.GeneralSection.Guid, requested);
                // The next job's file must not be in Destination yet, which proves the first run
                // only raised the event and did not run the job itself.
                Assert.False(File.Exists(Path.Combine(Destination, "volgende.wav")));

                // Loading by the Guid the event passed, then running that job, completes the chain
                // the way the handler's owner would.
                AssertDelivered(Run(JobAdmin.DefaultInstance.Load(requested), DateTime.Now), "volgende.wav");
            }
            finally
            {
                // Removing the saved job keeps it out of the shared jobs folder for later tests,
                // even when an assertion fails.
                JobAdmin.DefaultInstance.Remove(next);
            }
        }

        [Fact]
        public void ExpiredFeedFilesAreRemovedAndLogged()
        {
            int port = StartHttp();
            // The valid-until time lies one minute in the past, written in sortable form, so the
            // audio is already out of date when the run reads the feed.
            Served["/feed.xml"] = Encoding.UTF8.GetBytes($"<feed><audio><file>http://127.0.0.1:{port}/oud.wav</file>" +
                $"<validuntil>{DateTime.Now.AddMinutes(-1):s}</validuntil></audio></feed>");
            Served["/oud.wav"] = Wave;
            JobSettings job = NewJob(SourceEnum.XML);
            job.GeneralSection.Description = "Geldig " + Guid.NewGuid().ToString("N").Substring(0, 8);
            job.SourceSection.XmlUrl = $"http://127.0.0.1:{port}/feed.xml";
            job.SourceSection.XmlXPathAudioFile = "/feed/audio/file";
            job.SourceSection.XmlAudioValidateEnabled = true;
            job.SourceSection.XmlXPathAudioValidateUntil = "/feed/audio/validuntil";

            // The run itself still succeeds; the expired file is delivered and then cleaned up.
            Assert.Equal(StatusExecutionEnum.FinishedWithoutError, Run(job, DateTime.Now).StatusExecuting);

            // The log is found by the description in brackets plus the fixed word that precedes
            // the clean-up entries, so only this run's entry matches.
            string log = WaitForFile(ApplicationConfiguration.LogFilesDirectory, $"[{job.GeneralSection.Description}] Geldigheid", 10);
            Assert.NotNull(log);
            Assert.Contains($"Verwijderd '{Path.Combine(Destination, "oud.wav")}'", log);
            // The log line alone is not enough: the file must also really be gone from
            // Destination.
            Assert.False(File.Exists(Path.Combine(Destination, "oud.wav")));
        }
    }
}
