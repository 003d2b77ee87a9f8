/*
 * Tests the DAT-file path in the Professional edition. A DAT file lists audio items as
 * "file;category" lines. RunDatFile makes a one-off profile and a DAT job, starts
 * ExecuteAutomaticProfessional, and writes the DAT file. It then waits for ExecuteJobDatEvent and
 * runs the job on the reported file. The tests then check the built bulletin's audio layout and
 * which folder the DAT file was moved to.
 */
using System;
using System.IO;
using System.Threading;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.DATFiles;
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
    /// A DAT job as the Professional edition runs it after its licence check: a DAT file dropped in
    /// the profile's folder starts the job, as the main window joins ExecuteAutomaticProfessional to
    /// JobExecution.
    /// </summary>
    [Collection("SourceEdition")]
    public class DatFilesTests : SourceJobTest
    {
        /// <summary>
        /// Returns the finished execution. The edition, DAT support and the profile are
        /// process-wide, so they are undone in the finally block whether or not the file was picked
        /// up.
        /// </summary>
        private JobExecution RunDatFile(string name, params string[] lines)
        {
            // A Guid in "N" format, which is 32 hex digits, makes the profile name unique among
            // the shared user configuration's profiles.
            DATFilesConfiguration profile = new DATFilesConfiguration()
            {
                DATProfile = "Test " + Guid.NewGuid().ToString("N"), DATFolder = Path.Combine(Folder, "dat"), DATAudioFolder = SourceFolder,
                DATAudioFolderDone = Path.Combine(Folder, "klaar"), DATAudioFolderFailed = Path.Combine(Folder, "fout"),
                DATSilenceCategorieItemIntro = 300, DATSilenceCategorieItem = 200, DATSilenceCategorie = 500
            };
            Directory.CreateDirectory(profile.DATFolder);
            UserConfiguration.DefaultUserConfiguration.DATProfiles.Add(profile);
            JobSettings job = NewJob(SourceEnum.Template);
            job.SourceSection.TemplateId = DATFilesProcess.DATFILES_TEMPLATEID;
            job.SourceSection.TemplateSettingsAdd("profile", profile.DATProfile);
            job.ExecutionSection.ExecutionMethod = ExecutionEnum.DATFiles;

            // The edition is set before ExecuteAutomaticProfessional is built.
            ApplicationConfiguration.RunningEdition = EditionsEnum.Professional;
            ApplicationConfiguration.DATFilesSupportEnabled = true;
            ExecuteAutomaticProfessional automatic = new ExecuteAutomaticProfessional();
            try
            {
                string started = null;
                // Messages is locked because this handler can add to it while the test thread
                // reads it.
                automatic.WaitingEventMessageJobEvent += (sender, settings, type, message) => { lock (Messages) Messages.Add(message); };
                automatic.ExecuteJobDatEvent += (sender, settings, datFile) => started = datFile;
                automatic.AddJobAndRun(job);
                // Stopped at once and started again, the job's handler watches the folder again.
                automatic.StopImmedialty();
                automatic.Start(job);
                // The DAT file is written only after the restart, so it is the restarted handler
                // that must see it.
                File.WriteAllLines(Path.Combine(profile.DATFolder, name), lines);

                // Polls every 50 ms for up to 10 seconds. If the file is never reported, the
                // assertion shows every message gathered.
                DateTime end = DateTime.Now.AddSeconds(10);
                while (started == null && DateTime.Now < end)
                {
                    Thread.Sleep(50);
                }
                Assert.True(started != null, string.Join(" | ", Messages));
                return Run(job, DateTime.Now, started);
            }
            finally
            {
                automatic.Remove(job);
                UserConfiguration.DefaultUserConfiguration.DATProfiles.Remove(profile);
                // The flags are reset to fixed values, DAT support off and Freeware, and not to
                // what they were before the call.
                ApplicationConfiguration.DATFilesSupportEnabled = false;
                ApplicationConfiguration.RunningEdition = EditionsEnum.Freeware;
            }
        }

        [Fact]
        public void DatFileBuildsOneBulletinWithTheProfileSilencesAndMovesToDone()
        {
            // Each item is a 0.4 s tone at its own pitch, so every part of the bulletin can be
            // found by its frequency.
            TestAudio.WriteWav(Path.Combine(SourceFolder, "een.wav"), 44100, 1, TestAudio.Tone(0.4, 440));
            TestAudio.WriteWav(Path.Combine(SourceFolder, "twee.wav"), 44100, 1, TestAudio.Tone(0.4, 660));
            TestAudio.WriteWav(Path.Combine(SourceFolder, "drie.wav"), 44100, 1, TestAudio.Tone(0.4, 880));

            // een and twee share the category "binnenland" and drie is "sport", so there are two
            // clusters.
            JobExecution execution = RunDatFile("bulletin.dat", "een.wav;binnenland", "twee.wav;binnenland", "drie.wav;sport");

            Assert.True(execution.StatusExecuting == StatusExecutionEnum.FinishedWithoutError, execution.ErrorMessage + " | " + string.Join(" | ", Messages));
            Measured bulletin = TestAudio.Measure(Path.Combine(Destination, "bulletin.wav"));
            // een, 0.3 s after the intro, twee, 0.5 s between the clusters, drie
            Assert.InRange(bulletin.Duration, 1.95, 2.05);
            Assert.InRange(bulletin.Frequency(0.05, 0.35), 430, 450);
            Assert.True(bulletin.PeakDb(0.42, 0.68) < -60);
            Assert.InRange(bulletin.Frequency(0.75, 1.05), 650, 670);
            Assert.True(bulletin.PeakDb(1.12, 1.58) < -60);
            Assert.InRange(bulletin.Frequency(1.65, 1.95), 870, 890);
            Assert.True(File.Exists(Path.Combine(Folder, "klaar", "bulletin.dat")));
        }

        [Fact]
        public void DatFileNamingAMissingItemMovesToFailed()
        {
            // ontbreekt.wav is never written to SourceFolder, so the item the DAT file names does
            // not exist.
            JobExecution execution = RunDatFile("fout.dat", "ontbreekt.wav;binnenland");

            Assert.Equal(StatusExecutionEnum.FinishedWithError, execution.StatusExecuting);
            Assert.True(File.Exists(Path.Combine(Folder, "fout", "fout.dat")));
        }
    }
}
