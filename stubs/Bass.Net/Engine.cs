// Stand-in for Un4seen Bass: the engine behind the Bass facade. Channels deliver 32-bit float frames;
// WAV files are read by NAudio, MPEG files by NLayer, resampling in the mixer is NAudio's WDL resampler.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using NLayer;
using Un4seen.Bass.Misc;

namespace Un4seen.Bass
{
    /// <summary>A pulled channel. Position and Length count frames; Length is -1 when unknown.</summary>
    internal abstract class Channel
    {
        public int Handle, Freq, Chans, OrigRes = 16;
        public readonly int Owner = Thread.CurrentThread.ManagedThreadId;
        public bool Float, Done;
        public BASSFlag Flags;
        public BASSChannelType CType = BASSChannelType.BASS_CTYPE_STREAM;
        public string FileName;
        public long Position;
        public MixerChannel Mixer;
        public Compressor Fx;
        public readonly List<BaseEncoder> Encoders = new List<BaseEncoder>();

        public virtual long Length => -1;
        public int BytesPerFrame => Chans * (Float ? 4 : 2);
        public virtual bool IsActive => Mixer != null ? Mixer.IsPlaying(this) : !Done;

        protected abstract int ReadSource(float[] buffer, int frames);

        /// <summary>Reads up to frames frames, runs the FX and feeds every encoder started on this channel.</summary>
        public int Read(float[] buffer, int frames)
        {
            int got = ReadSource(buffer, frames);
            if (Fx != null) Fx.Process(buffer, got, Chans, Freq);
            Position += got;
            foreach (BaseEncoder encoder in Encoders.ToArray()) encoder.Write(buffer, got * Chans);
            return got;
        }

        public virtual void Free()
        {
            if (Mixer != null) Mixer.Remove(this);
        }

        public static byte[] ToPcm16(float[] data, int count)
        {
            byte[] pcm = new byte[count * 2];
            for (int i = 0; i < count; i++)
            {
                short value = (short)Math.Max(-32768, Math.Min(32767, Math.Round(data[i] * 32768d)));
                pcm[i * 2] = (byte)value;
                pcm[i * 2 + 1] = (byte)(value >> 8);
            }
            return pcm;
        }
    }

    /// <summary>A decode stream on a WAV (NAudio) or MPEG 1/2 layer I-III (NLayer) file.</summary>
    internal class FileChannel : Channel
    {
        private ISampleProvider _source;
        private IDisposable _file;
        private long _length;

        public override long Length => _length;

        public static FileChannel Open(string file, BASSFlag flags)
        {
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                Bass.SetError(BASSError.BASS_ERROR_FILEOPEN);
                return null;
            }
            FileChannel channel = new FileChannel { FileName = file, Flags = flags, Float = (flags & BASSFlag.BASS_SAMPLE_FLOAT) != 0 };
            try
            {
                byte[] head = Mpeg.ReadBytes(file, 0, 4);
                // Only RIFF files take the WAV path and every other file is tried as MPEG, so
                // formats Bass reads itself, such as AIFF or OGG, fail here with
                // BASS_ERROR_FILEFORM.
                if (head.Length == 4 && head[0] == 'R' && head[1] == 'I' && head[2] == 'F' && head[3] == 'F')
                {
                    WaveFileReader reader = new WaveFileReader(file);
                    channel._file = reader;
                    channel._source = reader.ToSampleProvider();
                    channel._length = reader.Length / reader.WaveFormat.BlockAlign;
                    channel.Freq = reader.WaveFormat.SampleRate;
                    channel.Chans = reader.WaveFormat.Channels;
                    channel.OrigRes = reader.WaveFormat.BitsPerSample;
                    channel.CType = reader.WaveFormat.Encoding == WaveFormatEncoding.IeeeFloat ? BASSChannelType.BASS_CTYPE_STREAM_WAV_FLOAT : BASSChannelType.BASS_CTYPE_STREAM_WAV_PCM;
                }
                else
                {
                    int layer, kbps;
                    bool vbr;
                    if (Mpeg.FindFrame(file, out layer, out kbps, out vbr) < 0) throw new InvalidDataException();
                    MpegFile mpeg = new MpegFile(file);
                    channel._file = mpeg;
                    channel.Freq = mpeg.SampleRate;
                    channel.Chans = mpeg.Channels;
                    channel.CType = layer == 3 ? BASSChannelType.BASS_CTYPE_STREAM_MP3 : layer == 2 ? BASSChannelType.BASS_CTYPE_STREAM_MP2 : BASSChannelType.BASS_CTYPE_STREAM_MP1;
                    channel._source = new MpegProvider(mpeg);
                    channel._length = mpeg.Length / (4 * mpeg.Channels);
                }
                if (channel.Freq <= 0 || channel.Chans <= 0) throw new InvalidDataException();
            }
            catch (Exception)
            {
                if (channel._file != null) channel._file.Dispose();
                Bass.SetError(BASSError.BASS_ERROR_FILEFORM);
                return null;
            }
            return channel;
        }

