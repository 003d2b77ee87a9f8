/*
 * Runs the audio classes on short generated WAV files and checks each result by measurement:
 * sample rate, channels, length, frequency and level at given moments. Each test gets its own
 * folder; tones and silences from the statically imported TestAudio helpers are placed at known
 * times, so the expected start and end times of each piece can be worked out. Conversions, trims,
 * splits and mixes write back over the source path, which is why the tests measure the same file
 * they passed in. Tests that change the running edition restore it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using JalleRio.ZendeNia.Lib.AudioLib;
using JalleRio.ZendeNia.Lib.AudioLib.Converting;
using JalleRio.ZendeNia.Lib.AudioLib.Converting.Enums;
using JalleRio.ZendeNia.Lib.AudioLib.MergeAudio;
using JalleRio.ZendeNia.Lib.AudioLib.Mix.Data;
using JalleRio.ZendeNia.Lib.AudioLib.Mix.Enums;
using JalleRio.ZendeNia.Lib.AudioLib.Mix.MixNews;
using JalleRio.ZendeNia.Lib.AudioLib.NewsSplit;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.General.Enums;
using JalleRio.ZendeNia.Lib.Job.Execution;
using JalleRio.ZendeNia.Lib.Job.Execution.ExecuteComponent;
using JalleRio.ZendeNia.Lib.Job.Setting;
using Un4seen.Bass;
using Xunit;
using static JalleRio.ZendeNia.Lib.Tests.TestAudio;

namespace JalleRio.ZendeNia.Lib.Tests
{
    // The audio jobs read the static configuration (LAME priority, edition), so they share its collection.
    [Collection("ApplicationConfiguration")]
    public class AudioTests
    {
        /// <summary>
        /// xUnit creates one instance per test, so each test writes into its own new folder and
        /// file names can repeat between tests.
        /// </summary>
        private readonly string _folder = NewFolder();

        /// <summary>
        /// Writes the segments one after another as a WAV file with the given rate and channel
        /// count and returns its full path.
        /// </summary>
        private string Wav(string name, int rate, int channels, params double[][] segments)
        {
            return WriteWav(Path.Combine(_folder, name), rate, channels, segments);
        }

        /// <summary>Three items of 3 s 440 Hz, 4 s 550 Hz and the given last item, between short pauses.</summary>
        private string Bulletin(string name, double lastSeconds = 3.5)
        {
            // Timeline at the default of 3.5 s: tones at 0.5 to 3.5, 4.1 to 8.1 and 8.7 to 12.2 s,
            // 12.7 s in all; a lastSeconds of 5.5 moves the end to 14.7 s.
            return Wav(name, 44100, 2, Silence(0.5), Tone(3, 440), Silence(0.6), Tone(4, 550), Silence(0.6), Tone(lastSeconds, 660), Silence(0.5));
        }

        /// <summary>
        /// Takes the bounds first and the value last, the reverse of Assert.InRange, so expected
        /// ranges read from low to high.
        /// </summary>
        private static void AssertRange(double low, double high, double value)
        {
            Assert.InRange(value, low, high);
        }

        [Fact]
        public void ConvertAudioFormatResamplesAndDownmixesWav()
        {
            string file = Wav("bron.wav", 44100, 2, Tone(2, 440));

            // The conversion writes back to the same path, so the measured file is the 22050 Hz
            // mono result.
            new ConvertAudioFormat { SourceFile = file, Format = FormatType.WAV, SampleRate = 22050, Channels = 1 }.Run();

            Measured result = Measure(file);
            Assert.Equal(22050, result.Rate);
            Assert.Equal(1, result.Channels);
            AssertRange(1.99, 2.01, result.Duration);
            // The frequency is measured between 0.2 and 1.8 s, away from the start and the end of
            // the tone.
            AssertRange(435, 445, result.Frequency(0.2, 1.8));
        }

        [Fact]
        public void ConvertAudioFormatEncodesMp3AndCopiesWhenNothingChanges()
        {
            string file = Wav("bron.wav", 44100, 1, Tone(2, 440));
            List<int> progress = new List<int>();
            // A mono source is turned into a two-channel MP3; no rate is set, so the 44100 Hz of
            // the source must carry over.
            ConvertAudioFormat convert = new ConvertAudioFormat { SourceFile = file, Format = FormatType.MP3, BitsPerSample = 128, Channels = 2 };
            convert.TagInfo = new Un4seen.Bass.AddOn.Tags.TAG_INFO { title = "Nieuws", artist = "ANP" };
            convert.ProcessConvertingEvent += (message, percentage) => progress.Add(percentage);

            convert.Run();

            Measured result = Measure(file);
            Assert.True(result.IsMp3);
            Assert.Equal(2, result.Channels);
            Assert.Equal(44100, result.Rate);
            // The length window here is wider than for the WAV checks.
            AssertRange(1.97, 2.03, result.Duration);
            Assert.Contains(100, progress);
            // No temporary files whose names begin with "_conv" may remain in the folder after the
            // run.
            Assert.Empty(Directory.GetFiles(_folder, "_conv*"));
            Assert.Equal("Nieuws", Un4seen.Bass.AddOn.Tags.BassTags.BASS_TAG_GetFromFile(file).title);

            // Format left at Auto and nothing requested: the MP3 is copied as it is.
            byte[] before = File.ReadAllBytes(file);
            // This second run works on the MP3 written above; byte-for-byte equality proves the
            // file was not encoded again.
            new ConvertAudioFormat { SourceFile = file }.Run();
            Assert.Equal(before, File.ReadAllBytes(file));
        }

        [Fact]
        public void VolumeGainRaisesQuietAndLimitsLoudAudio()
        {
            // The quiet tone is at -20 dB, so a 6 dB gain should put its peak near -14 dB, which
            // the range below allows with ±0.3 dB.
            string quiet = Wav("zacht.wav", 44100, 2, Tone(3, 440, -20));
            string loud = Wav("hard.wav", 44100, 2, Tone(3, 440, 0));

            new VolumeGain { SourceFile = quiet, Gain = 6 }.Run();
            new VolumeGain { SourceFile = loud, Gain = 0 }.Run();

            Measured raised = Measure(quiet);
            AssertRange(-14.3, -13.7, raised.PeakDb(0.5, 3));
            AssertRange(2.99, 3.01, raised.Duration);
            // The loud tone starts at 0 dB with no gain added, yet its peak near the end must be
            // below -5 dB, so the level was brought down.
            Assert.True(Measure(loud).PeakDb(2.5, 3) < -5);
        }

        [Fact]
        public void TrimCutsSilenceAndKeepsThePads()
        {
            string file = Wav("trim.wav", 44100, 2, Silence(1), Tone(3, 440), Silence(1));
            Trim trim = new Trim { Audiofile = file, ThresholdDbBegin = -40, ThresholdDbEnd = -40, SilenceAddSecBefore = 0.2, SilenceAddSecEnd = 0.3 };

            trim.Run();

            Assert.False(trim.IsError, trim.ErrorMessage);
            // The tone starts at 1 s; minus the 0.2 s pad gives a cut at 0.8 s.
            AssertRange(0.77, 0.83, trim.StartCutPosition.TotalSeconds);
            // The tone ends at 4 s; plus the 0.3 s pad gives a cut at 4.3 s, and the kept length
            // is 4.3 - 0.8 = 3.5 s.
            AssertRange(4.27, 4.33, trim.EndCutPosition.TotalSeconds);
            AssertRange(3.47, 3.53, Measure(file).Duration);

            // Sound that runs on to the end after a pause is kept whole.
            file = Wav("doorlopend.wav", 44100, 2, Silence(1), Tone(2, 440), Silence(1), Tone(2, 550));
            trim = new Trim { Audiofile = file, ThresholdDbBegin = -40, ThresholdDbEnd = -40, SilenceAddSecBefore = 0.2, SilenceAddSecEnd = 0.3 };
            trim.Run();
            Assert.False(trim.IsError, trim.ErrorMessage);
            // The last tone ends at the file end, 6 s, so the reported end is 6.3 s even though no
            // audio exists past 6 s.
            AssertRange(6.27, 6.33, trim.EndCutPosition.TotalSeconds);
            // The pause in the middle stays; the length is 6 - 0.8 = 5.2 s, so the end pad past
            // the file end adds no audio.
            AssertRange(5.17, 5.23, Measure(file).Duration);
        }

        [Fact]
        public void NewsSplitWritesOneFilePerItem()
        {
            NewsSplit split = new NewsSplit { SourceFile = Bulletin("news.wav"), DestinationDirectory = _folder };

            split.Run(NewsSplit.TypeSplitEnum.SplitAllItems);

            Assert.False(split.IsError, split.ErrorMessage);
            // Items are named after the source with a two-digit index, counting from 00.
            Assert.Equal(new[] { "news_00.wav", "news_01.wav", "news_02.wav" }, split.FilesOfNewsItems.Select(f => Path.GetFileName(f.Filename)));
            double[] seconds = { 3, 4, 3.5 }, hz = { 440, 550, 660 };
            for (int i = 0; i < 3; i++)
            {
                Measured item = Measure(split.FilesOfNewsItems[i].Filename);
                // Each item is as long as its tone alone, so the pauses and the lead-in and
                // trailing silence are all removed.
                AssertRange(seconds[i] - 0.03, seconds[i] + 0.03, item.Duration);
                AssertRange(hz[i] - 5, hz[i] + 5, item.Frequency(0.5, seconds[i] - 0.5));
            }
        }

        [Fact]
        public void NewsSplitKeepsMp3ItemsMp3()
        {
            string source = Path.Combine(_folder, "mp3news.mp3");
            // The WAV is renamed with an .mp3 extension first and then converted in place, so the
            // source really is MP3 under that name.
            File.Move(Bulletin("mp3news.wav"), source);
            new ConvertAudioFormat { SourceFile = source, Format = FormatType.MP3, BitsPerSample = 128 }.Run();
            NewsSplit split = new NewsSplit { SourceFile = source, DestinationDirectory = _folder };

            split.Run(NewsSplit.TypeSplitEnum.SplitAllItems);

            Assert.False(split.IsError, split.ErrorMessage);
            Assert.Equal(new[] { "mp3news_00.mp3", "mp3news_01.mp3", "mp3news_02.mp3" }, split.FilesOfNewsItems.Select(f => Path.GetFileName(f.Filename)));
            Measured item = Measure(split.FilesOfNewsItems[1].Filename);
            Assert.True(item.IsMp3);
            // The middle item holds the 4 s 550 Hz tone.
            AssertRange(3.95, 4.05, item.Duration);
        }

        private MixFile Jingle(string name, int rate, int channels, double seconds, double hz, int mixPointMs = -1)
        {
            // A negative mix point, the default, turns UseMixPoint off; SetMixPoint is called with
            // the value either way.
            MixFile jingle = new MixFile { Filename = Wav(name, rate, channels, Tone(seconds, hz)), UseMixPoint = mixPointMs >= 0 };
            jingle.SetMixPoint(mixPointMs);
            return jingle;
        }

        /// <summary>
        /// The mix overwrites the source file, so the result is measured at the source path after
        /// the error check.
        /// </summary>
        private static Measured Mix(string source, Action<MixNews> setup)
        {
            MixNews mix = new MixNews { SourceFile = source };
            setup(mix);
            mix.Run();
            Assert.False(mix.IsError, string.Join(" ", mix.ErrorMessages));
            return Measure(source);
        }

        [Fact]
        public void MixNewsPutsOpenerAndCloserAroundTheBulletin()
        {
            Measured result = Mix(Wav("bulletin.wav", 44100, 2, Tone(2, 440)), mix =>
            {
                mix.SetMixFile(MixNewsPositions.Opener, Jingle("opener.wav", 44100, 2, 1, 880));
                mix.SetMixFile(MixNewsPositions.Closer, Jingle("closer.wav", 22050, 1, 1.5, 330));
            });

            Assert.Equal(2, result.Channels);
            // Opener 1 s, bulletin 2 s and closer 1.5 s follow each other with no overlap: 1 + 2 +
            // 1.5 = 4.5 s.
            AssertRange(4.49, 4.51, result.Duration);
            AssertRange(875, 885, result.Frequency(0.1, 0.9));
            AssertRange(435, 445, result.Frequency(1.1, 2.9));
            // The closer is a 22050 Hz mono file, yet the result is still two channels, so the
            // jingle is converted to the output format before it is joined.
            AssertRange(325, 335, result.Frequency(3.1, 4.4));
        }

        [Fact]
        public void MixNewsOverlapsOpenerAtItsMixPointThenPlaysTheBackgroundInMono()
        {
            Measured result = Mix(Wav("bulletin.wav", 44100, 2, Tone(2, 440)), mix =>
            {
                mix.SetMixFile(MixNewsPositions.Opener, Jingle("opener.wav", 44100, 2, 1, 880, 500));
                mix.SetMixFile(MixNewsPositions.Background, Jingle("background.wav", 48000, 2, 10, 220));
                mix.ChannelSetting = MixNews.ChannelSettings.Mono;
            });

            Assert.Equal(1, result.Channels);
            // With the bulletin starting at the opener's 0.5 s mix point, the total is 0.5 + 2 =
            // 2.5 s; the 10 s background is cut off at the bulletin's end.
            AssertRange(2.39, 2.61, result.Duration);
            // The opener tone must still be heard between 0.6 and 0.9 s, after its mix point,
            // while the bulletin already plays.
            Assert.True(result.ToneDb(880, 0.6, 0.9) > -12);
            Assert.True(result.ToneDb(220, 1.6, 2.3) > -12);
        }

        [Fact]
        public void MixNewsStartsTheBackgroundWhenTheOpenerEndsDuringTheIntro()
        {
            string source = Wav("intro.wav", 44100, 2, Silence(0.5), Tone(4, 440), Silence(0.6), Tone(5, 550), Silence(0.5));
            Measured result = Mix(source, mix =>
            {
                mix.SetMixFile(MixNewsPositions.Opener, Jingle("opener.wav", 44100, 2, 1, 880, 500));
                mix.SetMixFile(MixNewsPositions.Background, Jingle("background.wav", 44100, 2, 20, 220));
                mix.SetMixFile(MixNewsPositions.AfterAankondiging, Jingle("na.wav", 44100, 2, 1, 1000));
            });

            // The 220 Hz background must already be heard between 1.5 and 3 s, right after the 1 s
            // opener and while the first item is still playing.
            Assert.True(result.ToneDb(220, 1.5, 3.0) > -12);
        }

        [Fact]
        public void MixNewsSplitsTheBulletinForStingersBetweenAndBeforeTheLatestItem()
        {
            string source = Bulletin("m3.wav", 5.5);
            Measured result = Mix(source, mix =>
            {
                mix.SetMixFile(MixNewsPositions.BetweenNewsItems, Jingle("between.wav", 44100, 2, 0.5, 1000));
                mix.SetMixFile(MixNewsPositions.BeforeLatestNewsItem, Jingle("latest.wav", 44100, 2, 0.5, 1500));
            });

            // The expected length is 13 s, starting from a 14.7 s source, so the pauses change
            // along with the two 0.5 s stingers that are added.
            AssertRange(12.97, 13.03, result.Duration);
            Assert.True(result.ToneDb(1000, 3.05, 3.45) > -12);
            Assert.True(result.ToneDb(1500, 7.05, 7.45) > -12);
            // The longest, 5.5 s, item comes last and must still be heard between 8 and 12.5 s,
            // after the stinger before it.
            AssertRange(655, 665, result.Frequency(8, 12.5));
            // The pieces the bulletin is split into for the stingers must be removed after the
            // mix.
            Assert.Empty(Directory.GetFiles(_folder, "m3_*"));
        }

        [Fact]
        public void MixNewsAddsStingersAfterTheIntroAndBeforeTheSignOff()
        {
            string source = Wav("kop.wav", 44100, 2, Silence(0.5), Tone(3, 440), Silence(0.6), Tone(3, 550), Silence(0.6), Tone(3, 660), Silence(0.6), Tone(3, 770), Silence(0.5));
            Measured result = Mix(source, mix =>
            {
                mix.SetMixFile(MixNewsPositions.AfterAankondiging, Jingle("na.wav", 44100, 2, 1, 1000, 400));
                mix.SetMixFile(MixNewsPositions.BeforeAfkondiging, Jingle("voor.wav", 44100, 2, 1, 1500));
            });

            // intro 3 s, stinger up to its mix point 0.4 s, body 6.6 s, stinger 1 s, sign-off 3 s
            AssertRange(13.89, 14.11, result.Duration);
            // The stinger after the intro starts overlapping the body at its 0.4 s mix point, so
            // its tone is still heard just after that point.
            Assert.True(result.ToneDb(1000, 3.5, 3.9) > -12);
            Assert.True(result.ToneDb(1500, 10.1, 10.9) > -12);
            // The last item, at 770 Hz, must come after the stinger before the sign-off and fill
            // the end of the result.
            AssertRange(765, 775, result.Frequency(11.2, 13.8));
        }

        [Fact]
        public void MixNewsKeepsAnMp3SourceMp3()
        {
            string source = Path.Combine(_folder, "bulletin.mp3");
            File.Move(Wav("bulletin.wav", 44100, 2, Tone(2, 440)), source);
            new ConvertAudioFormat { SourceFile = source, Format = FormatType.MP3, BitsPerSample = 128 }.Run();

            Measured result = Mix(source, mix => mix.SetMixFile(MixNewsPositions.Opener, Jingle("opener.wav", 44100, 2, 1, 880)));

            Assert.True(result.IsMp3);
            // Opener 1 s plus bulletin 2 s gives 3 s, with a wider window because the result is an
            // MP3.
            AssertRange(2.97, 3.03, result.Duration);
        }

        [Fact]
        public void MixNewsCancelReturnsAndKeepsTheSource()
        {
            // A 60 s source makes sure the mix is still running when Cancel comes 50 ms later.
            string source = Wav("lang.wav", 44100, 2, Tone(60, 440));
            MixNews mix = new MixNews { SourceFile = source };
            mix.SetMixFile(MixNewsPositions.Opener, Jingle("opener.wav", 44100, 2, 1, 880));
            Thread canceller = new Thread(() => { Thread.Sleep(50); mix.Cancel(); });

            canceller.Start();
            mix.Run();
            // Join makes sure Cancel has been called before the source file is checked.
            canceller.Join();

            Assert.True(File.Exists(source));
        }

        [Fact]
        public void MergeOneAudioFilePutsSilenceBetweenTheFiles()
        {
            string destination = Path.Combine(_folder, "samen.wav");
            MergeOneAudioFile merge = new MergeOneAudioFile { DestionationFile = destination };
            // The first file sets the output format: the second, 22050 Hz mono, is brought to the
            // first file's 44100 Hz stereo in the result.
            merge.SourceFile = new List<MergeAudioFile>
            {
                new MergeAudioFile { File = Wav("een.wav", 44100, 2, Tone(1, 440)), SilenceAfterMs = 500 },
                new MergeAudioFile { File = Wav("twee.wav", 22050, 1, Tone(2, 660)) }
            };

            Assert.True(merge.Run(), merge.ErrorMessage);

            Measured result = Measure(destination);
            Assert.Equal(44100, result.Rate);
            Assert.Equal(2, result.Channels);
            // One second, then 500 ms of silence, then two seconds: 1 + 0.5 + 2 = 3.5 s.
            AssertRange(3.49, 3.51, result.Duration);
            AssertRange(435, 445, result.Frequency(0.1, 0.9));
            // Measured well inside the 1.0 to 1.5 s gap, so the edges of the tones do not count.
            Assert.True(result.PeakDb(1.05, 1.45) < -60);
            AssertRange(655, 665, result.Frequency(1.6, 3.4));
        }

        [Fact]
        public void FormatCheckRecognisesMp3AndItsSampleRate()
        {
            string mp3 = Lame(Wav("tags.wav", 44100, 2, Tone(1, 440)), Path.Combine(_folder, "tags.mp3"), "-b 192 --tt Nieuws --ta ANP");
            FileToHandle file = new FileToHandle { TempFile = mp3 };
            // The channel info is filled from a decode-only stream that is freed again before the
            // method under test runs.
            int stream = Bass.BASS_StreamCreateFile(mp3, 0, 0, BASSFlag.BASS_STREAM_DECODE);
            Assert.True(Bass.BASS_ChannelGetInfo(stream, file.ChannelInfo));
            Bass.BASS_StreamFree(stream);

            // The method reads the filled ChannelInfo and must set the format and sample rate on
            // the same object.
            GeneralFunctions.ShowFriendlyChannelInfoAndGetAudioData(file);

            Assert.Equal(Job.Setting.Section.DestionationSection.AudioFormat.MP3, file.AudioFormat);
            Assert.Equal(Job.Setting.Section.DestionationSection.SampleRate.Hz_44100, file.SampleRate);
        }

        [Fact]
        public void SettingsComponentDeliversASilenceFileWhenTheAudioIsTooShort()
        {
            EditionsEnum edition = ApplicationConfiguration.RunningEdition;
            // The edition is set for this test alone and restored in the finally block below.
            ApplicationConfiguration.RunningEdition = EditionsEnum.Professional;
            try
            {
                JobSettings job = new JobSettings();
                job.SettingsSection.MinPlaytimeEnabled = true;
                job.SettingsSection.MinPlaytime = TimeSpan.FromSeconds(10);
                job.SettingsSection.MinPlaytimeActionFileEnabled = true;
                job.SettingsSection.MinPlaytimeActionFileEnabledAddSilenceFileTimeEnabled = true;
                // With one second of audio against a minimum of ten, the component must reject the
                // file and deliver a 2050 ms silence file instead.
                job.SettingsSection.MinPlaytimeActionFileEnabledAddSilenceFileTimeMs = 2050;
                JobExecutionData data = new JobExecutionData { FilenameSource = "nieuws.mp3", TimeExecute = DateTime.Now };
                data.Files.Add(0, new FileToHandle { TempFile = Path.Combine(_folder, "download.tmp"), Duration = TimeSpan.FromSeconds(1) });
                string destination = Path.Combine(_folder, "uit", "nieuws.mp3");
                data.DestionationDirectoryAndFiles.Add(destination);
                SettingsComponent component = new SettingsComponent();
                // An empty handler is attached; the component's messages are not checked.
                component.EventMessageFromComponentEvent += (sender, type, message) => { };

                component.Execute(ref job, data);

                // The silence must be written to the destination path in the result data, as an
                // MP3 like the destination name, and stay below -80 dB throughout.
                Assert.True(component.NotValid);
                Measured silence = Measure(destination);
                Assert.True(silence.IsMp3);
                // The window around 2.05 s starts at 2.07 s, so the written file is a little
                // longer than the time requested.
                AssertRange(2.07, 2.13, silence.Duration);
                Assert.True(silence.PeakDb(0, silence.Duration) < -80);
            }
            finally
            {
                ApplicationConfiguration.RunningEdition = edition;
            }
        }
    }
}
