/*
 * Builds known test signals and measures what comes back after decoding. Tone and Silence return
 * three-value segments that WriteWav renders into a 16-bit PCM WAV, and Lame can turn such a WAV
 * into an MP3 through the external lame program. Measure decodes a WAV or MP3 into one averaged
 * channel held by Measured. Its windowed methods report peak level, zero-crossing frequency and
 * Goertzel tone level for a span given in seconds.
 */
using System;
using System.Diagnostics;
using System.IO;
using NAudio.Wave;
using NLayer;

namespace JalleRio.ZendeNia.Lib.Tests
{
    /// <summary>
    /// Writes test WAV files from tone and silence segments, and measures decoded WAV or MP3 files:
    /// rate, channels, duration, peak level, tone level and frequency in a time window.
    /// </summary>
    public static class TestAudio
    {
        public static string NewFolder()
        {
            // A fresh GUID in "N" form gives each call its own folder, so files from one test
            // never collide with another's.
            string folder = Path.Combine(Path.GetTempPath(), "ZendeNiaAudioTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>A sine segment: seconds, frequency (0 = silence) and peak level in dBFS.</summary>
        public static double[] Tone(double seconds, double hz, double db = -6)
        {
            return new[] { seconds, hz, db };
        }

        /// <summary>
        /// Frequency 0 makes every sine value zero, so the level argument has no effect.
        /// </summary>
        public static double[] Silence(double seconds)
        {
            return Tone(seconds, 0);
        }

        /// <summary>Writes a 16-bit PCM WAV of the segments, one after another, the same in every channel.</summary>
        public static string WriteWav(string path, int rate, int channels, params double[][] segments)
        {
            using (WaveFileWriter writer = new WaveFileWriter(path, new WaveFormat(rate, 16, channels)))
            {
                foreach (double[] segment in segments)
                {
                    // Turns dBFS into linear amplitude, for example -6 dB gives about 0.501 of
                    // full scale.
                    double amplitude = Math.Pow(10, segment[2] / 20);
                    // Example: 0.5 s at 44100 Hz gives 22050 frames.
                    long frames = (long)Math.Round(segment[0] * rate);
                    for (long i = 0; i < frames; i++)
                    {
                        // The index restarts at zero in every segment, so each segment starts at
                        // zero phase.
                        float value = (float)(amplitude * Math.Sin(2 * Math.PI * segment[1] * i / rate));
                        // Writes the same value once per channel, which gives interleaved frames.
                        for (int c = 0; c < channels; c++) writer.WriteSample(value);
                    }
                }
            }
            return path;
        }

        /// <summary>Encodes a WAV to MP3 with the lame program and the given options.</summary>
        public static string Lame(string wav, string mp3, string options)
        {
            // Each path is quoted so that paths with spaces reach lame as single arguments.
            using (Process lame = Process.Start(new ProcessStartInfo("lame", $"--quiet {options} \"{wav}\" \"{mp3}\"") { UseShellExecute = false }))
            {
                lame.WaitForExit();
            }
            return mp3;
        }

        public static Measured Measure(string path)
        {
            return new Measured(path);
        }
    }

    /// <summary>A decoded file, channels averaged to one.</summary>
    public class Measured
    {
        public readonly int Rate, Channels;
        public readonly bool IsMp3;
        public readonly float[] Samples;

        public Measured(string path)
        {
            byte[] head = new byte[4];
            using (FileStream stream = File.OpenRead(path)) stream.Read(head, 0, 4);
            // Any file that does not start with the RIFF tag is decoded as MP3.
            IsMp3 = !(head[0] == 'R' && head[1] == 'I' && head[2] == 'F' && head[3] == 'F');
            float[] data;
            if (IsMp3)
            {
                using (MpegFile mpeg = new MpegFile(path))
                {
                    Rate = mpeg.SampleRate;
                    Channels = mpeg.Channels;
                    data = ReadAll((b, o, c) => mpeg.ReadSamples(b, o, c));
                }
            }
            else
            {
                using (WaveFileReader reader = new WaveFileReader(path))
                {
                    Rate = reader.WaveFormat.SampleRate;
                    Channels = reader.WaveFormat.Channels;
                    ISampleProvider provider = reader.ToSampleProvider();
                    data = ReadAll(provider.Read);
                }
            }
            // Integer division keeps only whole frames, and each channel is divided before it is
            // added, so the result is the mean of the channels.
            Samples = new float[data.Length / Channels];
            for (int i = 0; i < Samples.Length; i++)
            {
                for (int c = 0; c < Channels; c++) Samples[i] += data[i * Channels + c] / Channels;
            }
        }

        private static float[] ReadAll(Func<float[], int, int, int> read)
        {
            float[] all = new float[65536];
            int count = 0, got;
            // Each read fills the free tail of the buffer. The loop ends when a read returns 0.
            // The buffer doubles only once it is exactly full, so the next read always has room.
            while ((got = read(all, count, all.Length - count)) > 0)
            {
                count += got;
                if (count == all.Length) Array.Resize(ref all, all.Length * 2);
            }
            Array.Resize(ref all, count);
            return all;
        }

        public double Duration => (double)Samples.Length / Rate;

        private ArraySegment<float> Window(double from, double to)
        {
            // Seconds become sample indexes clipped to the signal. Example: 1.0 to 2.0 s at 44100
            // Hz gives start 44100 and end 88200. A reversed or out-of-range window has a count of
            // 0.
            int start = (int)Math.Max(0, from * Rate), end = (int)Math.Min(Samples.Length, to * Rate);
            return new ArraySegment<float>(Samples, start, Math.Max(0, end - start));
        }

        public double PeakDb(double from, double to)
        {
            ArraySegment<float> w = Window(from, to);
            float peak = 0;
            for (int i = w.Offset; i < w.Offset + w.Count; i++) peak = Math.Max(peak, Math.Abs(w.Array[i]));
            // The 1e-9 offset keeps log10 away from zero, so a silent window reads -180 dB.
            return 20 * Math.Log10(peak + 1e-9);
        }

        /// <summary>Frequency from the upward zero crossings in the window.</summary>
        public double Frequency(double from, double to)
        {
            ArraySegment<float> w = Window(from, to);
            int crossings = 0;
            for (int i = w.Offset + 1; i < w.Offset + w.Count; i++) if (w.Array[i - 1] < 0 && w.Array[i] >= 0) crossings++;
            // Example: about 500 upward crossings in a 0.5 s window give about 1000 Hz.
            return crossings / ((double)w.Count / Rate);
        }

        /// <summary>Amplitude (dBFS) of one frequency in the window, by the Goertzel filter; tells a tone inside a mix.</summary>
        public double ToneDb(double hz, double from, double to)
        {
            ArraySegment<float> w = Window(from, to);
            double coefficient = 2 * Math.Cos(2 * Math.PI * hz / Rate), s1 = 0, s2 = 0;
            for (int i = w.Offset; i < w.Offset + w.Count; i++)
            {
                double s = w.Array[i] + coefficient * s1 - s2;
                s2 = s1;
                s1 = s;
            }
            // Squared magnitude of the Goertzel output at the target frequency.
            double power = s1 * s1 + s2 * s2 - coefficient * s1 * s2;
            // A full-scale sine at the target frequency yields a magnitude of about N/2, so
            // 2·√power/N returns about 1, which is 0 dBFS.
            return 20 * Math.Log10(2 * Math.Sqrt(Math.Max(0, power)) / w.Count + 1e-9);
        }
    }
}
