/*
 * Converts one audio file to WAV or MP3 in place. The result is written beside the source under a
 * prefixed name, then the source is deleted and the result is moved onto the source path, so the
 * name and extension stay the same. Run starts RunAsync on a worker thread, waits for it, and
 * rethrows any exception the worker stored. The worker opens the source as a BASS decoding stream
 * and picks the target format, with Auto following the source type. It then either copies the file
 * when nothing would change, resamples or remixes to WAV through a BASS mixer in ConvertToWave, or
 * encodes MP3 with LAME from an intermediate file. The settings are read only by the worker, and
 * Cancel sets a flag seen by the LAME progress callback and then aborts the worker.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using JalleRio.ZendeNia.Lib.AudioLib.BassGeneral;
using JalleRio.ZendeNia.Lib.AudioLib.Support;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Mix;
using Un4seen.Bass.AddOn.Tags;
using Un4seen.Bass.Misc;
using static JalleRio.ZendeNia.Lib.AudioLib.BassGeneral.BassFunctions;

using Converting = JalleRio.ZendeNia.Lib.AudioLib.Converting;

namespace JalleRio.ZendeNia.Lib.AudioLib.Converting
{
    public class ConvertAudioFormat
    {
        /// <summary>
        /// Progress callback. Percentage is 0 to 100 during an MP3 encode, or -1 when the file is
        /// only copied and no percentage is known.
        /// </summary>
        public delegate void ProcessConvertingDelegate(string Message, int Percentage);

        private string _sourceFile;
        private Converting.Enums.FormatType _format;
        private int _bitrate;
        private int _samplerate;
        private int _channels;
        /// <summary>
        /// Last percentage passed to ProcessConvertingEvent. It is reset to -1 before each MP3
        /// encode, so the first value, even 0, is reported.
        /// </summary>
        private int _prevPerc = -1;
        public event ProcessConvertingDelegate ProcessConvertingEvent;
        /// <summary>
        /// Set by Cancel and read in FileEncodingNotification, which stops the LAME encoder once it
        /// is true.
        /// </summary>
        private bool _cancel;

        /// <summary>
        /// Tags for encoding
        /// </summary>
        public TAG_INFO TagInfo { get; set; }

        /// <summary>
        /// LAME encoder for the current MP3 encode, kept in a field so FileEncodingNotification can
        /// stop it on cancel.
        /// </summary>
        private EncoderLAME _lameEncoder;

        /// <summary>
        /// When true, always convert to destionation. Defalt false. for WAV file.
        /// </summary>
        public bool ForceConvert { get; set; }

        /// <summary>
        /// Worker thread started by Run; Cancel aborts and joins it.
        /// </summary>
        private Thread _runningthread;
        /// <summary>
        /// Exception captured in the worker; Run rethrows it on the caller's thread after the
        /// worker ends.
        /// </summary>
        private Exception _exceptionduringprocess;

        /// <summary>
        /// Run the process
        /// </summary>
        public void Run()
        {
            // Run blocks the caller until the worker thread ends. An error in the worker is stored
            // and rethrown here on the calling thread.
            _exceptionduringprocess = null;
            _runningthread = new Thread(new ThreadStart(RunAsync));
            _runningthread.Start();
            // Polls the worker every 10 ms. Run returns only after the worker has ended, including
            // after Cancel aborts it.
            while (_runningthread.IsAlive)
            {
                Thread.Sleep(10);
            }
            if (_exceptionduringprocess != null)
            {
                throw _exceptionduringprocess;
            }
        }

        private void RunAsync()
        {
            // A null SourceFile passes this check and fails in the path calls below, whose
            // exception is stored the same way.
            if (_sourceFile == string.Empty)
            {
                _exceptionduringprocess = new ApplicationException("Bron van audio bestand is niet opgegeven.");
                return;
            }

            string destinationfile;
            try
            {
                // Example: dir\news.mp3 gives dir\_conv_news.mp3. An existing file of that name is
                // deleted before anything is written.
                destinationfile = Path.Combine(Path.GetDirectoryName(_sourceFile), "_conv_" + Path.GetFileName(_sourceFile));
                if (File.Exists(destinationfile))
                {
                    File.Delete(destinationfile);
                }
            }
            catch (Exception ex)
            {
                _exceptionduringprocess = ex;
                return;
            }

            BassNet.Registration("info@example.com", "YOUR_BASS_REGISTRATION_KEY");
            // An init failure with BASS_ERROR_ALREADY means BASS is already initialised, for
            // example by an earlier run in the same process, and is accepted. BASS_Free is not
            // called in this class, so the device stays initialised after the run.
            if (!Bass.BASS_Init(0, Constants.DefaultSampleRateBassInit, BASSInit.BASS_DEFAULT, IntPtr.Zero))
            {
                if (BASSLatestError() != "BASS_ERROR_ALREADY")
                {
                    _exceptionduringprocess = new ApplicationException("BASS Initialization failed: " + BASSLatestError());
                    return;
                }
            }

            // stream holds the open BASS handle and is zeroed after every free, so the finally
            // block frees only a live handle. tempconvertionfile stays null unless an MP3 encode
            // needs an intermediate file.
            int stream = 0;
            string tempconvertionfile = null;
            try
            {
                // Create stream for opened file
                stream = Bass.BASS_StreamCreateFile(_sourceFile, 0, 0, BASSFlag.BASS_STREAM_DECODE);
                if (stream == 0)
                {
                    throw new ApplicationException("BASS Opening file failed: " + BASSLatestError());
                }

                // Retrieve file information
                BASS_CHANNELINFO info = new BASS_CHANNELINFO();
                // The channel info supplies the codec type (ctype), sample rate (freq) and channel
                // count (chans) used to decide whether conversion is needed.
                Bass.BASS_ChannelGetInfo(stream, info);

                // Set format to selected file type
                Converting.Enums.FormatType formatreq = _format;
                // Auto keeps MP3 sources as MP3; any other source type becomes WAV.
                if (formatreq == Converting.Enums.FormatType.Auto) // When unknown, set format to original file format
                {
                    if (info.ctype == BASSChannelType.BASS_CTYPE_STREAM_MP3)
                    {
                        formatreq = Converting.Enums.FormatType.MP3;
                    }
                    else
                    {
                        formatreq = Converting.Enums.FormatType.WAV;
                    }
                }

                // WAV file is requested
                if (formatreq == Converting.Enums.FormatType.WAV)
                {

                    // Copy shortcut. It applies only when ForceConvert is off, the source is
                    // already WAV, and neither SampleRate nor Channels is set. BitsPerSample is
                    // not consulted on the WAV path.
                    if (ForceConvert == false && Utils.BASSChannelTypeToString(info.ctype) == "WAV" && _samplerate == 0 && this.Channels == 0) // When only destionation is requested, no need to convert
                    {
                        if (ProcessConvertingEvent != null)
                        {
                            // -1 tells listeners that no percentage is available for a plain copy.
                            ProcessConvertingEvent.Invoke("Bezig met converteren van audiobestand...", -1);
                        }

                        // The decoding stream is freed before File.Copy, so BASS no longer holds
                        // the source open while it is copied and later deleted.
                        Bass.BASS_StreamFree(stream);
                        stream = 0;
                        File.Copy(_sourceFile, destinationfile, true);
                    }
                    else // Convert too wav
                    {
                        // Zero settings fall back to the source. For example, a 22050 Hz mono file
                        // with SampleRate 44100 and Channels 0 becomes 44100 Hz mono.
                        int channels = info.chans;
                        if (this.Channels > 0)
                        {
                            channels = this.Channels;
                        }
                        int freq = info.freq;
                        if (this._samplerate > 0)
                        {
                            freq = this._samplerate;
                        }

                        if (File.Exists(destinationfile))
                        {
                            File.Delete(destinationfile);
                        }
                        // ConvertToWave writes its own _conv_wavestereo_ file and returns that
                        // path. destinationfile is replaced with it, so the final move uses the
                        // wave file and the _conv_ name is not used on this path.
                        destinationfile = ConvertToWave(channels, freq, stream);

                        Bass.BASS_StreamFree(stream);
                        stream = 0;
                    }
                }

                // MP3 format is requested
                if (formatreq == Converting.Enums.FormatType.MP3)
                {
                    // MP3 shortcut. Unlike the WAV branch, ForceConvert is not checked here, and a
                    // zero BitsPerSample is also required.
                    if (Utils.BASSChannelTypeToString(info.ctype) == "MP3" && _bitrate == 0 && _samplerate == 0 && this.Channels == 0) // When only destionation is requested, no need to convert
                    {
                        if (ProcessConvertingEvent != null)
                        {
                            ProcessConvertingEvent.Invoke("Bezig met converteren van audiobestand...", -1);
                        }

                        Bass.BASS_StreamFree(stream);
                        stream = 0;
                        File.Copy(_sourceFile, destinationfile, true);
                    }
                    else // Convert
                    {
                        _prevPerc = -1;
                        // The encoder is fed from a file, so the source is first copied or
                        // converted to dir\_conv_source_<name>. The finally block deletes whatever
                        // intermediate path is held here.
                        tempconvertionfile = Path.Combine(Path.GetDirectoryName(_sourceFile), "_conv_source_" + Path.GetFileName(_sourceFile));
                        if (File.Exists(tempconvertionfile))
                        {
                            File.Delete(tempconvertionfile);
                        }
                        // A mono source is converted to a stereo wave file when stereo output is requested
                        if (info.chans == 1 && this.Channels == 2)
                        {
                            // ConvertToWave returns its own wave path, so tempconvertionfile now
                            // points at the stereo wave and the _conv_source_ name is never
                            // created.
                            tempconvertionfile = ConvertToWave(2, info.freq, stream);
                            Bass.BASS_StreamFree(stream);
                            stream = 0;
                        }
                        else
                        {
                            Bass.BASS_StreamFree(stream);
                            stream = 0;
                            File.Copy(_sourceFile, tempconvertionfile, true);
                        }

                        // Release all files, make copy of source file
                        if (stream != 0)
                        {
                            Bass.BASS_StreamFree(stream);
                            stream = 0;
                        }
                        // The stream is reopened on the intermediate file so that info reflects
                        // what LAME will read, for example 2 channels after the mono-to-stereo
                        // step.
                        stream = Bass.BASS_StreamCreateFile(tempconvertionfile, 0, 0, BASSFlag.BASS_STREAM_DECODE);
                        if (stream == 0)
                        {
                            throw new ApplicationException("BASS Opening file failed: " + BASSLatestError());
                        }
                        info = new BASS_CHANNELINFO();
                        Bass.BASS_ChannelGetInfo(stream, info);

                        // Created with channel 0 because EncodeFile below supplies the input file.
                        _lameEncoder = Lame.Lame.CreateLAME(0);
                        _lameEncoder.TAGs = TagInfo;

                        // Set encoding settings
                        if (_bitrate != 0)
                        {
                            // GetBitRate maps the listed kbps values; any other value, for example
                            // 100, falls back to 128.
                            _lameEncoder.LAME_Bitrate = (int)GetBitRate(_bitrate);
                        }
                        else
                        {
                            _lameEncoder.LAME_Bitrate = 128;
                        }
                        if (_samplerate != 0)
                        {
                            // GetBaseSampleRate accepts only the listed rates, so a value such as
                            // 12000 becomes the 44100 entry. Without SampleRate, the rate of the
                            // intermediate file is kept.
                            _lameEncoder.LAME_TargetSampleRate = (int)GetBaseSampleRate(_samplerate);
                        }
                        else
                        {
                            _lameEncoder.LAME_TargetSampleRate = info.freq;
                        }

                        // If parameter Channels is set, set the encoding to that value
                        if (Channels == 1)
                        {
                            _lameEncoder.LAME_Mode = EncoderLAME.LAMEMode.MONO;
                        }
                        else if (Channels == 2)
                        {
                            _lameEncoder.LAME_Mode = EncoderLAME.LAMEMode.STEREO;
                        }
                        else // If parameter Channels is not set (=0) set to original value
                        {
                            // Channels 0 mirrors the intermediate file: 1 channel gives MONO, and
                            // 2 or more gives STEREO.
                            _lameEncoder.LAME_Mode = (info.chans == 1) ? EncoderLAME.LAMEMode.MONO : EncoderLAME.LAMEMode.STEREO;
                        }

                        // Encode file
                        if (!BaseEncoder.EncodeFile(tempconvertionfile, destinationfile, _lameEncoder, this.FileEncodingNotification, true, false))
                        {
                            throw new ApplicationException("Error convering audiofile: " + BASSLatestError());
                        }
                        // Runs after a successful EncodeFile: a missing or empty output is still
                        // treated as an error.
                        if (!File.Exists(destinationfile))
                        {
                            throw new ApplicationException("Error converting audiofile. File not exist. Error lame.exe");
                        }
                        FileInfo fi = new FileInfo(destinationfile);
                        if (fi.Length == 0)
                        {
                            throw new ApplicationException("Error converting audiofile. Incorrect samplerate or bitrate.");
                        }
                    }
                }

                // If destinationfile exists, move source file to destonationfile. The source wil be deleted
                if (File.Exists(destinationfile))
                {
                    // In-place replacement: the source is deleted and the converted file takes its
                    // exact path. For example, an MP3 made from news.wav stays named news.wav.
                    File.Delete(_sourceFile);
                    File.Move(destinationfile, _sourceFile);
                }

            }
            catch (System.Threading.ThreadAbortException)
            {
                // Do nothing. This is the result of using Abort method and can be ingored
            }
            catch (Exception ex)
            {
                // Stored for Run to rethrow; the finally block still frees the stream and deletes
                // the intermediate file.
                _exceptionduringprocess = ex;
            }
            finally
            {
                if (stream != 0)
                {
                    Bass.BASS_StreamFree(stream);
                    stream = 0;
                }
                // File.Exists(null) is false, so the WAV and copy paths, where tempconvertionfile
                // stays null, skip the delete.
                if (File.Exists(tempconvertionfile))
                {
                    File.Delete(tempconvertionfile);
                }
            }
        }

        /// <summary>
        /// Writes the decoding source stream to dir\_conv_wavestereo_&lt;name&gt; at the given
        /// channel count and sample rate and returns that path. A decoding BASS mixer created in
        /// the target format receives the source as its only input, so BASS resamples and remixes
        /// it. An EncoderWAV attached to the mixer writes whatever is pulled from the mixer. The
        /// caller still owns and frees sourcefilehandle.
        /// </summary>
        private string ConvertToWave(int channel, int samplerate, int sourcefilehandle)
        {
            string wavefile = Path.Combine(Path.GetDirectoryName(_sourceFile), "_conv_wavestereo_" + Path.GetFileName(_sourceFile));
            if (File.Exists(wavefile))
            {
                File.Delete(wavefile);
            }

            int newsource = BassMix.BASS_Mixer_StreamCreate(samplerate, channel, BASSFlag.BASS_STREAM_DECODE);
            EncoderWAV wavestereoencoder = new EncoderWAV(newsource);
            wavestereoencoder.TAGs = TagInfo;
            wavestereoencoder.OutputFile = wavefile;
            ThreadingSupport.SetThreadPriority(wavestereoencoder);

            BassMix.BASS_Mixer_StreamAddChannel(newsource, sourcefilehandle, BASSFlag.BASS_STREAM_DECODE);
            wavestereoencoder.Start(null, IntPtr.Zero, false); // just calls BASS_Encode_Start
            // One pull is 0.03 s of mixer output; for example, 44100 Hz stereo 16-bit gives 1323
            // frames of 4 bytes, which is 5292 bytes.
            int len = (int)(Bass.BASS_ChannelSeconds2Bytes(newsource, 0.03));
            // Sized as len/4 floats so the len-byte request fits exactly. The samples themselves
            // are discarded because the encoder captures the data as it is pulled.
            float[] drainbuf = new float[len / 4]; // 4 bytes per float sample
            // Pulling drives the encoder; the loop stops when GetData returns 0 or the mixer no
            // longer reports playing.
            while (Bass.BASS_ChannelGetData(newsource, drainbuf, len) != 0 && Bass.BASS_ChannelIsActive(newsource) == BASSActive.BASS_ACTIVE_PLAYING) // while it's still active
            {

            }
            wavestereoencoder.Stop();
            ThreadingSupport.ResetThreadPriority(wavestereoencoder);
            Bass.BASS_StreamFree(newsource);

            newsource = 0;
            return wavefile;
        }

        /// <summary>
        /// Cancels the converting 
        /// </summary>
        public void Cancel()
        {
            // The flag lets an MP3 encode in progress stop its LAME encoder. Abort then ends the
            // worker, whose ThreadAbortException is swallowed in RunAsync, and Join waits so that
            // Run's polling loop returns.
            _cancel = true;
            if (_runningthread != null)
            {
                _runningthread.Abort();
                _runningthread.Join();
            }
        }

        /// <summary>
        /// Monitor of process bytes
        /// </summary>
        /// <param name="bytesTotal"></param>
        /// <param name="bytesDone"></param>
        private void FileEncodingNotification(long bytesTotal, long bytesDone)
        {
            if (ProcessConvertingEvent != null)
            {
                // Example: 2,500,000 of 10,000,000 bytes done gives 25. The event fires only when
                // this integer percentage changes.
                int percentage = (int)(((float)bytesDone / (float)bytesTotal) * 100);
                if (percentage != _prevPerc)
                {
                    ProcessConvertingEvent.Invoke("Bezig met converteren van audiobestand...", percentage);
                    _prevPerc = percentage;
                }
            }
            // Checked on every callback, so cancellation takes effect at the next progress
            // notification.
            if (_cancel)
            {
                _lameEncoder.Stop();
            }
        }

        /// <summary>
        /// Maps an exact rate in Hz to the encoder's SAMPLERATE entry; unlisted rates fall back to
        /// SAMPLERATE_44100.
        /// </summary>
        private BaseEncoder.SAMPLERATE GetBaseSampleRate(int SampleRate)
        {
            if (SampleRate == 8000)
            {
                return BaseEncoder.SAMPLERATE.SAMPLERATE_8000;
            }
            if (SampleRate == 11025)
            {
                return BaseEncoder.SAMPLERATE.SAMPLERATE_11025;
            }
            if (SampleRate == 16000)
            {
                return BaseEncoder.SAMPLERATE.SAMPLERATE_16000;
            }
            if (SampleRate == 22050)
            {
                return BaseEncoder.SAMPLERATE.SAMPLERATE_22050;
            }
            if (SampleRate == 32000)
            {
                return BaseEncoder.SAMPLERATE.SAMPLERATE_32000;
            }
            if (SampleRate == 44100)
            {
                return BaseEncoder.SAMPLERATE.SAMPLERATE_44100;
            }
            if (SampleRate == 48000)
            {
                return BaseEncoder.SAMPLERATE.SAMPLERATE_48000;
            }
            if (SampleRate == 96000)
            {
                return BaseEncoder.SAMPLERATE.SAMPLERATE_96000;
            }
            if (SampleRate == 192000)
            {
                return BaseEncoder.SAMPLERATE.SAMPLERATE_192000;
            }
            return BaseEncoder.SAMPLERATE.SAMPLERATE_44100;
        }

        /// <summary>
        /// Maps an exact kbps value to a BITRATE entry. Unlisted values, for example 16 passed as
        /// bits per sample, fall back to BITRATE_128.
        /// </summary>
        private BaseEncoder.BITRATE GetBitRate(int BitRate)
        {
            if (BitRate == 32)
            {
                return BaseEncoder.BITRATE.BITRATE_32;
            }
            if (BitRate == 40)
            {
                return BaseEncoder.BITRATE.BITRATE_40;
            }
            if (BitRate == 48)
            {
                return BaseEncoder.BITRATE.BITRATE_48;
            }
            if (BitRate == 56)
            {
                return BaseEncoder.BITRATE.BITRATE_56;
            }
            if (BitRate == 64)
            {
                return BaseEncoder.BITRATE.BITRATE_64;
            }
            if (BitRate == 80)
            {
                return BaseEncoder.BITRATE.BITRATE_80;
            }
            if (BitRate == 96)
            {
                return BaseEncoder.BITRATE.BITRATE_96;
            }
            if (BitRate == 112)
            {
                return BaseEncoder.BITRATE.BITRATE_112;
            }
            if (BitRate == 128)
            {
                return BaseEncoder.BITRATE.BITRATE_128;
            }
            if (BitRate == 160)
            {
                return BaseEncoder.BITRATE.BITRATE_160;
            }
            if (BitRate == 192)
            {
                return BaseEncoder.BITRATE.BITRATE_192;
            }
            if (BitRate == 224)
            {
                return BaseEncoder.BITRATE.BITRATE_224;
            }
            if (BitRate == 256)
            {
                return BaseEncoder.BITRATE.BITRATE_256;
            }
            if (BitRate == 320)
            {
                return BaseEncoder.BITRATE.BITRATE_320;
            }
            if (BitRate == 32)
            {
                return BaseEncoder.BITRATE.BITRATE_32;
            }
            return BaseEncoder.BITRATE.BITRATE_128;
        }

        /// <summary>
        /// Source file to convert
        /// </summary>
        public string SourceFile
        {
            get => _sourceFile;
            set => _sourceFile = value;
        }

        /// <summary>
        /// Destionation file to be created
        /// </summary>
        public Converting.Enums.FormatType Format
        {
            get => _format;
            set => _format = value;
        }

        /// <summary>
        /// When MP3, gets the bit rate of the MP3 file. When WAV, gets the bits per sample (normally 16)
        /// </summary>
        public int BitsPerSample
        {
            // Backs _bitrate. It is read only on the MP3 path, as kbps through GetBitRate, where 0
            // means 128. The WAV path ignores it.
            get => _bitrate;
            set => _bitrate = value;
        }

        /// <summary>
        /// Get the sample rate. The source file should have the same sample rate as this or is converted to the sample rate
        /// </summary>
        public int SampleRate
        {
            // 0 keeps the source rate; a nonzero value also disables both copy shortcuts.
            get => _samplerate;
            set => _samplerate = value;
        }

        /// <summary>
        /// Gets the number of channels for the output. If 0, it coppies the source channels
        /// </summary>
        public int Channels
        {
            // 0 keeps the source channel count. A value of 2 with a mono source adds a stereo wave
            // step before MP3 encoding.
            get => _channels;
            set => _channels = value;
        }

        public static List<int> AvailableBitRates
        {
            get
            {
                // A new list is built on each call, so callers can change it without affecting
                // later calls. The values match GetBitRate's listed entries.
                return new List<int>(new int[] { 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320 });
            }
        }

        public static List<int> AvailableSampleRates
        {
            get
            {
                // A subset of the rates that GetBaseSampleRate accepts.
                return new List<int>(new int[] { 32000, 44100, 48000 });
            }
        }

    }
}
