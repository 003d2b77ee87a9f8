/*
 * Tests the Freeware and Professional schedulers. Jobs are saved through JobAdmin into a jobs
 * folder under the test's Folder, and the scheduler events are wired to shared recorders. Ran
 * stores the time of each run in _runs and signals _fired. Every waiting message is added to
 * Messages, and Said takes a locked snapshot of it. Each test waits on _fired with a timeout to
 * check that a job fired, or did not fire. Dispose removes the saved jobs and restores the edition
 * and the jobs folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.General.Enums;
using JalleRio.ZendeNia.Lib.Job.ExecuteAutomatic.Freeware;
using JalleRio.ZendeNia.Lib.Job.ExecuteAutomatic.Professional;
using JalleRio.ZendeNia.Lib.Job.Execution;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using Xunit;

namespace JalleRio.ZendeNia.Lib.Tests
{
    /// <summary>
    /// The schedulers as the main window joins them: jobs saved as 'Beheer opdrachten' does, the
    /// scheduler started and every event answered. The Professional parts run behind the licence
    /// check, so the edition is set as the Professional start does after it; edition and folders are
    /// set for the whole process, so these run alone.
    /// </summary>
    [Collection("SourceEdition")]
    public class SchedulerTests : SourceJobTest, IDisposable
    {
        /// <summary>
        /// The jobs folder in use before the test, put back in Dispose.
        /// </summary>
        private readonly string _jobs = ApplicationConfiguration.JobsDirectory;
        /// <summary>
        /// Every job saved by Save, so that Dispose can remove it from JobAdmin.
        /// </summary>
        private readonly List<JobSettings> _saved = new List<JobSettings>();
        private readonly AutoResetEvent _fired = new AutoResetEvent(false);
        /// <summary>
        /// The times Ran recorded. It is only touched under its own lock.
        /// </summary>
        private readonly List<DateTime> _runs = new List<DateTime>();

        public SchedulerTests()
        {
            // Redirecting the jobs folder keeps the saves inside this test's folder.
            ApplicationConfiguration.JobsDirectory = Path.Combine(Folder, "jobs");
            Directory.CreateDirectory(ApplicationConfiguration.JobsDirectory);
        }

        void IDisposable.Dispose()
        {
            foreach (JobSettings job in _saved)
            {
                JobAdmin.DefaultInstance.Remove(job);
            }
            ApplicationConfiguration.RunningEdition = EditionsEnum.Freeware;
            ApplicationConfiguration.JobsDirectory = _jobs;
            // Calls the class's public Dispose. That is a different method from this explicit
            // interface member, so the call does not recurse.
            Dispose();
        }

        /// <summary>
        /// The next whole minute, at least five seconds ahead.
        /// </summary>
        private static DateTime NextMinute()
        {
            // From second 55 on, sleeps into the next minute. For example, at 10:23:57 it sleeps 4
            // s to 10:24:01 and returns 10:25:00. Before second 55 the next whole minute is always
            // more than 5 s away.
            if (DateTime.Now.Second >= 55)
            {
                Thread.Sleep(TimeSpan.FromSeconds(61 - DateTime.Now.Second));
            }
            DateTime now = DateTime.Now;
            return new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0).AddMinutes(1);
        }

        private JobSettings Save(JobSettings job, string name, ExecutionEnum execution)
        {
            job.GeneralSection.Description = name;
            job.ExecutionSection.ExecutionMethod = execution;
            // Saving fails the test with JobAdmin's error text.
            Assert.True(JobAdmin.DefaultInstance.Save(job, out string error), error);
            _saved.Add(job);
            return job;
        }

        /// <summary>
        /// A job on a local file that runs at the given minute of every hour.
        /// </summary>
        private JobSettings SaveTimeJob(string name, int minute)
        {
            JobSettings job = NewJob(SourceEnum.LocalNetwork);
            job.SourceSection.File = Path.Combine(Folder, "toon.wav");
            job.ExecutionSection.StartMinute = minute;
            return Save(job, name, ExecutionEnum.Timeschema);
        }

        /// <summary>
        /// Matches the ExecuteJobEvent signature, so it can be attached directly.
        /// </summary>
        private void Ran(object sender, JobSettings job, Guid distributionAnpId)
        {
            lock (_runs)
            {
                _runs.Add(DateTime.Now);
            }
            _fired.Set();
        }

        private string[] Said()
        {
            lock (Messages)
            {
                // A copy is returned, so the assertions can enumerate it while handlers keep
                // adding messages.
                return Messages.ToArray();
            }
        }

        private ExecuteAutomaticProfessional NewProfessional()
        {
            ApplicationConfiguration.RunningEdition = EditionsEnum.Professional;
            ExecuteAutomaticProfessional automatic = new ExecuteAutomaticProfessional();
            automatic.ExecuteJobEvent += Ran;
            // The other events get empty handlers, and the waiting messages go to Messages.
            automatic.ExecuteJobDatEvent += (sender, job, datFile) => { };
            automatic.JobIsBusyEvent += (sender, job, busy) => { };
            automatic.WaitingEventMessageJobEvent += (sender, job, type, message) => { lock (Messages) Messages.Add(message); };
            return automatic;
        }

        [Fact]
        public void FreewareRaisesTheJobAtItsStartTime()
        {
            DateTime due = NextMinute();
            JobSettings job = SaveTimeJob("Tijdschema freeware", due.Minute);
            using (ExecuteAutomaticFreeware automatic = new ExecuteAutomaticFreeware())
            {
                JobSettings started = null;
                automatic.ExecuteJobEvent += (sender, settings, id) => { started = settings; Ran(sender, settings, id); };
                automatic.JobIsBusyEvent += (sender, settings, busy) => { };
                automatic.WaitingEventMessageJobEvent += (sender, settings, type, message) => { lock (Messages) Messages.Add(message); };

                Assert.True(automatic.Start(), automatic.ErrorMessage);
                // The start minute is at most about a minute away, so 65 s covers it. If the wait
                // times out, every message is shown.
                Assert.True(_fired.WaitOne(TimeSpan.FromSeconds(65)), string.Join(" | ", Said()));

                Assert.Equal(job.GeneralSection.Guid, started.GeneralSection.Guid);
                // Single also checks that the job ran exactly once, and the run must fall within
                // two seconds after the minute.
                Assert.InRange(_runs.Single(), due, due.AddSeconds(2));
                // The Freeware message starts with the short time and " - ". The Professional one,
                // checked below, has "u - " after the time.
                Assert.Contains(Said(), message => message.StartsWith(due.ToString("t") + " - "));
            }
        }

        [Fact]
        public void FreewareRefusesTwoJobsOnTheSameStartTime()
        {
            // Thirty minutes ahead, so neither job falls due while the test runs. Both jobs share
            // the same start minute.
            int minute = DateTime.Now.AddMinutes(30).Minute;
            SaveTimeJob("Gelijk een", minute);
            SaveTimeJob("Gelijk twee", minute);
            using (ExecuteAutomaticFreeware automatic = new ExecuteAutomaticFreeware())
            {
                automatic.ExecuteJobEvent += Ran;
                automatic.JobIsBusyEvent += (sender, settings, busy) => { };
                automatic.WaitingEventMessageJobEvent += (sender, settings, type, message) => { };

                Assert.False(automatic.Start());

                Assert.Equal(ExecuteAutomaticFreeware.ReasonNoStart.SameStartTime, automatic.ReasonNoStartAutomatic);
                Assert.Contains("gelijke starttijden", automatic.ErrorMessage);
                // Each clashing job is listed by description as "- name<br/>".
                Assert.Contains("- Gelijk een<br/>", automatic.ErrorMessage);
                Assert.Contains("- Gelijk twee<br/>", automatic.ErrorMessage);
            }
        }

        [Fact]
        public void ProfessionalTimeSchemaFiresWhenDueAndReportsTheWait()
        {
            DateTime due = NextMinute();
            JobSettings job = SaveTimeJob("Tijdschema professional", due.Minute);
            ExecuteAutomaticProfessional automatic = NewProfessional();
            try
            {
                Assert.True(automatic.Start(), automatic.ErrorMessage);
                Assert.True(_fired.WaitOne(TimeSpan.FromSeconds(65)), string.Join(" | ", Said()));

                Assert.InRange(_runs.Single(), due, due.AddSeconds(2));
                // The next-run message holds the due time in DateTime's default string form.
                Assert.Contains("Volgend tijdstip van uitvoering is: " + due, Said());
                Assert.Contains(Said(), message => message.StartsWith(due.ToString("t") + "u - "));

                // After the run the main window starts the job's handler again: next hour.
                automatic.Start(job);
                // The job is started again after its run, so the next run it reports is one hour
                // later.
                Assert.Contains("Volgend tijdstip van uitvoering is: " + due.AddHours(1), Said());
            }
            finally
            {
                automatic.Remove(job);
            }
        }

        [Fact]
        public void ProfessionalXmlFiresOnEveryNewVersionOfTheFeed()
        {
            // StartHttp returns the port, and Served maps each request path to the bytes served
            // for it.
            int port = StartHttp();
            DateTime version = new DateTime(2026, 3, 2, 8, 0, 0);
            Served["/feed.xml"] = Feed(version);
            JobSettings job = NewJob(SourceEnum.XML);
            job.SourceSection.XmlUrl = $"http://127.0.0.1:{port}/feed.xml";
            job.SourceSection.XmlXPathAudioFile = "/feed/audio/file";
            job.SourceSection.XmlXPathAudioVersion = "/feed/audio/version";
            // A one-second poll, so a changed feed is noticed well inside the 10 s wait below.
            job.ExecutionSection.XmlPoolingTime = TimeSpan.FromSeconds(1);
            Save(job, "Xml versie", ExecutionEnum.XmlUpdate);
            ExecuteAutomaticProfessional automatic = NewProfessional();
            try
            {
                // The first version read runs the job only with "uitvoeren bij opstarten".
                Assert.True(automatic.Start(), automatic.ErrorMessage);
                Assert.False(_fired.WaitOne(TimeSpan.FromSeconds(3)), "Uitgevoerd bij opstarten.");

                // Each pass sets the version to change hours after the start version, +1 h and
                // then +2 h, so each feed is newer than the last one.
                for (int change = 1; change <= 2; change++)
                {
                    // After the run the main window starts the job's handler again; stopped at once in between, it
                    // polls all the same.
                    automatic.StopImmedialty();
                    automatic.Start(job);
                    // For 2 s after the restart the feed still shows the version already seen, and
                    // the job must not run on it again.
                    Assert.False(_fired.WaitOne(TimeSpan.FromSeconds(2)), "Zelfde versie opnieuw uitgevoerd.");
                    Served["/feed.xml"] = Feed(version.AddHours(change));
                    Assert.True(_fired.WaitOne(TimeSpan.FromSeconds(10)), string.Join(" | ", Said()));
                }
                // One run per change and none at start.
                Assert.Equal(2, _runs.Count);
            }
            finally
            {
                automatic.Remove(job);
            }
        }

        private static byte[] Feed(DateTime version)
        {
            // The "s" format writes the version as yyyy-MM-ddTHH:mm:ss.
            return Encoding.UTF8.GetBytes($"<feed><audio><file>nieuws.wav</file><version>{version:s}</version></audio></feed>");
        }

        [Fact]
        public void ReloadingTheJobsLeavesOneHandlerPerJob()
        {
            JobSettings job = SaveTimeJob("Herladen", NextMinute().Minute);
            ExecuteAutomaticProfessional automatic = NewProfessional();
            List<object> senders = new List<object>();
            // The sender of each waiting message shows which handler object is counting down.
            automatic.WaitingEventMessageJobEvent += (sender, settings, type, message) => { lock (senders) senders.Add(sender); };
            try
            {
                // Reloads after changes in 'Beheer opdrachten', as both main windows do them.
                Assert.True(automatic.Start(), automatic.ErrorMessage);
                automatic.Stop();
                Assert.True(automatic.Start(), automatic.ErrorMessage);
                // Start, Stop, Start and AddJobAndRun are each a chance to create a handler for
                // the same job.
                automatic.AddJobAndRun(job);
                lock (senders)
                {
                    // Messages from the reloads are dropped, so only the countdown after them is
                    // checked.
                    senders.Clear();
                }

                // Only the last handler counts down, once a second.
                Thread.Sleep(1500);
                lock (senders)
                {
                    // Within 1.5 s there is at least one tick, and Distinct must reduce all
                    // senders to one.
                    Assert.Single(senders.Distinct());
                }

                // Switched to manual: no handler is left.
                Save(job, "Herladen", ExecutionEnum.Manual);
                automatic.AddJobAndRun(job);
                lock (senders)
                {
                    senders.Clear();
                }
                // The wait is longer than the one-second countdown, so any handler that was left
                // would have sent a message.
                Thread.Sleep(1200);
                Assert.Empty(senders);
            }
            finally
            {
                automatic.Remove(job);
            }
        }
    }
}
