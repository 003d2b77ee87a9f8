using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Un4seen.Bass;

using JalleRio.ZendeNia.Lib.AudioLib.BassGeneral;
using JalleRio.ZendeNia.Lib.AudioLib.Lame;
using JalleRio.ZendeNia.Lib.AudioLib.Support;

namespace JalleRio.ZendeNia.Lib.AudioLib.Converting
{
    /// <summary>
    /// Changes the volume gain of an audio file.
    /// </summary>
    public class VolumeGain
    {
        private string _sourceFile;
        private int _volumeGain = 0;
        private bool _cancel;
        private System.Threading.Thread _runningthread;
        private Exception _exceptionduringprocess;

        /// <summary>
        /// Initializes the <see cref="VolumeGain"/> class.
        /// </summary>
        public VolumeGain()
        {
        }

        #region Public Methods

        /// <summary>
        /// Runs the process.
        /// </summary>
        /// <exception cref="System.ApplicationException">Bron van audio bestand is niet opgegeven.</exception>
        public void Run()
        {
            // The work runs on a worker thread while this thread waits; Cancel aborts it.
            this._exceptionduringprocess = null;
            this._runningthread = new System.Threading.Thread(this.RunAsync);
            this._runningthread.Start();

            // Waits until the worker ends normally or by abort.
            while (this._runningthread.IsAlive)
            {
                Thread.Sleep(10);
            }

            // An error caught on the worker is stored and rethrown here, so the caller sees it on
            // its own thread.
            if (this._exceptionduringprocess != null)
            {
                throw this._exceptionduringprocess;
            }
        }

