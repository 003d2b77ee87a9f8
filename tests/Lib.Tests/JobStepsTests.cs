using System;
using System.IO;
using System.Linq;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.General.Enums;
using JalleRio.ZendeNia.Lib.Job.Execution;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using Xunit;
using static JalleRio.ZendeNia.Lib.Tests.TestAudio;

namespace JalleRio.ZendeNia.Lib.Tests
{
    /// <summary>
    /// A run's middle steps (checks, audio design, delivery) on a file taken from a local folder.
    /// </summary>
    public class JobStepsTests : SourceJobTest
    {
        /// <summary>A job on a WAV of the given segments in the source folder.</summary>
        private JobSettings LocalJob(string name, int channels, params double[][] segments)
        {
            JobSettings job = NewJob(SourceEnum.LocalNetwork);
            job.SourceSection.File = WriteWav(Path.Combine(SourceFolder, name), 44100, channels, segments);
            return job;
        }

        private void AssertDone(JobExecution execution)
        {
            Assert.True(execution.StatusExecuting == StatusExecutionEnum.FinishedWithoutError, execution.ErrorMessage + " | " + string.Join(" | ", Messages));
        }

        [Fact]
        public void JingleJobDeliversOpenerNewsAndCloserInOrder()
        {
            JobSettings job = LocalJob("nieuws.wav", 2, Tone(2, 440));
            job.AudioDesignSection.AudioDesignMode = AudioDesignMode.DesignAudio;
            job.AudioDesignSection.AudioFileOpen.AudioFile = WriteWav(Path.Combine(Folder, "opener.wav"), 44100, 2, Tone(1, 880));
            job.AudioDesignSection.AudioFileCloser.AudioFile = WriteWav(Path.Combine(Folder, "sluiter.wav"), 22050, 1, Tone(1.5, 330));

            AssertDone(Run(job, DateTime.Now));

            Measured news = Measure(Path.Combine(Destination, "nieuws.wav"));
            // 1 s opener + 2 s news + 1.5 s closer = 4.5 s, to one decimal.
            Assert.Equal(4.5, news.Duration, 1);
            Assert.InRange(news.Frequency(0.1, 0.9), 875, 885);
            Assert.InRange(news.Frequency(1.1, 2.9), 435, 445);
            Assert.InRange(news.Frequency(3.1, 4.4), 325, 335);
        }

        [Fact]
        public void Mp3MonoJobDeliversUnderThePatternInTwoFolders()
        {
            // The time is taken once and passed to Run, so the expected %hh% matches even across
            // an hour change.
            DateTime time = DateTime.Now;
            string second = Path.Combine(Folder, "doel2");
            JobSettings job = LocalJob("nieuws.wav", 2, Tone(2, 440));
            job.DestionationSection.DestionationDirectories.Add(second);
            job.DestionationSection.RenameAudioFileEnabled = true;
            // %bestandsnaam% becomes the source name, %opdracht% the job description and %hh% the
            // two-digit hour, as the expected name below shows.
            job.DestionationSection.RenameAudioFile = "%bestandsnaam%_%opdracht%_%hh%.mp3";
            job.DestionationSection.AudioFormatEnabled = true;
            job.DestionationSection.Audioformat = DestionationSection.AudioFormat.MP3;
            job.DestionationSection.AudioSampleRateEnabled = true;
            // A saved job holds the rate as a number; the editor's list has no 22050.
            job.DestionationSection.AudioSampleRate = (DestionationSection.SampleRate)22050;
            job.DestionationSection.ChannelEnabled = true;
            job.DestionationSection.Channel = DestionationSection.Channels.Mono;
            // Design chosen without a jingle: no mix runs, so delivery still converts the channels.
            job.AudioDesignSection.AudioDesignMode = AudioDesignMode.DesignAudio;

            AssertDone(Run(job, time));

            foreach (string folder in new[] { Destination, second })
            {
                Measured mp3 = Measure(Path.Combine(folder, $"nieuws_{job.GeneralSection.Description}_{time:HH}.mp3"));
                Assert.True(mp3.IsMp3);
                Assert.Equal(1, mp3.Channels);
                Assert.Equal(22050, mp3.Rate);
                Assert.Equal(2.0, mp3.Duration, 1);
            }
        }

