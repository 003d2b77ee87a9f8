/*
 * Finds where sound begins and ends in an audio file and rewrites the file cut to that span,
 * padded with extra seconds on both sides. Run starts RunAsync on a worker thread and waits for
 * it. RunAsync decodes the file through BASS and scans the levels to get byte positions, which it
 * turns into StartCutPosition and EndCutPosition. It then re-encodes that span to a ".tmp" file,
 * with LAME for MP3 and WAV otherwise, and replaces the source with it. Errors are reported
 * through ErrorMessage, and Cancel sets a flag that the scan and encode steps check.
 */
using JalleRio.ZendeNia.Lib.AudioLib.BassGeneral;
using JalleRio.ZendeNia.Lib.AudioLib.Lame;
using JalleRio.ZendeNia.Lib.AudioLib.Support;
using Un4seen.Bass;
using Un4seen.Bass.Misc;
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace JalleRio.ZendeNia.Lib.AudioLib
{
    public class Trim
    {
        private bool _cancel = false;
        private Thread _runningthread = null;

        /// <summary>
        /// Blocks until the worker thread ends. Read
        /// ErrorMessage and the cut positions afterwards.
        /// </summary>
        public void Run()
        {
            _runningthread = new Thread(new ThreadStart(RunAsync));
            _runningthread.Start();

            // The wait ends once the worker thread is gone, whether it finished, returned early on
            // an error or was aborted by Cancel.
            while(_runningthread.IsAlive)
            {
                Thread.Sleep(10);
            }
        }

        private void RunAsync()
        {
            // Clears the result of any earlier run on this instance.
            ErrorMessage = null;
            _cancel = false;

            if(string.IsNullOrEmpty(Audiofile))
            {
                ErrorMessage = "Bron bestand niet opgegeven.";
                return;
            }
            if(!File.Exists(Audiofile))
            {
                ErrorMessage = string.Format("Bronbestand '{0}' niet gevonden.", Audiofile);
                return;
            }

            var IsMp3 = false;

            // BASS_Init(Device:0 (no sound), Freq:44100 Hz, Flags:0, Window:0)
            BassNet.Registration("registration@example.com", "BASS-REGISTRATION-KEY");
            // A failure reported as BASS_ERROR_ALREADY means BASS was already initialised, so the
            // run carries on with that setup.
            if(!Bass.BASS_Init(0, Constants.DefaultSampleRateBassInit, BASSInit.BASS_DEVICE_DEFAULT, IntPtr.Zero))
            {
                if(BassFunctions.BASSLatestError() != "BASS_ERROR_ALREADY")
                {
                    ErrorMessage = "BASS Initialization failed: " + BassFunctions.BASSLatestError();
                    return;
                }
            }

            // open the audio file for decoding via BASS
            int chan = Bass.BASS_StreamCreateFile(Audiofile,
                    0,
                    0,
                    BASSFlag.BASS_STREAM_DECODE);
            if(chan == 0)
            {
                ErrorMessage = string.Format("Kan bestand '{0}' niet openen. Foutmelding: {1}", Audiofile, BassFunctions.BASSLatestError());
                return;
            }

            // copy channel info
            var info = new BASS_CHANNELINFO();
            Bass.BASS_ChannelGetInfo(chan, info);

            // The file counts as MP3 if its name ends in "mp3" in any case or if BASS reports an
            // MP3 stream. This choice selects the LAME encoder later on.
            if(Audiofile.ToLower().EndsWith("mp3") || info.ctype == BASSChannelType.BASS_CTYPE_STREAM_MP3)
            {
                IsMp3 = true;
            }

            var searchStart = true;
            long startPos = 0;
            long endPos = 0;
            var inSound = false;

            try
            {
                while(Bass.BASS_ChannelIsActive(chan) == BASSActive.BASS_ACTIVE_PLAYING)
                {
                    long pos = Bass.BASS_ChannelGetPosition(chan);

                    // calculate the level
                    double db = (int)Utils.LevelToDB(Utils.LowWord(Bass.BASS_ChannelGetLevel(chan)), 32768);
                    // A reading of int.MinValue is clamped to -90 dB, so the threshold comparisons
                    // always get a finite value.
                    if(db == int.MinValue)
                    {
                        db = -90;
                    }

                    // Example with ThresholdDbBegin -30 and ThresholdDbEnd -40: the first block at
                    // -25 dB sets startPos. A later block at -35 sets inSound, and the next block
                    // at -45 sets endPos to its position. Every later dip after loud sound moves
                    // endPos again, so it ends at the last drop below ThresholdDbEnd.
                    if(searchStart && db >= ThresholdDbBegin)
                    {
                        startPos = pos;
                        searchStart = false;
                    }
                    else if(!searchStart)
                    {
                        if(db < ThresholdDbEnd)
                        {
                            if(inSound)
                            {
                                endPos = pos;
                            }
                            inSound = false;
                        }
                        else
                        {
                            inSound = true;
                        }
                    }

                    // A cancel during the scan returns with no ErrorMessage and the file
                    // unchanged. Setting chan to 0 keeps the finally block from freeing the stream
                    // a second time.
                    if(_cancel)
                    {
                        Bass.BASS_StreamFree(chan);
                        chan = 0;
                        return;
                    }
                }

                // No block reached ThresholdDbBegin, or sound began at byte 0 and never dropped.
                // The run ends without an error and the file is left as it is.
                if(startPos == 0 && endPos == 0)
                {
                    Bass.BASS_StreamFree(chan);
                    chan = 0;
                    return;
                }

                // Sound never dropped below ThresholdDbEnd after the start, or was still loud at
                // the end of the file, so the cut runs to the full length.
                if(endPos == 0 || inSound)
                {
                    endPos = Bass.BASS_ChannelGetLength(chan);
                }

                // Example: a start at 2.5 s with SilenceAddSecBefore 0.5 gives 2.0 s, and an end
                // at 10.0 s with SilenceAddSecEnd 1.0 gives 11.0 s. No clamping is done here, so
                // the start can come out negative.
                StartCutPosition = TimeSpan.FromSeconds(Bass.BASS_ChannelBytes2Seconds(chan, startPos)) - TimeSpan.FromSeconds(SilenceAddSecBefore);
                EndCutPosition = TimeSpan.FromSeconds(Bass.BASS_ChannelBytes2Seconds(chan, endPos)) + TimeSpan.FromSeconds(SilenceAddSecEnd);

                // filestream closen
                Bass.BASS_StreamFree(chan);
                chan = 0;

                // trim gegevens bepaald, encoder starten
                // temp bestand maken
                var tempfile = Audiofile + ".tmp";
                if(IsMp3)
                {
                    EncoderLAME pEncoderLAME = Lame.Lame.CreateLAME(0);
                    pEncoderLAME.InputFile = Audiofile;
                    pEncoderLAME.OutputFile = tempfile;

                    // Passes the cut times in seconds as the range to encode from Audiofile into
                    // tempfile. If this fails, the source is left as it was.
                    var bret = BaseEncoder.EncodeFile(pEncoderLAME, null, true, false, false, StartCutPosition.TotalSeconds, EndCutPosition.TotalSeconds);
                    if(!bret)
                    {
                        var erc = Bass.BASS_ErrorGetCode();

                        ErrorMessage = "Fout bij opslaan audiobestand. " + erc.ToString();
                        return;
                    }

                    // A cancel during encoding returns before the source is deleted, so the
                    // original file stays in place.
                    if(_cancel)
                    {
                        return;
                    }
                }
                else
                {
                    EncoderWAV wavencoder = new EncoderWAV(0);
                    wavencoder.InputFile = Audiofile;
                    wavencoder.OutputFile = tempfile;
                    Support.ThreadingSupport.SetThreadPriority(wavencoder);

                    var bret = BaseEncoder.EncodeFile(wavencoder, null, true, false, false, StartCutPosition.TotalSeconds, EndCutPosition.TotalSeconds);
                    Support.ThreadingSupport.ResetThreadPriority(wavencoder);

                    if(!bret)
                    {
                        var erc = Bass.BASS_ErrorGetCode();

                        ErrorMessage = "Fout bij opslaan audiobestand. " + erc.ToString();
                        return;
                    }

                    if(_cancel)
                    {
                        return;
                    }
                }

                // bronbestand verwijderen
                File.Delete(Audiofile);

                // temp bestand hernoemen naar bronbestand
                File.Move(tempfile, Audiofile);
            }
            catch(ThreadAbortException)
            {
                // Cancel's Abort ends the run here without setting ErrorMessage.
                return;
            }
            catch(Exception ex)
            {
                // Any other exception, such as one from File.Delete or File.Move, becomes
                // ErrorMessage text and does not escape the thread.
                ErrorMessage = "Fout bij opslaan audiobestand. " + ex.Message;
            }
            finally
            {
                if(chan != 0)
                {
                    Bass.BASS_StreamFree(chan);
                }
                chan = 0;
            }
        }

        public void Cancel()
        {
            _cancel = true;
            // Abort and Join happen only while the worker is in the Running state. In any other
            // state, the flag alone stops the scan or skips the file replacement.
            if((_runningthread != null) && (_runningthread.ThreadState == ThreadState.Running))
            {
                _runningthread.Abort();
                _runningthread.Join();
            }
        }

        public string Audiofile { get; set; }

        /// <summary>
        /// These are compared with the integer dB readings: ThresholdDbBegin finds the start and
        /// ThresholdDbEnd marks where sound ends.
        /// </summary>
        public int ThresholdDbBegin { get; set; }
        public int ThresholdDbEnd { get; set; }
        public double SilenceAddSecBefore { get; set; }
        public double SilenceAddSecEnd { get; set; }

        public string ErrorMessage { get; private set; }
        public bool IsError => !string.IsNullOrEmpty(ErrorMessage);

        public TimeSpan StartCutPosition { get; private set; }
        public TimeSpan EndCutPosition { get; private set; }
    }
}
