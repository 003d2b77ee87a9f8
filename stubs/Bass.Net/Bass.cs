// Stand-in for Un4seen Bass (Bass.Net): the Un4seen.Bass surface this project calls, written from its callers.
// Decode streams are pulled; no sound device is used. Engine.cs holds the channels, mixer and compressor.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Un4seen.Bass
{
    public enum BASSInit { BASS_DEFAULT = 0, BASS_DEVICE_DEFAULT = 2 }

    [Flags]
    public enum BASSFlag
    {
        BASS_DEFAULT = 0,
        BASS_SAMPLE_FLOAT = 0x100,
        BASS_MIXER_NONSTOP = 0x20000,
        BASS_STREAM_DECODE = 0x200000,
        BASS_MIXER_DOWNMIX = 0x400000
    }

    public enum BASSActive { BASS_ACTIVE_STOPPED, BASS_ACTIVE_PLAYING, BASS_ACTIVE_STALLED, BASS_ACTIVE_PAUSED }

    public enum BASSError
    {
        /// <summary>
        /// Numbered from 0 in order here, while Bass gives these codes other values
        /// (BASS_ERROR_FILEOPEN is 2, BASS_ERROR_HANDLE is 5, BASS_ERROR_UNKNOWN is -1), so only
        /// the names match Bass.
        /// </summary>
        BASS_OK, BASS_ERROR_FILEOPEN, BASS_ERROR_HANDLE, BASS_ERROR_ALREADY, BASS_ERROR_ILLPARAM,
        BASS_ERROR_FILEFORM, BASS_ERROR_NOTAVAIL, BASS_ERROR_CREATE, BASS_ERROR_UNKNOWN
    }

    public enum BASSChannelType
    {
        /// <summary>
        /// These channel types are also numbered in order here rather than with Bass's own values,
        /// so only the names carry over.
        /// </summary>
        BASS_CTYPE_UNKNOWN, BASS_CTYPE_STREAM, BASS_CTYPE_STREAM_MP1, BASS_CTYPE_STREAM_MP2, BASS_CTYPE_STREAM_MP3,
        BASS_CTYPE_STREAM_WAV_PCM, BASS_CTYPE_STREAM_WAV_FLOAT, BASS_CTYPE_STREAM_MIXER
    }

    public enum BASSMode { BASS_POS_BYTE, BASS_POS_DECODE }

    public enum BASSStreamFilePosition { BASS_FILEPOS_CURRENT, BASS_FILEPOS_END }

    public enum BASSStreamProc : uint { BASS_STREAMPROC_END = 0x80000000 }

    public enum BASSFXType { BASS_FX_DX8_COMPRESSOR }

    public delegate int STREAMPROC(int handle, IntPtr buffer, int length, IntPtr user);

    public class BASS_CHANNELINFO
    {
        public int freq;
        public int chans;
        public BASSFlag flags;
        public BASSChannelType ctype;
        public int origres;
        public string filename;

        public override string ToString()
        {
            return string.Format("{0}, {1}Hz, {2}, {3}bit", Utils.BASSChannelTypeToString(ctype), freq,
                chans == 1 ? "mono" : chans == 2 ? "stereo" : chans + " chans", origres);
        }
    }

    /// <summary>Parameters of the DX8 compressor: output gain and threshold in dB, attack, release and predelay in ms.</summary>
    public class BASS_DX8_COMPRESSOR
    {
        public float fGain, fAttack = 10f, fRelease = 200f, fThreshold = -20f, fRatio = 3f, fPredelay = 4f;

        public BASS_DX8_COMPRESSOR()
        {
        }

        public BASS_DX8_COMPRESSOR(float Gain, float Attack, float Release, float Threshold, float Ratio, float Predelay)
        {
            fGain = Gain; fAttack = Attack; fRelease = Release; fThreshold = Threshold; fRatio = Ratio; fPredelay = Predelay;
        }
    }

    public static class BassNet
    {
        /// <summary>
        /// Records nothing, unlike Bass.Net, which keeps the registration so that its splash screen
        /// is not shown.
        /// </summary>
        public static void Registration(string eMail, string registrationKey)
        {
        }
    }

    public static class Utils
    {
        public static double LevelToDB(int level, int maxLevel)
        {
            return 20d * Math.Log10((double)level / maxLevel);
        }

        public static int LowWord(int dWord)
        {
            return dWord & 0xFFFF;
        }

        public static int HighWord(int dWord)
        {
            return (dWord >> 16) & 0xFFFF;
        }

        public static string BASSChannelTypeToString(BASSChannelType ctype)
        {
            switch (ctype)
            {
                case BASSChannelType.BASS_CTYPE_STREAM_WAV_PCM:
                case BASSChannelType.BASS_CTYPE_STREAM_WAV_FLOAT: return "WAV";
                case BASSChannelType.BASS_CTYPE_STREAM_MP3: return "MP3";
                case BASSChannelType.BASS_CTYPE_STREAM_MP2: return "MP2";
                case BASSChannelType.BASS_CTYPE_STREAM_MP1: return "MP1";
                case BASSChannelType.BASS_CTYPE_STREAM_MIXER: return "Mixer";
                default: return "Unknown";
            }
        }
    }

    public static class Bass
    {
        [ThreadStatic] private static BASSError _error;
        private static readonly Dictionary<int, object> _handles = new Dictionary<int, object>();
        private static int _nexthandle = 0x10000;
        private static bool _init;
        internal static readonly object Lock = new object();

        internal static bool SetError(BASSError error)
        {
            _error = error;
            return error == BASSError.BASS_OK;
        }

        internal static int Add(object item)
        {
            lock (Lock)
            {
                int handle = ++_nexthandle;
                _handles[handle] = item;
                if (item is Channel) ((Channel)item).Handle = handle;
                SetError(BASSError.BASS_OK);
                return handle;
            }
        }

        internal static T Get<T>(int handle) where T : class
        {
            object item;
            if (_handles.TryGetValue(handle, out item) && item is T) return (T)item;
            SetError(BASSError.BASS_ERROR_HANDLE);
            return null;
        }

        /// <summary>Process-wide; a second call returns false with BASS_ERROR_ALREADY.</summary>
        public static bool BASS_Init(int device, int freq, BASSInit flags, IntPtr win)
        {
            lock (Lock)
            {
                if (_init) return SetError(BASSError.BASS_ERROR_ALREADY);
                _init = true;
                return SetError(BASSError.BASS_OK);
            }
        }

        /// <summary>Frees only the calling thread's channels; other threads' work goes on.</summary>
        public static bool BASS_Free()
        {
            List<int> own = new List<int>();
            lock (Lock)
            {
                _init = false;
                foreach (KeyValuePair<int, object> item in _handles)
                    if (item.Value is Channel && ((Channel)item.Value).Owner == Thread.CurrentThread.ManagedThreadId) own.Add(item.Key);
            }
            foreach (int handle in own) BASS_StreamFree(handle);
            return SetError(BASSError.BASS_OK);
        }

        public static BASSError BASS_ErrorGetCode()
        {
            return _error;
        }

        /// <summary>No plugins: only WAV and MPEG files are read.</summary>
        public static int BASS_PluginLoad(string file)
        {
            // Fails for every file with BASS_ERROR_FILEOPEN, where Bass loads the add-on and
            // returns a handle for it.
            SetError(BASSError.BASS_ERROR_FILEOPEN);
            return 0;
        }

        public static int BASS_StreamCreateFile(string file, long offset, long length, BASSFlag flags)
        {
            // The offset and length arguments are ignored, so the whole file is always opened;
            // Bass starts at offset and reads length bytes, with 0 meaning to the end.
            FileChannel channel = FileChannel.Open(file, flags);
            return channel == null ? 0 : Add(channel);
        }

        public static int BASS_StreamCreate(int freq, int chans, BASSFlag flags, STREAMPROC proc, IntPtr user)
        {
            if (proc == null || freq <= 0 || chans <= 0)
            {
                SetError(BASSError.BASS_ERROR_ILLPARAM);
                return 0;
            }
            // BASS_SAMPLE_FLOAT is kept in Flags but not honoured: the proc's data is always read
            // as 16-bit, where Bass would expect float samples from it.
            return Add(new UserChannel(freq, chans, flags, proc, user));
        }

        /// <summary>Also takes the channel out of its mixer and stops the encoders on it.</summary>
        public static bool BASS_StreamFree(int handle)
        {
            Channel channel;
            lock (Lock)
            {
                channel = Get<Channel>(handle);
                if (channel == null) return false;
                _handles.Remove(handle);
                channel.Free();
            }
            foreach (Misc.BaseEncoder encoder in channel.Encoders.ToArray()) encoder.Stop();
            return SetError(BASSError.BASS_OK);
        }

        public static long BASS_StreamGetFilePosition(int handle, BASSStreamFilePosition mode)
        {
            lock (Lock)
            {
                Channel channel = Get<Channel>(handle);
                if (channel == null || channel.FileName == null) return -1;
                // BASS_FILEPOS_CURRENT always gives 0 here, whereas Bass reports how far into the
                // file decoding has read; only the END size is a real figure.
                return mode == BASSStreamFilePosition.BASS_FILEPOS_END ? new FileInfo(channel.FileName).Length : 0;
            }
        }

        public static bool BASS_ChannelGetInfo(int handle, BASS_CHANNELINFO info)
        {
            lock (Lock)
            {
                Channel channel = Get<Channel>(handle);
                if (channel == null || info == null) return false;
                info.freq = channel.Freq;
                info.chans = channel.Chans;
                info.flags = channel.Flags;
                info.ctype = channel.CType;
                info.origres = channel.OrigRes;
                info.filename = channel.FileName;
                return SetError(BASSError.BASS_OK);
            }
        }

        public static BASS_CHANNELINFO BASS_ChannelGetInfo(int handle)
        {
            BASS_CHANNELINFO info = new BASS_CHANNELINFO();
            return BASS_ChannelGetInfo(handle, info) ? info : null;
        }

        public static long BASS_ChannelGetLength(int handle)
        {
            lock (Lock)
            {
                Channel channel = Get<Channel>(handle);
                if (channel == null) return -1;
                if (channel.Length < 0)
                {
                    SetError(BASSError.BASS_ERROR_NOTAVAIL);
                    return -1;
                }
                return channel.Length * channel.BytesPerFrame;
            }
        }

        public static long BASS_ChannelGetPosition(int handle)
        {
            lock (Lock)
            {
                Channel channel = Get<Channel>(handle);
                return channel == null ? -1 : channel.Position * channel.BytesPerFrame;
            }
        }

        public static long BASS_ChannelGetPosition(int handle, BASSMode mode)
        {
            // The mode is ignored, so BASS_POS_DECODE gives the same byte position as
            // BASS_POS_BYTE.
            return BASS_ChannelGetPosition(handle);
        }

        public static double BASS_ChannelBytes2Seconds(int handle, long pos)
        {
            lock (Lock)
            {
                Channel channel = Get<Channel>(handle);
                if (channel == null || pos < 0) return -1;
                return (double)(pos / channel.BytesPerFrame) / channel.Freq;
            }
        }

        /// <summary>Whole frames in the channel's own sample format.</summary>
        public static long BASS_ChannelSeconds2Bytes(int handle, double pos)
        {
            lock (Lock)
            {
                Channel channel = Get<Channel>(handle);
                if (channel == null || pos < 0) return -1;
                return (long)(pos * channel.Freq + 1e-6) * channel.BytesPerFrame;
            }
        }

        public static BASSActive BASS_ChannelIsActive(int handle)
        {
            lock (Lock)
            {
                Channel channel = Get<Channel>(handle);
                return channel != null && channel.IsActive ? BASSActive.BASS_ACTIVE_PLAYING : BASSActive.BASS_ACTIVE_STOPPED;
            }
        }

        public static int BASS_ChannelGetData(int handle, short[] buffer, int length)
        {
            return GetData(handle, buffer, length);
        }

        public static int BASS_ChannelGetData(int handle, float[] buffer, int length)
        {
            return GetData(handle, buffer, length);
        }

        public static int BASS_ChannelGetData(int handle, byte[] buffer, int length)
        {
            return GetData(handle, buffer, length);
        }

        /// <summary>
        /// Pulls whole frames in the channel's own format (16-bit, or float with BASS_SAMPLE_FLOAT),
        /// whatever the array type, never past the array. Returns bytes, 0 at the end, -1 on error.
        /// </summary>
        private static int GetData(int handle, Array buffer, int length)
        {
            lock (Lock)
            {
                Channel channel = Get<Channel>(handle);
                if (channel == null || buffer == null) return -1;
                // length is taken only as a byte count capped by the array; with BASS_DATA_FLOAT
                // added to it Bass returns float samples, but here the flag only makes length
                // large, so the array is filled in the channel's own format.
                int frames = Math.Min(length, Buffer.ByteLength(buffer)) / channel.BytesPerFrame;
                float[] data = new float[frames * channel.Chans];
                int got = channel.Read(data, frames) * channel.Chans;
                if (channel.Float)
                {
                    Buffer.BlockCopy(data, 0, buffer, 0, got * 4);
                    return got * 4;
                }
                Buffer.BlockCopy(Channel.ToPcm16(data, got), 0, buffer, 0, got * 2);
                return got * 2;
            }
        }

        /// <summary>Reads a 20 ms block (advancing a decode stream): left peak in the low word, right in the high word, 0..32768.</summary>
        public static int BASS_ChannelGetLevel(int handle)
        {
            lock (Lock)
            {
                Channel channel = Get<Channel>(handle);
                if (channel == null) return -1;
                int frames = Math.Max(1, channel.Freq / 50);
                float[] data = new float[frames * channel.Chans];
                int got = channel.Read(data, frames);
                float left = 0, right = 0;
                for (int i = 0; i < got; i++)
                {
                    left = Math.Max(left, Math.Abs(data[i * channel.Chans]));
                    right = Math.Max(right, Math.Abs(data[i * channel.Chans + channel.Chans - 1]));
                }
                return Math.Min(32768, (int)(left * 32768)) | (Math.Min(32768, (int)(right * 32768)) << 16);
            }
        }

        public static int BASS_ChannelSetFX(int handle, BASSFXType type, int priority)
        {
            lock (Lock)
            {
                Channel channel = Get<Channel>(handle);
                if (channel == null) return 0;
                // type and priority are ignored and any earlier effect on the channel is replaced,
                // while Bass creates the requested effect type and can chain several on one
                // channel by priority.
                channel.Fx = new Compressor();
                return Add(channel.Fx);
            }
        }

        public static bool BASS_FXSetParameters(int handle, object par)
        {
            lock (Lock)
            {
                Compressor fx = Get<Compressor>(handle);
                if (fx == null || !(par is BASS_DX8_COMPRESSOR)) return SetError(fx == null ? BASSError.BASS_ERROR_HANDLE : BASSError.BASS_ERROR_ILLPARAM);
                // Keeps the caller's object itself, so later edits to it change the compression at
                // once; Bass copies the values at this call.
                fx.Parameters = (BASS_DX8_COMPRESSOR)par;
                return SetError(BASSError.BASS_OK);
            }
        }
    }
}

// Imported by the callers but unused: a namespace needs a type to exist in the assembly.
namespace Un4seen.BassAsio
{
    internal static class BassAsio
    {
    }
}

namespace Un4seen.BassWasapi
{
    internal static class BassWasapi
    {
    }
}
