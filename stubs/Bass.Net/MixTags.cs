// Stand-in for Un4seen Bass add-ons BASSmix (BassMix) and tags (TAG_INFO, BassTags), written from this project's callers.
using System;
using System.IO;
using System.Text;

namespace Un4seen.Bass.AddOn.Mix
{
    public static class BassMix
    {
        public static int BASS_Mixer_StreamCreate(int freq, int chans, BASSFlag flags)
        {
            if (freq <= 0 || chans <= 0)
            {
                Bass.SetError(BASSError.BASS_ERROR_ILLPARAM);
                return 0;
            }
            return Bass.Add(new MixerChannel(freq, chans, flags));
        }

        /// <summary>The channel starts at the mixer's current position.</summary>
        public static bool BASS_Mixer_StreamAddChannel(int handle, int channel, BASSFlag flags)
        {
            lock (Bass.Lock)
            {
                MixerChannel mixer = Bass.Get<MixerChannel>(handle);
                Channel source = mixer == null ? null : Bass.Get<Channel>(channel);
                // A bad handle gives false here without setting an error code, whereas BASSmix
                // sets one, such as BASS_ERROR_HANDLE.
                if (source == null || source == mixer) return false;
                // The flags are dropped in this stub, so options such as downmixing or adding the
                // channel paused have no effect, unlike in BASSmix.
                mixer.Add(source);
                return Bass.SetError(BASSError.BASS_OK);
            }
        }

        /// <summary>Takes the channel out of its mixer without freeing it.</summary>
        public static bool BASS_Mixer_ChannelRemove(int handle)
        {
            lock (Bass.Lock)
            {
                Channel channel = Bass.Get<Channel>(handle);
                if (channel == null || channel.Mixer == null) return Bass.SetError(channel == null ? BASSError.BASS_ERROR_HANDLE : BASSError.BASS_ERROR_NOTAVAIL);
                channel.Mixer.Remove(channel);
                return Bass.SetError(BASSError.BASS_OK);
            }
        }
    }
}

namespace Un4seen.Bass.AddOn.Tags
{
    public class TAG_INFO
    {
        public string filename = string.Empty, title = string.Empty, artist = string.Empty, album = string.Empty;
        public string year = string.Empty, comment = string.Empty, genre = string.Empty, track = string.Empty;
        /// <summary>kbps</summary>
        public int bitrate;
        public BASS_CHANNELINFO channelinfo = new BASS_CHANNELINFO();

        public TAG_INFO()
        {
        }

        public TAG_INFO(string FileName)
        {
            filename = FileName;
        }
    }

    public static class BassTags
    {
        /// <summary>Null when the file cannot be opened.</summary>
        public static TAG_INFO BASS_TAG_GetFromFile(string file)
        {
            int stream = Bass.BASS_StreamCreateFile(file, 0L, 0L, BASSFlag.BASS_STREAM_DECODE);
            if (stream == 0) return null;
            TAG_INFO tags = new TAG_INFO(file);
            BASS_TAG_GetFromFile(stream, tags);
            Bass.BASS_StreamFree(stream);
            return tags;
        }

        /// <summary>Channel info, ID3v2.3/2.4 text frames (else ID3v1) and the bitrate: CBR from the first frame, else the average.</summary>
        public static bool BASS_TAG_GetFromFile(int stream, TAG_INFO tags)
        {
            if (tags == null || !Bass.BASS_ChannelGetInfo(stream, tags.channelinfo)) return false;
            string file = tags.channelinfo.filename;
            if (string.IsNullOrEmpty(tags.filename)) tags.filename = file;
            BASS_CHANNELINFO info = tags.channelinfo;
            if (Utils.BASSChannelTypeToString(info.ctype) == "WAV")
            {
                tags.bitrate = info.freq * info.chans * info.origres / 1000;
                return true;
            }
            if (file == null) return true;
            int layer, kbps;
            bool vbr;
            int first = Mpeg.FindFrame(file, out layer, out kbps, out vbr);
            double seconds = Bass.BASS_ChannelBytes2Seconds(stream, Bass.BASS_ChannelGetLength(stream));
            tags.bitrate = !vbr ? kbps : seconds > 0 ? (int)((new FileInfo(file).Length - Math.Max(0, first)) / (125 * seconds) + 0.5) : 0;
            // This stub reads only ID3v2.3/2.4 text frames and ID3v1, and it takes no genre or
            // track from ID3v1. The BASS tags add-on also reads other formats, such as APE tags,
            // Vorbis comments and MP4 tags.
            Mpeg.ReadId3(file, tags);
            return true;
        }
    }
}

