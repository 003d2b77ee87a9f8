/*
 * Concatenates a list of audio files into one file, inserting a configurable silence after every
 * entry but the last. The first source fixes the output channels, sample rate and bit resolution.
 * Each source, then each silence stream, is plugged into one decoding BASS mixer whose output is
 * pulled in chunks into a temporary WAV. For an mp3 destination, that WAV is converted in place by
 * ConvertAudioFormat. The temp file is copied to the destination only when no error was recorded.
 * Run reports failure by returning false with the reason in ErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Un4seen.Bass.AddOn.Mix;
using Un4seen.Bass.Misc;
using Un4seen.Bass;
using static JalleRio.ZendeNia.Lib.AudioLib.BassGeneral.BassFunctions;

namespace JalleRio.ZendeNia.Lib.AudioLib.MergeAudio
{
    public class MergeAudioFile
    {
        /// <summary>
        /// Path of a source; Run fails before any decoding if it does not exist.
        /// </summary>
        public string File { get; set; }

        /// <summary>
        /// Milliseconds of silence written after this file; ignored for the last entry in the list.
        /// </summary>
        public int SilenceAfterMs { get; set; }
    }

    public class MergeOneAudioFile
    {
        /// <summary>
        /// An empty string means no error. Run clears it at the start and tests it for success at
        /// the end.
        /// </summary>
        private string _errorMessage = string.Empty;
        private List<MergeAudioFile> _sourceFiles;
        private string _destionationFile;

        public bool Run()
        {
            _errorMessage = string.Empty;

            if (_sourceFiles == null || _sourceFiles.Count == 0)
            {
                _errorMessage = "No source files given.";
                return false;
            }
            if (string.IsNullOrEmpty(_destionationFile))
            {
                _errorMessage = "No destionation file is given.";
                return false;
            }
            if (_sourceFiles.Count == 0)
            {
                _errorMessage = "No source files given.";
                return false;
            }
            // Check sources files
            foreach (MergeAudioFile f in _sourceFiles)
            {
                if (!File.Exists(f.File))
                {
                    _errorMessage = "File not found: " + f.File;
                    return false;
                }
            }

            if (File.Exists(_destionationFile))
            {
                File.Delete(_destionationFile);
            }

            string tempfile;
            // The temp WAV lives in a temp folder under the process's current directory, not next
            // to the sources. Its name is _rtvaudiolib_moaf, then the first 8 hex digits of a new
            // GUID, then .wav.
            tempfile = Environment.CurrentDirectory + Path.DirectorySeparatorChar + "temp";
            if (!Directory.Exists(tempfile))
            {
                Directory.CreateDirectory(tempfile);
            }
            tempfile = tempfile + Path.DirectorySeparatorChar + "_rtvaudiolib_moaf" + Guid.NewGuid().ToString().Split('-')[0] + ".wav";
            if (File.Exists(tempfile))
            {
                File.Delete(tempfile);
            }
            BassNet.Registration("info@example.com", "YOUR_BASS_REGISTRATION_KEY");
            if (!Bass.BASS_Init(0, Support.Constants.DefaultSampleRateBassInit, BASSInit.BASS_DEFAULT, IntPtr.Zero))
            {
                if (BASSLatestError() != "BASS_ERROR_ALREADY")
                {
                    _errorMessage = "Init BASS Error.";
                    return false;
                }
            }
            // These defaults are overwritten from the first source, which fixes the output format
            // for the whole merge.
            int channels = 2;
            int freq = 44100;
            int res = 16; // default values

            int stream = 0;
            int len = 0;
            stream = Bass.BASS_StreamCreateFile(_sourceFiles[0].File,
                    0L, 0L, BASSFlag.BASS_STREAM_DECODE);
            {
                if (stream == 0)
                {
                    _errorMessage = "Cannot get info from first file.";
                    return false;
                }
                BASS_CHANNELINFO info = Bass.BASS_ChannelGetInfo(stream);
                channels = info.chans;
                freq = info.freq;
                // A compressed source has no original resolution (0) and keeps the 16-bit default.
                if (info.origres > 0)
                {
                    res = info.origres;
                }
                // Chunk size is 0.1 s of the first file, for example 17640 bytes for 44100 Hz
                // stereo 16-bit.
                len = (int)Bass.BASS_ChannelSeconds2Bytes(stream, 0.1f);
            }
            Bass.BASS_StreamFree(stream);

            // create a new MIX stream and the destination file
            int mixer = BassMix.BASS_Mixer_StreamCreate(freq, channels, BASSFlag.BASS_STREAM_DECODE);
            if (mixer == 0)
            {
                _errorMessage = "Cannot create destionation file.";
                return false;
            }
            // Uses res bits per sample from the first file; the finally block finishes the file
            // with Close.
            WaveWriter writer = new WaveWriter(tempfile, channels, freq, res, true);

            short[] buffer = new short[len];

            int l = 0;
            try
            {
                foreach (MergeAudioFile sourcefile in _sourceFiles)
                {
                    // Each source is opened, mixed alone and removed before the next, so the mixer
                    // output concatenates the files instead of overlapping them. BASS resamples
                    // each source to the first file's rate.
                    stream = Bass.BASS_StreamCreateFile(sourcefile.File,
                                                    0L, 0L, BASSFlag.BASS_STREAM_DECODE);
                    if (stream == 0)
                    {
                        throw new ApplicationException(string.Format("Cannot open file '{0}'.", sourcefile.File));
                    }
                    // plug the STREAM into our MIX (not flushed)
                    BassMix.BASS_Mixer_StreamAddChannel(mixer, stream, BASSFlag.BASS_MIXER_DOWNMIX);
                    // decode the MIX stream and write to file
                    while (Bass.BASS_ChannelIsActive(stream) == BASSActive.BASS_ACTIVE_PLAYING)
                    {
                        l = Bass.BASS_ChannelGetData(mixer, buffer, buffer.Length);
                        writer.Write(buffer, l);
                    }
                    // finished with this STREAM
                    BassMix.BASS_Mixer_ChannelRemove(stream);
                    Bass.BASS_StreamFree(stream);

                    // Reference comparison with the last list entry, so silence follows every file
                    // but the last.
                    if (!_sourceFiles.Last().Equals(sourcefile))
                    {
                        // mute for  n ms
                        STREAMPROC silenceProc = (handle, streamBuffer, length, user) =>
                        {
                            // we have to check that we are not outside our desired data range here.
                            long position = Bass.BASS_ChannelGetPosition(handle, BASSMode.BASS_POS_DECODE);
                            // Example: SilenceAfterMs 500 on a 44100 Hz stereo 16-bit stream gives
                            // 88200 bytes. Each call is clipped so the total written never goes
                            // past that.
                            long desiredEndPos = Bass.BASS_ChannelSeconds2Bytes(handle, sourcefile.SilenceAfterMs / 1000d);
                            if (length > (desiredEndPos - position))
                            {
                                length = (int)(desiredEndPos - position);
                            }

                            // fill buffer with zeros (max silence)
                            for (int i = 0; i < length; i++)
                            {
                                System.Runtime.InteropServices.Marshal.WriteByte(streamBuffer, i, 0);
                            }


                            // return proper values
                            if (length == (desiredEndPos - position))
                            {
                                // OR-ing BASS_STREAMPROC_END marks this block as the last, so the
                                // stream stops reporting playing and the loop below ends.
                                return length | unchecked((int)BASSStreamProc.BASS_STREAMPROC_END); // we have to set this flag
                            }
                            else
                            {
                                return length;
                            }

                        };
                        // Uses the same rate and channels as the mixer and no float flag, so the
                        // zero bytes form 16-bit silence.
                        var sstream = Bass.BASS_StreamCreate(freq, channels, BASSFlag.BASS_STREAM_DECODE, silenceProc, IntPtr.Zero);

                        BassMix.BASS_Mixer_StreamAddChannel(mixer, sstream, BASSFlag.BASS_MIXER_DOWNMIX);
                        while (Bass.BASS_ChannelIsActive(sstream) == BASSActive.BASS_ACTIVE_PLAYING)
                        {
                            l = Bass.BASS_ChannelGetData(mixer, buffer, buffer.Length);
                            writer.Write(buffer, l);
                        }
                        // finished with this STREAM
                        BassMix.BASS_Mixer_ChannelRemove(sstream);
                        Bass.BASS_StreamFree(sstream);
                        // Keeps the callback delegate reachable until the native stream that calls
                        // it has been freed, so the garbage collector cannot collect it
                        // mid-stream.
                        GC.KeepAlive(silenceProc);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept. The finally block still closes the writer, and the
                // temp file is not copied below.
                _errorMessage = ex.Message;
            }
            finally
            {
                writer.Close();
                Bass.BASS_StreamFree(mixer);
                // Releases BASS entirely; ConvertAudioFormat below initialises it again for the
                // MP3 step.
                Bass.BASS_Free();
            }

            // Case-insensitive match anywhere in the extension, so .MP3 also qualifies.
            if (Path.GetExtension(_destionationFile).IndexOf("mp3", StringComparison.OrdinalIgnoreCase) > -1)
            {
                // ConvertAudioFormat replaces its source in place. After Run, the temp .wav path
                // holds MP3 data, and that is what gets copied to the destination.
                Converting.ConvertAudioFormat c = new Converting.ConvertAudioFormat();
                c.Format = Converting.Enums.FormatType.MP3;
                c.SourceFile = tempfile;
                // res, for example 16, is not one of GetBitRate's kbps values, so the encode falls
                // back to 128 kbps.
                c.BitsPerSample = res;
                c.SampleRate = freq;
                try
                {
                    c.Run();
                }
                catch (Exception ex)
                {
                    _errorMessage = "Converting to MP3 failed. " + ex.Message;
                }
            }

            // Copies only when neither mixing nor MP3 conversion recorded an error; the temp file
            // is deleted either way.
            if (_errorMessage == string.Empty) // Every thing went well
            {
                File.Copy(tempfile, _destionationFile, true);
            }
            if (File.Exists(tempfile))
            {
                File.Delete(tempfile);
            }

            if (_errorMessage != string.Empty)
            {
                return false;
            }
            return true;
        }

        public List<MergeAudioFile> SourceFile { get => _sourceFiles; set => _sourceFiles = value; }
        public string DestionationFile { get => _destionationFile; set => _destionationFile = value; }
        public string ErrorMessage => _errorMessage;
    }
}
