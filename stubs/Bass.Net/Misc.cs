// Stand-in for Un4seen Bass.Net's Misc encoders (BaseEncoder, EncoderWAV, EncoderLAME, WaveWriter), written from
// this project's callers. WAV is written by NAudio; MP3 by the `lame` program (set LAME_EXE to use another path).
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using NAudio.Wave;
using Un4seen.Bass.AddOn.Tags;

namespace Un4seen.Bass.Misc
{
    public delegate void ENCODEPROC(int handle, int channel, IntPtr buffer, int length, IntPtr user);

    public delegate void ENCODEFILEPROC(long bytesTotal, long bytesDone);

    /// <summary>Writes every block pulled from its channel, after FX, as 16-bit PCM from Start until Stop.</summary>
    public abstract class BaseEncoder
    {
        public enum BITRATE
        {
            BITRATE_32 = 32, BITRATE_40 = 40, BITRATE_48 = 48, BITRATE_56 = 56, BITRATE_64 = 64, BITRATE_80 = 80, BITRATE_96 = 96,
            BITRATE_112 = 112, BITRATE_128 = 128, BITRATE_160 = 160, BITRATE_192 = 192, BITRATE_224 = 224, BITRATE_256 = 256, BITRATE_320 = 320
        }

        public enum SAMPLERATE
        {
            SAMPLERATE_8000 = 8000, SAMPLERATE_11025 = 11025, SAMPLERATE_16000 = 16000, SAMPLERATE_22050 = 22050, SAMPLERATE_32000 = 32000,
            SAMPLERATE_44100 = 44100, SAMPLERATE_48000 = 48000, SAMPLERATE_96000 = 96000, SAMPLERATE_192000 = 192000
        }

        private WaveFileWriter _writer;
        private Channel _channel;
        private bool _result = true;

        protected BaseEncoder(int channel)
        {
            ChannelHandle = channel;
        }

        public int ChannelHandle { get; set; }
        public string InputFile { get; set; }
        public string OutputFile { get; set; }
        public TAG_INFO TAGs { get; set; }
        public bool IsActive => _writer != null;

        /// <summary>The PCM file written while encoding; the encoder's own format is made from it at Stop.</summary>
        protected virtual string PcmFile => OutputFile;

        protected virtual bool Finish(string pcmFile, int freq, int chans)
        {
            return true;
        }

        /// <summary>
        /// The proc, user and paused arguments are not used in this stub, so blocks go only to the
        /// file and writing starts at once. In Bass.Net, proc receives the encoded data and paused
        /// starts the encoder paused.
        /// </summary>
        public bool Start(ENCODEPROC proc, IntPtr user, bool paused)
        {
            lock (Bass.Lock)
            {
                _channel = Bass.Get<Channel>(ChannelHandle);
                if (_channel == null || string.IsNullOrEmpty(OutputFile) || _writer != null) return false;
                try
                {
                    _writer = new WaveFileWriter(PcmFile, new WaveFormat(_channel.Freq, 16, _channel.Chans));
                }
                catch (Exception)
                {
                    return Bass.SetError(BASSError.BASS_ERROR_CREATE);
                }
                _channel.Encoders.Add(this);
                _result = true;
                return Bass.SetError(BASSError.BASS_OK);
            }
        }

        internal void Write(float[] data, int count)
        {
            if (_writer != null && count > 0) _writer.Write(Channel.ToPcm16(data, count), 0, count * 2);
        }

        /// <summary>Finishes the file; may be called again.</summary>
        public bool Stop()
        {
            WaveFileWriter writer;
            lock (Bass.Lock)
            {
                writer = _writer;
                _writer = null;
                if (writer == null) return _result;
                _channel.Encoders.Remove(this);
                writer.Dispose();
            }
            _result = Finish(PcmFile, _channel.Freq, _channel.Chans);
            return Bass.SetError(_result ? BASSError.BASS_OK : BASSError.BASS_ERROR_CREATE);
        }

        public static bool EncodeFile(string inputFile, string outputFile, BaseEncoder encoder, ENCODEFILEPROC proc, bool overwriteOutput, bool deleteInput)
        {
            encoder.InputFile = inputFile;
            encoder.OutputFile = outputFile;
            return EncodeFile(encoder, proc, overwriteOutput, deleteInput, false, 0, -1);
        }