namespace Un4seen.Bass
{
    /// <summary>MPEG frame header and ID3 tag reading for the stand-in.</summary>
    internal static class Mpeg
    {
        private static readonly int[][] Kbps =
        {
            new[] { 0, 32, 64, 96, 128, 160, 192, 224, 256, 288, 320, 352, 384, 416, 448 },
            new[] { 0, 32, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320, 384 },
            new[] { 0, 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320 },
            new[] { 0, 32, 48, 56, 64, 80, 96, 112, 128, 144, 160, 176, 192, 224, 256 },
            new[] { 0, 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160 }
        };

        public static byte[] ReadBytes(string file, long offset, int count)
        {
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                if (offset < 0) offset = Math.Max(0, stream.Length + offset);
                stream.Position = Math.Min(offset, stream.Length);
                byte[] data = new byte[Math.Max(0, Math.Min(count, stream.Length - stream.Position))];
                int got = 0;
                while (got < data.Length)
                {
                    int read = stream.Read(data, got, data.Length - got);
                    if (read <= 0) break;
                    got += read;
                }
                return data;
            }
        }

        private static int Id3Size(string file)
        {
            byte[] d = ReadBytes(file, 0, 10);
            if (d.Length < 10 || d[0] != 'I' || d[1] != 'D' || d[2] != '3') return 0;
            return 10 + ((d[6] & 0x7F) << 21 | (d[7] & 0x7F) << 14 | (d[8] & 0x7F) << 7 | (d[9] & 0x7F));
        }

        /// <summary>File offset of the first valid frame header after any ID3v2 tag, or -1.</summary>
        public static int FindFrame(string file, out int layer, out int kbps, out bool vbr)
        {
            layer = kbps = 0;
            vbr = false;
            int start = Id3Size(file);
            byte[] d = ReadBytes(file, start, 65536);
            for (int i = 0; i + 4 <= d.Length; i++)
            {
                if (d[i] != 0xFF || (d[i + 1] & 0xE0) != 0xE0) continue;
                int version = (d[i + 1] >> 3) & 3, lay = 4 - ((d[i + 1] >> 1) & 3), index = d[i + 2] >> 4;
                if (version == 1 || lay == 4 || index == 0 || index == 15 || ((d[i + 2] >> 2) & 3) == 3) continue;
                layer = lay;
                kbps = Kbps[version == 3 ? lay - 1 : lay == 1 ? 3 : 4][index];
                vbr = Encoding.ASCII.GetString(d, i, Math.Min(64, d.Length - i)).Contains("Xing");
                return start + i;
            }
            return -1;
        }

        public static void ReadId3(string file, AddOn.Tags.TAG_INFO tags)
        {
            int size = Id3Size(file);
            byte[] d = ReadBytes(file, 0, size);
            int version = size > 0 ? d[3] : 0, p = 10;
            while ((version == 3 || version == 4) && p + 10 <= d.Length && d[p] != 0)
            {
                string id = Encoding.ASCII.GetString(d, p, 4);
                int length = version == 4 ? (d[p + 4] & 0x7F) << 21 | (d[p + 5] & 0x7F) << 14 | (d[p + 6] & 0x7F) << 7 | (d[p + 7] & 0x7F)
                    : d[p + 4] << 24 | d[p + 5] << 16 | d[p + 6] << 8 | d[p + 7];
                p += 10;
                if (length <= 0 || p + length > d.Length) break;
                string text = Text(d[p], d, id == "COMM" ? p + 4 : p + 1, id == "COMM" ? length - 4 : length - 1);
                switch (id)
                {
                    case "TIT2": tags.title = text; break;
                    case "TPE1": tags.artist = text; break;
                    case "TALB": tags.album = text; break;
                    case "TYER": case "TDRC": tags.year = text; break;
                    case "TCON": tags.genre = text; break;
                    case "TRCK": tags.track = text; break;
                    case "COMM": tags.comment = text.Substring(text.IndexOf('\0') + 1); break;
                }
                p += length;
            }
            byte[] v1 = ReadBytes(file, -128, 128);
            if (string.IsNullOrEmpty(tags.title) && v1.Length == 128 && v1[0] == 'T' && v1[1] == 'A' && v1[2] == 'G')
            {
                tags.title = Text(0, v1, 3, 30);
                tags.artist = Text(0, v1, 33, 30);
                tags.album = Text(0, v1, 63, 30);
                tags.year = Text(0, v1, 93, 4);
                tags.comment = Text(0, v1, 97, 30);
            }
        }

        private static string Text(byte encoding, byte[] d, int offset, int count)
        {
            if (count <= 0) return string.Empty;
            Encoding text = encoding == 3 ? Encoding.UTF8 : encoding == 2 ? Encoding.BigEndianUnicode
                : encoding == 1 ? (d[offset] == 0xFE ? Encoding.BigEndianUnicode : Encoding.Unicode) : Encoding.GetEncoding(28591);
            return text.GetString(d, offset, count).Trim('\uFEFF', '\0', ' ');
        }
    }
}