        protected override int ReadSource(float[] buffer, int frames)
        {
            int want = (int)Math.Max(0, Math.Min(frames, _length - Position));
            int got = 0;
            while (!Done && got < want)
            {
                int read = _source.Read(buffer, got * Chans, (want - got) * Chans) / Chans;
                if (read <= 0) break;
                got += read;
            }
            if (got < frames || Position + got >= _length) Done = true;
            return got;
        }

        public override void Free()
        {
            base.Free();
            _file.Dispose();
        }

        private class MpegProvider : ISampleProvider
        {
            private readonly MpegFile _mpeg;

            public MpegProvider(MpegFile mpeg)
            {
                _mpeg = mpeg;
                WaveFormat = WaveFormat.CreateIeeeFloatWaveFormat(mpeg.SampleRate, mpeg.Channels);
            }

            public WaveFormat WaveFormat { get; }

            public int Read(float[] buffer, int offset, int count)
            {
                return _mpeg.ReadSamples(buffer, offset, count);
            }
        }
    }

    /// <summary>A stream filled by a STREAMPROC (16-bit); the END flag in its result ends it.</summary>
    internal class UserChannel : Channel
    {
        private readonly STREAMPROC _proc;
        private readonly IntPtr _user;

        public UserChannel(int freq, int chans, BASSFlag flags, STREAMPROC proc, IntPtr user)
        {
            Freq = freq; Chans = chans; Flags = flags; _proc = proc; _user = user;
        }

        protected override int ReadSource(float[] buffer, int frames)
        {
            if (Done) return 0;
            int length = frames * BytesPerFrame;
            IntPtr memory = Marshal.AllocHGlobal(Math.Max(1, length));
            try
            {
                int result = _proc(Handle, memory, length, _user);
                if ((result & unchecked((int)BASSStreamProc.BASS_STREAMPROC_END)) != 0) Done = true;
                int got = Math.Max(0, Math.Min(result & 0x7FFFFFFF, length)) / BytesPerFrame;
                short[] pcm = new short[got * Chans];
                Marshal.Copy(memory, pcm, 0, pcm.Length);
                for (int i = 0; i < pcm.Length; i++) buffer[i] = pcm[i] / 32768f;
                return got;
            }
            finally
            {
                Marshal.FreeHGlobal(memory);
            }
        }
    }

    /// <summary>
    /// Sums its sources from its current position: each resampled to the mixer rate and mapped to its
    /// channels (to mono: average; from mono: copy). Without NONSTOP it ends where its last source ends.
    /// </summary>
    internal class MixerChannel : Channel
    {
        private readonly List<Source> _sources = new List<Source>();
        private readonly bool _nonstop;

        public MixerChannel(int freq, int chans, BASSFlag flags)
        {
            Freq = freq; Chans = chans; Flags = flags;
            Float = (flags & BASSFlag.BASS_SAMPLE_FLOAT) != 0;
            _nonstop = (flags & BASSFlag.BASS_MIXER_NONSTOP) != 0;
            CType = BASSChannelType.BASS_CTYPE_STREAM_MIXER;
        }

        public override bool IsActive => _nonstop || _sources.Exists(s => !s.Drained);

        public bool IsPlaying(Channel channel) => _sources.Exists(s => s.Channel == channel && !s.Drained);

        public void Add(Channel channel)
        {
            if (channel.Mixer != null) channel.Mixer.Remove(channel);
            channel.Mixer = this;
            _sources.Add(new Source(channel, Freq));
        }

        public void Remove(Channel channel)
        {
            _sources.RemoveAll(s => s.Channel == channel);
            channel.Mixer = null;
        }

        public override void Free()
        {
            base.Free();
            foreach (Source source in _sources) source.Channel.Mixer = null;
            _sources.Clear();
        }

        protected override int ReadSource(float[] buffer, int frames)
        {
            Array.Clear(buffer, 0, frames * Chans);
            int most = 0;
            foreach (Source source in _sources.ToArray())
            {
                if (source.Drained) continue;
                int sc = source.Channel.Chans;
                float[] data = new float[frames * sc];
                int got = 0;
                while (got < frames)
                {
                    int read = source.Pipe.Read(data, got * sc, (frames - got) * sc) / sc;
                    if (read <= 0) break;
                    got += read;
                }
                if (got < frames || (source.Pipe == source && source.Channel.Done)) source.Drained = true;
                for (int f = 0; f < got; f++)
                {
                    if (Chans == 1)
                    {
                        float sum = 0;
                        for (int c = 0; c < sc; c++) sum += data[f * sc + c];
                        buffer[f] += sum / sc;
                    }
                    else
                    {
                        for (int c = 0; c < Chans; c++) buffer[f * Chans + c] += data[f * sc + Math.Min(c, sc - 1)];
                    }
                }
                most = Math.Max(most, got);
            }
            // Clamps to -1..1 even with BASS_SAMPLE_FLOAT, where a Bass float mixer leaves values
            // beyond full scale unclipped.
            for (int i = 0; i < frames * Chans; i++) buffer[i] = Math.Max(-1f, Math.Min(1f, buffer[i]));
            return _nonstop ? frames : most;
        }

        /// <summary>A plugged channel as a sample provider, behind a WDL resampler when its rate differs.</summary>
        private class Source : ISampleProvider
        {
            public readonly Channel Channel;
            public readonly ISampleProvider Pipe;
            public bool Drained;

            public Source(Channel channel, int freq)
            {
                Channel = channel;
                WaveFormat = WaveFormat.CreateIeeeFloatWaveFormat(channel.Freq, channel.Chans);
                Pipe = channel.Freq == freq ? (ISampleProvider)this : new WdlResamplingSampleProvider(this, freq);
            }

            public WaveFormat WaveFormat { get; }

            public int Read(float[] buffer, int offset, int count)
            {
                float[] data = new float[count];
                int got = Channel.Read(data, count / Channel.Chans) * Channel.Chans;
                Array.Copy(data, 0, buffer, offset, got);
                return got;
            }
        }
    }

    /// <summary>
    /// Feed-forward compressor after the DX8 parameters: peak level over the threshold is reduced by the
    /// ratio with attack/release smoothing, then the output gain is applied. Predelay is not modelled.
    /// </summary>
    internal class Compressor
    {
        public BASS_DX8_COMPRESSOR Parameters = new BASS_DX8_COMPRESSOR();
        private double _peak, _reduction;

        public void Process(float[] buffer, int frames, int chans, int freq)
        {
            BASS_DX8_COMPRESSOR p = Parameters;
            double attack = Math.Exp(-1d / (Math.Max(0.01, p.fAttack) * 0.001 * freq));
            double release = Math.Exp(-1d / (Math.Max(1, p.fRelease) * 0.001 * freq));
            double hold = Math.Exp(-1d / (0.05 * freq));
            double slope = 1d - 1d / Math.Max(1, p.fRatio);
            for (int f = 0; f < frames; f++)
            {
                double peak = 0;
                for (int c = 0; c < chans; c++) peak = Math.Max(peak, Math.Abs(buffer[f * chans + c]));
                _peak = Math.Max(peak, _peak * hold);
                double over = 20d * Math.Log10(_peak + 1e-9) - p.fThreshold;
                double target = over > 0 ? over * slope : 0;
                double coef = target > _reduction ? attack : release;
                _reduction = coef * _reduction + (1 - coef) * target;
                float gain = (float)Math.Pow(10, (p.fGain - _reduction) / 20d);
                for (int c = 0; c < chans; c++) buffer[f * chans + c] *= gain;
            }
        }
    }
}