        /// <summary>
        /// Encodes InputFile from fromSec to toSec (clamped to the file; toSec below 0 means the end).
        /// Stop called from proc cancels and makes it return false.
        /// </summary>
        public static bool EncodeFile(BaseEncoder encoder, ENCODEFILEPROC proc, bool overwriteOutput, bool deleteInput, bool updateTags, double fromSec, double toSec)
        {
            // The updateTags argument is ignored here, so TAGs keep whatever the caller set. In
            // Bass.Net, true fills the encoder's TAGs from the input file.
            if (encoder == null || (!overwriteOutput && File.Exists(encoder.OutputFile))) return Bass.SetError(BASSError.BASS_ERROR_ILLPARAM);
            int stream = Bass.BASS_StreamCreateFile(encoder.InputFile, 0L, 0L, BASSFlag.BASS_STREAM_DECODE);
            if (stream == 0) return false;
            int channel = encoder.ChannelHandle;
            try
            {
                long length = Bass.BASS_ChannelGetLength(stream);
                long from = Math.Min(length, Bass.BASS_ChannelSeconds2Bytes(stream, Math.Max(0, fromSec)));
                long to = toSec < 0 ? length : Math.Min(length, Bass.BASS_ChannelSeconds2Bytes(stream, toSec));
                byte[] buffer = new byte[Math.Max(4096, Bass.BASS_ChannelSeconds2Bytes(stream, 0.1))];
                long position = 0;
                while (position < from)
                {
                    int got = Bass.BASS_ChannelGetData(stream, buffer, (int)Math.Min(buffer.Length, from - position));
                    if (got <= 0) break;
                    position += got;
                }
                encoder.ChannelHandle = stream;
                if (!encoder.Start(null, IntPtr.Zero, false)) return false;
                while (position < to)
                {
                    int got = Bass.BASS_ChannelGetData(stream, buffer, (int)Math.Min(buffer.Length, to - position));
                    if (got <= 0) break;
                    position += got;
                    if (proc != null) proc(to - from, position - from);
                    if (!encoder.IsActive) return false;
                }
                if (!encoder.Stop()) return false;
            }
            finally
            {
                encoder.Stop();
                Bass.BASS_StreamFree(stream);
                encoder.ChannelHandle = channel;
            }
            if (deleteInput) File.Delete(encoder.InputFile);
            return true;
        }
    }

    public class EncoderWAV : BaseEncoder
    {
        public EncoderWAV(int channel) : base(channel)
        {
        }
    }

    /// <summary>Writes a temporary WAV and runs `lame` on it at Stop. A "--priority N" option becomes the process priority.</summary>
    public class EncoderLAME : BaseEncoder
    {
        public enum LAMEMode { Default, STEREO, MONO }

        public EncoderLAME(int channel) : base(channel)
        {
        }

        public int LAME_Bitrate { get; set; } = 128;
        public int LAME_TargetSampleRate { get; set; }
        public LAMEMode LAME_Mode { get; set; }
        public string LAME_CustomOptions { get; set; } = string.Empty;

        protected override string PcmFile => OutputFile + ".lame-in.wav";

        protected override bool Finish(string pcmFile, int freq, int chans)
        {
            string options = LAME_CustomOptions ?? string.Empty;
            Match priority = Regex.Match(options, @"--priority\s+(\d)");
            StringBuilder args = new StringBuilder("--quiet -b " + LAME_Bitrate);
            args.Append(" --resample " + ((LAME_TargetSampleRate > 0 ? LAME_TargetSampleRate : freq) / 1000d).ToString(CultureInfo.InvariantCulture));
            if (LAME_Mode != LAMEMode.Default) args.Append(LAME_Mode == LAMEMode.MONO ? " -m m" : " -m s");
            if (TAGs != null)
            {
                string[,] tags = { { "--tt", TAGs.title }, { "--ta", TAGs.artist }, { "--tl", TAGs.album }, { "--ty", TAGs.year }, { "--tc", TAGs.comment } };
                for (int i = 0; i < tags.GetLength(0); i++)
                    if (!string.IsNullOrEmpty(tags[i, 1])) args.Append(" " + tags[i, 0] + " " + Quote(tags[i, 1]));
            }
            args.Append(" " + Regex.Replace(options, @"--priority\s+\d", string.Empty).Trim() + " " + Quote(pcmFile) + " " + Quote(OutputFile));
            try
            {
                ProcessStartInfo start = new ProcessStartInfo(Environment.GetEnvironmentVariable("LAME_EXE") ?? "lame", args.ToString())
                {
                    UseShellExecute = false,
                    CreateNoWindow = true
                };
                using (Process lame = Process.Start(start))
                {
                    ProcessPriorityClass[] classes = { ProcessPriorityClass.Idle, ProcessPriorityClass.BelowNormal, ProcessPriorityClass.Normal, ProcessPriorityClass.AboveNormal, ProcessPriorityClass.High };
                    try
                    {
                        if (priority.Success && int.Parse(priority.Groups[1].Value) < classes.Length) lame.PriorityClass = classes[int.Parse(priority.Groups[1].Value)];
                    }
                    catch (Exception)
                    {
                    }
                    lame.WaitForExit();
                    return lame.ExitCode == 0 && File.Exists(OutputFile);
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                File.Delete(pcmFile);
            }
        }

        private static string Quote(string value)
        {
            return "\"" + value.Replace("\"", "\\\"") + "\"";
        }
    }

    /// <summary>Writes 16-bit samples to a PCM WAV file of the given resolution.</summary>
    public class WaveWriter
    {
        private readonly WaveFileWriter _writer;

        public WaveWriter(string fileName, int numChannels, int sampleRate, int bitsPerSample, bool littleEndian)
        {
            _writer = new WaveFileWriter(fileName, new WaveFormat(sampleRate, bitsPerSample, numChannels));
        }

        public void Write(short[] buffer, int length)
        {
            if (length > 0) _writer.WriteSamples(buffer, 0, Math.Min(buffer.Length, length / 2));
        }

        public void Close()
        {
            _writer.Dispose();
        }
    }
}