        [Fact]
        public void SplitJobDeliversEachItemUnderItsNumberInBothFolders()
        {
            string second = Path.Combine(Folder, "doel2");
            // 5 s, a 1.5 s pause and 5 s give two items. Here they are numbered from 1, not from
            // _00 as NewsSplit names them.
            JobSettings job = LocalJob("nieuws.wav", 2, Tone(5, 440), Silence(1.5), Tone(5, 550));
            job.AudioDesignSection.AudioDesignMode = AudioDesignMode.SplitAudioItems;
            job.DestionationSection.DestionationDirectories.Add(second);

            AssertDone(Run(job, DateTime.Now));

            foreach (string folder in new[] { Destination, second })
            {
                // Sorted because GetFiles has no set order. Each folder must hold exactly these
                // two files.
                Assert.Equal(new[] { "nieuws_1.wav", "nieuws_2.wav" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(name => name));
            }
        }

        [Fact]
        public void GainOfSixDecibelRaisesTheLevel()
        {
            JobSettings job = LocalJob("zacht.wav", 2, Tone(2, 440, -20));
            job.DestionationSection.AudioVolumneGainEnabled = true;
            job.DestionationSection.AudioVolumeGain = 6;

            AssertDone(Run(job, DateTime.Now));

            Measured loud = Measure(Path.Combine(Destination, "zacht.wav"));
            // -20 dB plus 6 dB gives -14 dB.
            Assert.InRange(loud.PeakDb(0, 2), -14.3, -13.7);
            Assert.Equal(2.0, loud.Duration, 2);
        }
    }

    /// <summary>
    /// The replacement of a rejected file is Professional only; the edition is set for the whole
    /// process, so this runs alone.
    /// </summary>
    [Collection("SourceEdition")]
    public class JobStepsEditionTests : SourceJobTest
    {
        [Fact]
        public void TooShortFileIsReplacedBySilenceOfTheSetLength()
        {
            JobSettings job = NewJob(SourceEnum.LocalNetwork);
            // The WAV is written outside the source folder; only the MP3 made from it is the job's
            // source.
            job.SourceSection.File = Lame(WriteWav(Path.Combine(Folder, "kort.wav"), 44100, 2, Tone(1, 440)), Path.Combine(SourceFolder, "kort.mp3"), "-b 128");
            job.SettingsSection.MinPlaytimeEnabled = true;
            job.SettingsSection.MinPlaytime = TimeSpan.FromSeconds(10);
            // With StopRunning the run ends as FinishedButNotDone, yet the 3000 ms silence file is
            // still delivered under the source name.
            job.SettingsSection.MinPlaytimeAction = SettingsSection.ActionWhenNotValid.StopRunning;
            job.SettingsSection.MinPlaytimeActionFileEnabled = true;
            job.SettingsSection.MinPlaytimeActionFileEnabledAddSilenceFileTimeEnabled = true;
            job.SettingsSection.MinPlaytimeActionFileEnabledAddSilenceFileTimeMs = 3000;

            ApplicationConfiguration.RunningEdition = EditionsEnum.Professional;
            JobExecution execution;
            try
            {
                execution = Run(job, DateTime.Now);
            }
            finally
            {
                ApplicationConfiguration.RunningEdition = EditionsEnum.Freeware;
            }

            Assert.True(execution.StatusExecuting == StatusExecutionEnum.FinishedButNotDone, execution.ErrorMessage + " | " + string.Join(" | ", Messages));
            Measured silence = Measure(Path.Combine(Destination, "kort.mp3"));
            Assert.True(silence.IsMp3);
            Assert.Equal(3.0, silence.Duration, 1);
            // Peak under -80 dB across the full 3 s: the delivered file holds only silence.
            Assert.True(silence.PeakDb(0, 3) < -80);
        }
    }
}