        private void RunAsync()
        {
            BASS_CHANNELINFO ci = null;
            bool isMP3format = false;
            Un4seen.Bass.Misc.BaseEncoder encoder = null;
            this._runningthread = System.Threading.Thread.CurrentThread;

            // Only an empty string is rejected here; the error is reported through Run, not thrown
            // on the worker.
            if (this._sourceFile == string.Empty)
            {
                this._exceptionduringprocess = new ApplicationException("Bron van audio bestand is niet opgegeven.");
                return;
            }

            // The result is first written beside the source with a "_" prefix, for example
            // "news.mp3" becomes "_news.mp3", and replaces the source only after encoding
            // finishes.
            string tempDestinationFile;
            try
            {
                tempDestinationFile = Path.Combine(Path.GetDirectoryName(this._sourceFile), "_" + Path.GetFileName(this._sourceFile));

                // is destination exists? then delete it....
                if (System.IO.File.Exists(tempDestinationFile))
                {
                    System.IO.File.Delete(tempDestinationFile);
                }
            }
            catch (Exception pE)
            {
                this._exceptionduringprocess = pE;
                return;
            }

            // initialize BASS registration
            Un4seen.Bass.BassNet.Registration("registration@audiotool.example", "BASS_REGISTRATION_KEY_PLACEHOLDER");

            // no cancel
            this._cancel = false;

            // Setup the audio device
            int sourceHandle = 0;               // Handle of the stream to encode

            // initialize default audio device (needed before Bass Encode is used!)
            if (!Bass.BASS_Init(0, Constants.DefaultSampleRateBassInit, Un4seen.Bass.BASSInit.BASS_DEFAULT, IntPtr.Zero))
            {
                // already initialized? -> OK
                if (BassFunctions.BASSLatestError() != Un4seen.Bass.BASSError.BASS_ERROR_ALREADY.ToString())
                {
                    // Any BASS init failure other than "already initialized" ends the run before a
                    // stream is opened.
                    this._exceptionduringprocess = new ApplicationException("BASS Initialization failed: " + BassFunctions.BASSLatestError());
                    return;
                }
            }

            try
            {
                // A decode-only stream is not played; its data is pulled by the read loop below,
                // which drives the encoder.
                sourceHandle = Bass.BASS_StreamCreateFile(this._sourceFile, 0L, 0L, Un4seen.Bass.BASSFlag.BASS_STREAM_DECODE);

                if (sourceHandle == 0)
                {
                    throw new ApplicationException("BASS Opening file failed: " + BassFunctions.BASSLatestError());
                }

                ci = new BASS_CHANNELINFO();
                Bass.BASS_ChannelGetInfo(sourceHandle, ci);

                int bitrate = 0;

                // is audio file an MP3 format?
                if (this._sourceFile.ToLower().EndsWith("mp3") ||
                    ci.ctype == BASSChannelType.BASS_CTYPE_STREAM_MP3)
                {
                    isMP3format = true;

                    // Bitrate in kbit/s is file bytes divided by 125 times the seconds, since 1
                    // kbit/s equals 125 bytes/s. For example 1,440,000 bytes over 60 s gives 192;
                    // adding 0.5 rounds to the nearest whole number.
                    double timesec = Bass.BASS_ChannelBytes2Seconds(sourceHandle, Bass.BASS_ChannelGetLength(sourceHandle));
                    bitrate = (int)((Bass.BASS_StreamGetFilePosition(sourceHandle, BASSStreamFilePosition.BASS_FILEPOS_END) / (125 * timesec)) + 0.5);
                }

                // The configured gain is the compressor's first parameter; the other values stay
                // fixed for every file.
                BASS_DX8_COMPRESSOR compressorParams = new BASS_DX8_COMPRESSOR(this._volumeGain, 500f, 2000f, -10f, 100f, 4f);

                // create a new channel to compress the sound
                int compressorChannel = Bass.BASS_ChannelSetFX(sourceHandle, BASSFXType.BASS_FX_DX8_COMPRESSOR, 1);
                if (compressorChannel == 0)
                {
                    throw new ApplicationException("BASS Setting compressor failed: " + BassFunctions.BASSLatestError());
                }

                // The compressor is attached to the source stream, so the data the encoder
                // receives already has the gain applied.
                Bass.BASS_FXSetParameters(compressorChannel, compressorParams);

                if (isMP3format)
                {
                    // MP3 input is re-encoded as MP3 at the measured bitrate, so the output keeps
                    // its format and about the same size.
                    encoder = Lame.Lame.CreateLAME(sourceHandle);
                    ((Un4seen.Bass.Misc.EncoderLAME)encoder).LAME_Bitrate = bitrate;
                }
                else
                {
                    // Set up the BASS encoder
                    encoder = new Un4seen.Bass.Misc.EncoderWAV(sourceHandle);// only WAV codecs are built in, for additional formats (like MP3) download the BassEnc addon from the un4seen.com bass download page
                }

                // Select the destination where Bass should write the encoded audio
                encoder.OutputFile = tempDestinationFile;   // set encoder OutputFile

                // The raised priority lasts only while the encoder starts, then goes back to
                // normal.
                ThreadingSupport.SetThreadPriority(encoder); // set Encoder thread priority "high"

                // start decoding and encoding
                encoder.Start(null, IntPtr.Zero, false);    // start encoding

                ThreadingSupport.ResetThreadPriority(encoder); // reset encoder's priority back to normal

                const double bufferlength = 0.1; // sec

                // The buffer covers 0.1 seconds of source audio, sized from the stream's own rate
                // and format.
                short[] buffer = new short[(int)Bass.BASS_ChannelSeconds2Bytes(sourceHandle, bufferlength)];

                // Each read advances the decode stream and feeds the encoder; the loop ends at end
                // of stream or on cancel.
                while (Bass.BASS_ChannelIsActive(sourceHandle) == Un4seen.Bass.BASSActive.BASS_ACTIVE_PLAYING)
                {
                    Bass.BASS_ChannelGetData(sourceHandle, buffer, buffer.Length);

                    // have I been cancelled?
                    if (this._cancel)
                    {
                        break;
                    }
                }

                if (encoder != null)
                {
                    encoder.Stop();
                }

                // free handles
                Bass.BASS_StreamFree(sourceHandle);
                // Zeroing the handle keeps the finally block from freeing the stream a second
                // time.
                sourceHandle = 0;

                // A cancelled run leaves the source as it was and drops the partial output.
                if (this._cancel)
                {
                    File.Delete(tempDestinationFile);
                    return;
                }

                // delete previous file
                File.Delete(this._sourceFile);

                // rename temporary file into original source file
                File.Move(tempDestinationFile, this._sourceFile);
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception pE)
            {
                // Any failure leaves the source file in place; the error is rethrown by Run.
                this._exceptionduringprocess = pE;
            }
            finally
            {
                if (sourceHandle != 0)
                {
                    Bass.BASS_StreamFree(sourceHandle);
                }
            }
        }

        /// <summary>
        /// Cancels the process.
        /// </summary>
        public void Cancel()
        {
            this._cancel = true;

            if (this._runningthread != null)
            {
                // Aborting raises ThreadAbortException in the worker, which RunAsync catches so no
                // error is reported; Join waits until the worker has ended.
                this._runningthread.Abort();
                this._runningthread.Join();
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the source file.
        /// </summary>
        /// <value>The source file.</value>
        public string SourceFile
        {
            get { return this._sourceFile; }
            set { this._sourceFile = value; }
        }

        /// <summary>
        /// Gets or sets the gain.
        /// </summary>
        /// <value>The gain.</value>
        public int Gain
        {
            get { return this._volumeGain; }
            set
            {
                // Gain is clamped to -60..60, so for example 75 is stored as 60.
                if (value < -60)
                {
                    this._volumeGain = -60;
                }
                else if (value > 60)
                {
                    this._volumeGain = 60;
                }
                else
                {
                    this._volumeGain = value;
                }
            }
        }
        #endregion
    }
}
