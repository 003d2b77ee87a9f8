/*
 * Splits an audio file into separate files at quiet gaps, using BASS to decode the file and
 * measure its levels. A caller sets SourceFile, DestinationDirectory and the tuning values, then
 * calls Run, which starts RunAsync on a worker thread and waits for it to finish; progress text
 * goes out through ProcessSplittingNewsEvent. RunAsync checks its input, removes old outputs, and
 * scans the decode stream level by level into a sorted list of BulletinItem segments. It can then
 * fold those segments into header, body and footer, and it encodes each segment to MP3 or WAV.
 * Results land in FilesOfNewsItems and failures in ErrorMessage; Cancel, called from another
 * thread, sets a flag and may abort the worker, which then deletes the files it wrote.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Collections;

using Un4seen.Bass;
using Un4seen.Bass.AddOn;
using Un4seen.BassAsio;
using Un4seen.BassWasapi;
using Un4seen.Bass.Misc;

using System.Threading;
using System.IO;
using JalleRio.ZendeNia.Lib.AudioLib.NewsSplit.Data;
using JalleRio.ZendeNia.Lib.AudioLib;
using JalleRio.ZendeNia.Lib.AudioLib.Lame;
using JalleRio.ZendeNia.Lib.AudioLib.BassGeneral;
using JalleRio.ZendeNia.Lib.AudioLib.Support;

namespace JalleRio.ZendeNia.Lib.AudioLib.NewsSplit
{
    public class NewsSplit
    {
        /// <summary>
        /// The bits can be combined, and RunAsync tests SplitHeader and SplitFooter separately;
        /// SplitAllItems without either of them keeps every found segment as its own file.
        /// </summary>
        [Flags]
        public enum TypeSplitEnum
        {
            SplitAllItems = 0x1,
            SplitHeader = 0x2,
            SplitFooter = 0x4
        }
        
        public delegate void ProcessSplittingDelegate(string Message);
        /// <summary>
        /// Raised from the worker thread that runs RunAsync; an empty message is sent when a run
        /// reaches the end of RunAsync.
        /// </summary>
        public event ProcessSplittingDelegate ProcessSplittingNewsEvent;

        /// <summary>
        /// Set by Cancel and polled by the scan loop and after each encoded file; RunAsync resets
        /// it to false before each scan.
        /// </summary>
        private bool _cancel = false;

        /// <summary>
        /// Blocks the caller until the worker stops.
        /// </summary>
        public void Run(TypeSplitEnum SplitOption) 
        {
            // The option is stored in a field because the thread entry point takes no arguments;
            // RunAsync may narrow it, but each Run sets it again.
            _splitoption = SplitOption;

            _runningthread = new Thread(this.RunAsync);
            _runningthread.Start();

            // Busy loop: it exits only when the worker has ended normally or by Abort.
            while (_runningthread.IsAlive)
            {
                // Polling keeps Run synchronous, so results and ErrorMessage are ready when it
                // returns; Cancel therefore has to be called from another thread.
                Thread.Sleep(10);
            }
        }

        private string _sourcefile = String.Empty;
        public string SourceFile
        { 
            get { return _sourcefile; } 
            set { _sourcefile = value; } 
        }

        private string _destdir = String.Empty;
        public string DestinationDirectory 
        {
            get { return _destdir; }
            set { _destdir = value;}
        }
        /// <summary>
        /// Filled by RunAsync with one entry per written file, in list-key order; it is cleared
        /// only after the input checks pass, so a failed check leaves the previous results in
        /// place.
        /// </summary>
        private List<AudioItemData> _destfiles = new List<AudioItemData>();
        public List<AudioItemData> FilesOfNewsItems
        {
            get { return _destfiles; }
        }

        /// <summary>
        /// Null or empty means no error; RunAsync sets it to null first, so IsError reads false
        /// until a failure writes a message.
        /// </summary>
        private string _errMessage = String.Empty;

        /// <summary>
        /// Clamped to -90..0 dB: for example, 6 becomes 0 and -120 becomes -90. Levels at or above
        /// this value count as sound in the scan.
        /// </summary>
        public int Threshold 
        { 
            get { return _thresHold; } 
            set 
            { 
                if (value > 0) {    
                    _thresHold = 0; 
                } 
                else if (value < -90) {
                    _thresHold = -90; 
                } 
                else {
                    _thresHold = value; 
                }
            }
        }

        private int _thresHold = -40;
        /// <summary>
        /// Seconds that a quiet stretch must last before it ends a segment; SetReleaseTime takes
        /// milliseconds and stores negative values as 0, so 250 gives 0.25.
        /// </summary>
        private double _releasetime = 0.25d;
        public void SetReleaseTime(int pMilliseconds)
        {
            if (pMilliseconds < 0)
            {
                _releasetime = 0;
            }
            else
            {
                _releasetime = Convert.ToDouble(pMilliseconds) / 1000.0d;
            }
        }

        /// <summary>
        /// Length in seconds that a closed segment must exceed to be kept; for example,
        /// SetAttackTime(1500) stores 1.5, and a segment from 3.0 s to 4.0 s is then dropped.
        /// </summary>
        private double _attackTime = 2.0d;
        public void SetAttackTime(int pMilliseconds)
        {
            if (pMilliseconds < 0)
            {
                _attackTime = 0.0d;
            }
            else
            {
                _attackTime = Convert.ToDouble(pMilliseconds) / 1000.0d;
            }
        }

        private TypeSplitEnum _splitoption = TypeSplitEnum.SplitAllItems;

        private Thread _runningthread;
        /// <summary>
        /// When false, a segment starts at the first loud read; when true, it starts where the
        /// quiet gap that ended the previous segment began, and RunAsync leaves the stored times as
        /// they are instead of rebasing them.
        /// </summary>
        public bool KeepSilence { get; set; }

        /// <summary>
        /// A value of 0 turns this check off. Otherwise a gap closes a segment after the first only
        /// once that segment is at least this long, so shorter pieces run on into the audio that
        /// follows.
        /// </summary>
        public int MinDurationOfItemInMs { get; set; }

        public string ErrorMessage
        {
            get { return _errMessage; }
        }
        public bool IsError
        {
            get { return !string.IsNullOrEmpty(_errMessage); }
        }
        
        /// <summary>
        /// Every early return leaves ErrorMessage set and skips the final empty status message.
        /// Once the try is entered, the finally block frees the decode stream on any exit.
        /// </summary>
        private void RunAsync() 
        {
            _errMessage = null;

            if (_sourcefile == String.Empty) 
            {
                _errMessage = "Bron bestand niet opgegeven.";
                return;
            }

            if (!File.Exists(_sourcefile)) 
            {
                _errMessage = String.Format("Bronbestand '{0}' niet gevonden.", _sourcefile);
                return;
            }

            if (_destdir == String.Empty) 
            {
                _errMessage = "Geen doel map opgegeven.";
                return;
            }            
            SendStatusMessage("Even geduld a.u.b. ...");

            _destfiles.Clear();
            _cancel = false;
            bool _isMP3 = false;

            if (!Directory.Exists(_destdir))
            {
                Directory.CreateDirectory(_destdir);
            }

            DirectoryInfo di = new DirectoryInfo(_destdir);

            // cleanup oude tijdelijke bestanden
            foreach (FileInfo fi in di.GetFiles(Path.GetFileNameWithoutExtension(_sourcefile) + "*.*"))
            {
                try
                {
                    // The file pattern also matches unrelated names, so IsSplitOutputName narrows
                    // it to base_NN.mp3 or .wav outputs. Only matching files created an hour or
                    // more ago are deleted, and a file that cannot be deleted stops the run.
                    if (IsSplitOutputName(fi.Name, Path.GetFileNameWithoutExtension(_sourcefile)))
                    {
                        if ((DateTime.Now - fi.CreationTime).TotalHours >= 1)
                        {
                            File.Delete(fi.FullName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    _errMessage = string.Format("Kan het tijdelijke bestand '{0}' niet verwijderen. Foutmelding: {1}", fi, ex.Message);
                    return;
                }
            }

            BassNet.Registration("user@example.com", "YOUR-BASS-REGISTRATION-KEY");

            // Device 0 is the BASS no-output device, which is enough for decode streams; a BASS
            // instance that is already initialised is accepted.
            if (!Bass.BASS_Init(0, Constants.DefaultSampleRateBassInit, BASSInit.BASS_DEFAULT, IntPtr.Zero))
            {
                if (BassFunctions.BASSLatestError() != "BASS_ERROR_ALREADY")
                {
                    _errMessage = "BASS Initialization failed: " + BassFunctions.BASSLatestError();
                    return;
                }
            }
			
			// A decode stream is not played: data is pulled from it, so its position moves only as
			// the scan reads it.
			int HandleSource = Bass.BASS_StreamCreateFile(_sourcefile, 0, 0, BASSFlag.BASS_STREAM_DECODE);
			if (HandleSource == 0) 
			{
				_errMessage = String.Format("Kan bestand '{0}' niet openen. Foutmelding: {1}", _sourcefile, BassFunctions.BASSLatestError());
				return;
			}

            BASS_CHANNELINFO info = new BASS_CHANNELINFO();
            Bass.BASS_ChannelGetInfo(HandleSource, info);

            // MP3 output is chosen by the file extension or by the decoder's channel type; every
            // other input is written as WAV.
            if (_sourcefile.ToLower().EndsWith("mp3") || info.ctype == BASSChannelType.BASS_CTYPE_STREAM_MP3) 
            {
                _isMP3 = true;
            }

            // The length is taken in seconds here and in bytes below; both serve as the end of the
            // last segment and of the whole-file fallback.
            double totallength = Bass.BASS_ChannelBytes2Seconds(HandleSource, Bass.BASS_ChannelGetLength(HandleSource));
            
            long endpositionFE = Bass.BASS_ChannelGetLength(HandleSource);

            // Inputs of 10 s or less are refused, and the stream is freed here because the try and
            // its finally come later.
            if (totallength <= 10.0d) 
            {
                _errMessage = "Het audiobestand moet minimaal 10 seconden duren voor het splitten op nieuwsberichten.";
                Bass.BASS_StreamFree(HandleSource);
                HandleSource = 0;
                return;
            }

            // Keyed by BulletinNr, so the encode loops visit the items in number order.
            SortedList<int, BulletinItem> _foundlist = new SortedList<int, BulletinItem>();

            // _silenced is true when the level is at or above Threshold, which means sound is
            // present.
            bool _silenced = false;
            // True means no segment is open and the loop waits for sound; false means a segment is
            // open and the loop watches for a quiet gap that lasts long enough.
            bool _inbulletin = true;

            // Marks where the current quiet stretch began; 0 means no quiet stretch has been seen
            // since the last sound.
            long _prevpos = 0;
            double _prevsecpos = 0;
            BulletinItem _bitem = null;

            // The last number assigned; it stays -1 until the first segment is kept, which also
            // exempts that first segment from MinDurationOfItemInMs.
            int _bnr = -1;

            // The start of the latest quiet stretch, kept after the gap mark is cleared so that
            // KeepSilence can begin the next segment there.
            long _prevpos2 = 0;
            double _prevsecpos2 = 0;
            try 
            {
                // Nothing in the loop moves the position except the level read, which consumes
                // decoded data; the loop ends when the decode stream runs out of data.
                while (Bass.BASS_ChannelIsActive(HandleSource) == BASSActive.BASS_ACTIVE_PLAYING) 
                {
                    long pos = Bass.BASS_ChannelGetPosition(HandleSource);
                    double secpos = Bass.BASS_ChannelBytes2Seconds(HandleSource, pos);

                    // The level is truncated to whole dB; an int.MinValue result is replaced by
                    // -90, the lowest value Threshold allows.
                    double decibels = (int)Utils.LevelToDB(Utils.LowWord(Bass.BASS_ChannelGetLevel(HandleSource)), 32768);
                    if (decibels == -2147483648)
                        decibels = -90;

                    if (decibels >= _thresHold) 
                    {
                        _silenced = true;
                    } 
                    else 
                    {
                        _silenced = false;
                    }

                    if (_inbulletin) 
                    {
                        if (_silenced) 
                        {
                            if (_bitem == null) {
                                _bitem = new BulletinItem();
                            }
                            // Example: with KeepSilence, if the gap that closed the previous
                            // segment began at 12.40 s, the next segment also starts at 12.40 s,
                            // so the gap stays in the file.
                            if (KeepSilence == false)
                            {
                                _bitem.StartPos = pos;
                                _bitem.StartPosTime = secpos;
                            }
                            else
                            {
                                _bitem.StartPos = _prevpos2;
                                _bitem.StartPosTime = _prevsecpos2;
                            }
                            _inbulletin = false;
                        }
                    }
                    else 
                    {
                        if (!_inbulletin) 
                        {
                            if (!_silenced) 
                            {
                                // On the first quiet read, the gap start is recorded, clamped to
                                // the stream length, and copied to the KeepSilence marks.
                                if (_prevpos == 0) 
                                {
                                    _prevpos = pos;

                                    if (_prevpos > endpositionFE) 
                                    {
                                        _prevpos = endpositionFE;
                                    }

                                    _prevsecpos = Bass.BASS_ChannelBytes2Seconds(HandleSource, _prevpos);

                                    _prevpos2 = pos;
                                    _prevsecpos2 = _prevsecpos;

                                }
                                // Example: with a 0.25 s release and a gap starting at 12.40 s,
                                // the read at 12.66 s closes the segment with its end at 12.40 s.
                                if ((secpos - _prevsecpos) >= _releasetime) 
                                {
                                    TimeSpan mmsec = TimeSpan.FromSeconds(_prevsecpos - _bitem.StartPosTime);

                                    // If this check fails, nothing is reset and the segment stays
                                    // open; the next loud read clears the gap mark and the segment
                                    // keeps growing.
                                    if (MinDurationOfItemInMs == 0 || (_bnr == -1 || mmsec.TotalMilliseconds >= MinDurationOfItemInMs))
                                    {
                                        _bitem.EndPos = _prevpos;
                                        _bitem.EndPosTime = _prevsecpos;

                                        // Segments that are not longer than the attack time are
                                        // discarded without taking a number, so kept items are
                                        // numbered 0, 1, 2 and so on without gaps.
                                        if (_bitem.EndPosTime - _bitem.StartPosTime > _attackTime)
                                        {
                                            _bitem.BulletinNr = ++_bnr;
                                            _foundlist.Add(_bitem.BulletinNr, _bitem);
                                        }
                                        _bitem = null;

                                        _inbulletin = true;
                                        _prevpos = 0;
                                        _prevsecpos = 0;
                                    }
                                }
                            } 
                            else 
                            {
                                // Sound came back before the release time passed, so the gap mark
                                // is cleared and a short dip does not split the segment.
                                _prevpos = 0;
                                _prevsecpos = 0;
                            }
                        }
                        // The cancel flag is checked only on reads while a segment is open; the
                        // stream is freed before returning.
                        if (_cancel) 
                        {
                            Bass.BASS_StreamFree(HandleSource);
                            HandleSource = 0;
                            return;
                        }
                    }
                } // while 
                
                // A segment that is still open when the data runs out is closed at the stream end,
                // unless its start position is 0.
                if (_bitem != null && _bitem.StartPos > 0) 
                {
                    _bitem.EndPos = endpositionFE;
                    _bitem.EndPosTime = totallength;
                    _bitem.BulletinNr = ++_bnr;
                    _foundlist.Add(_bitem.BulletinNr, _bitem);
                }

                if (HandleSource != 0) 
                {
                    Bass.BASS_StreamFree(HandleSource);
                    HandleSource = 0;
                }

                // When no segment was kept, the whole file becomes item 0; its BulletinNr keeps
                // the default value 0.
                if (_foundlist.Count == 0) 
                {
                    _bitem = new BulletinItem();
                    _bitem.StartPos = 0;
                    _bitem.StartPosTime = 0;
                    _bitem.EndPos = endpositionFE;
                    _bitem.EndPosTime = totallength;
                    _foundlist.Add(0, _bitem);
                }

                // With header and footer, two items are handled as header plus body below. From
                // three items up, the first and last stay and everything between them merges into
                // one body: for example, five items become header 0, a body from item 1's start to
                // item 3's end, and footer 2.
                if ((_splitoption & TypeSplitEnum.SplitHeader) == TypeSplitEnum.SplitHeader && ((_splitoption & TypeSplitEnum.SplitFooter) == TypeSplitEnum.SplitFooter)) 
                {
                    if (_foundlist.Count == 2) 
                    {
                        _splitoption = TypeSplitEnum.SplitHeader;
                    }
                    else if (_foundlist.Count >= 3) 
                    {
                        BulletinItem _header = _foundlist[0];
                        _header.BulletinNr = 0;
                        BulletinItem _footer = _foundlist[_foundlist.Count-1];
                        _footer.BulletinNr = 2;
                        BulletinItem _body = new BulletinItem();
                        _body.StartPos = _foundlist[1].StartPos;
                        _body.StartPosTime = _foundlist[1].StartPosTime;
                        _body.EndPos = _foundlist[_foundlist.Count-2].EndPos;
                        _body.EndPosTime = _foundlist[_foundlist.Count-2].EndPosTime;
                        _body.BulletinNr = 1;

                        _foundlist.Clear();
                        _foundlist.Add(0, _header);
                        _foundlist.Add(1, _body);
                        _foundlist.Add(2, _footer);
                    }
                }

                // Header only: from two items up, the first item stays and the rest merge into one
                // body; for example, four items become items 0 and 1, where item 1 spans the old
                // items 1 to 3.
                if ((_splitoption & TypeSplitEnum.SplitHeader) == TypeSplitEnum.SplitHeader && ((_splitoption & TypeSplitEnum.SplitFooter) != TypeSplitEnum.SplitFooter)) 
                {
                    if (_foundlist.Count >= 2) 
                    {
                        BulletinItem _header = _foundlist[0];
                        _header.BulletinNr = 0;
                        BulletinItem _body = new BulletinItem();
                        _body.StartPos = _foundlist[1].StartPos;
                        _body.StartPosTime = _foundlist[1].StartPosTime;
                        _body.EndPos = _foundlist[_foundlist.Count - 1].EndPos;
                        _body.EndPosTime = _foundlist[_foundlist.Count - 1].EndPosTime;
                        _body.BulletinNr = 1;

                        _foundlist.Clear();
                        _foundlist.Add(0, _header);
                        _foundlist.Add(1, _body);
                    }
                }

                // Footer only: from two items up, everything but the last merges into item 0 and
                // the last becomes item 1. A single-item list passes through all three blocks
                // unchanged.
                if ((_splitoption & TypeSplitEnum.SplitHeader) != TypeSplitEnum.SplitHeader && ((_splitoption & TypeSplitEnum.SplitFooter) == TypeSplitEnum.SplitFooter)) 
                {
                    if (_foundlist.Count >= 2) 
                    {
                        BulletinItem _body = new BulletinItem();
                        _body.StartPos = _foundlist[0].StartPos;
                        _body.StartPosTime = _foundlist[0].StartPosTime;
                        _body.EndPos = _foundlist[_foundlist.Count - 2].EndPos;
                        _body.EndPosTime = _foundlist[_foundlist.Count - 2].EndPosTime;
                        _body.BulletinNr = 0;
                        BulletinItem _footer = _foundlist[_foundlist.Count - 1];
                        _footer.BulletinNr = 1;

                        _foundlist.Clear();
                        _foundlist.Add(0, _body);
                        _foundlist.Add(1, _footer);
                    }
                }

                string filename;
                if (_isMP3)
                {
                    foreach (KeyValuePair<int, BulletinItem> item in _foundlist)
                    {
                        SendStatusMessage(String.Format("Opslaan audio item {0} van {1}...", (item.Value.BulletinNr + 1).ToString(), _foundlist.Count.ToString()));

                        // Names take the form base_NN.ext with a two-digit number, the same shape
                        // IsSplitOutputName accepts during cleanup.
                        filename = Path.Combine(_destdir, String.Format("{0}_{1}.mp3", Path.GetFileNameWithoutExtension(_sourcefile), item.Value.BulletinNr.ToString("00")));

                        // A new LAME encoder is made for each item; the encode call receives the
                        // segment's start and end in seconds.
                        EncoderLAME _lame = Lame.Lame.CreateLAME(0);
                        _lame.InputFile = _sourcefile;
                        _lame.OutputFile = filename;
                        

                        if (!BaseEncoder.EncodeFile(_lame, null, true, false, false, item.Value.StartPosTime, item.Value.EndPosTime))
                        {
                            // On failure, the BASS error code goes into ErrorMessage and the run
                            // stops; files written before this stay listed in FilesOfNewsItems.
                            BASSError error = Bass.BASS_ErrorGetCode();
                            _errMessage = String.Format("Fout bij opslaan audiobestand. {0}", error.ToString());
                            return;
                        }
                        else
                        {
                            AudioItemData aData = new AudioItemData();
                            aData.Number = item.Value.BulletinNr;
                            aData.Filename = filename;
                            aData.MillisecondsStartInOriginalFile = TimeSpan.FromSeconds(item.Value.StartPosTime);
                            aData.MillisecondsEndInOriginalFile = TimeSpan.FromSeconds(item.Value.EndPosTime);
                            _destfiles.Add(aData);
                        }

                        // When only the flag is set, a cancel during encoding takes effect after
                        // the current file is finished.
                        if (_cancel) 
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // One WAV encoder is reused for every item; only its input and output paths
                    // change between items.
                    var _wav = new EncoderWAV(0);
                    foreach (KeyValuePair<int, BulletinItem> item in _foundlist)
                    {
                        SendStatusMessage(String.Format("Opslaan audio item {0} van {1}...", (item.Value.BulletinNr + 1).ToString(), _foundlist.Count.ToString()));

                        filename = Path.Combine(_destdir, String.Format("{0}_{1}.wav", Path.GetFileNameWithoutExtension(_sourcefile), item.Value.BulletinNr.ToString("00")));

                        _wav.InputFile = _sourcefile;
                        _wav.OutputFile = filename;

                        ThreadingSupport.SetThreadPriority(_wav);

                        bool okwav = BaseEncoder.EncodeFile(_wav, null, true, false, false, item.Value.StartPosTime, item.Value.EndPosTime);

                        // The priority is reset right after each encode, whether the encode
                        // succeeded or not.
                        ThreadingSupport.ResetThreadPriority(_wav);

                        if (!okwav)
                        {
                            BASSError error = Bass.BASS_ErrorGetCode();
                            _errMessage = String.Format("Fout bij opslaan audiobestand. {0}", error.ToString());
                            return;
                        }
                        else
                        {
                            AudioItemData aData = new AudioItemData();
                            aData.Number = item.Value.BulletinNr;
                            aData.Filename = filename;
                            aData.MillisecondsStartInOriginalFile = TimeSpan.FromSeconds(item.Value.StartPosTime);
                            aData.MillisecondsEndInOriginalFile = TimeSpan.FromSeconds(item.Value.EndPosTime);
                            _destfiles.Add(aData);
                        }

                        if (_cancel) 
                        {
                            return;
                        }
                    }
                }

                // Without KeepSilence, the stored times are rebased so each item starts where the
                // previous one ended, as if the files were joined. Example: 3.0–10.0 s and
                // 12.5–20.0 s become 0–7.0 s and 7.0–14.5 s.
                if (!KeepSilence)
                {
                    // itemstart opnieuw bepalen
                    TimeSpan timeSpanStart = TimeSpan.Zero;
                    


                    foreach (AudioItemData itemdata in _destfiles.OrderBy(a => a.Number))
                    {
                        // duur itemdata bepalen en bewaren

                        TimeSpan duur = itemdata.MillisecondsEndInOriginalFile - itemdata.MillisecondsStartInOriginalFile;

                        // itemstart wordt eindtijd voorgaand item
                        itemdata.MillisecondsStartInOriginalFile = timeSpanStart;
                        itemdata.MillisecondsEndInOriginalFile = itemdata.MillisecondsStartInOriginalFile + duur;


                        timeSpanStart = itemdata.MillisecondsEndInOriginalFile;
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // clean up
                foreach (AudioItemData itemdata in _destfiles)
                {
                    // This runs when Cancel aborts the worker: every file recorded so far is
                    // removed, and delete failures are ignored so the remaining files are still
                    // tried.
                    if (File.Exists(itemdata.Filename))
                    {
                        try
                        {
                            File.Delete(itemdata.Filename);
                        }
                        catch
                        {
                        }
                    }
                }

            }
            finally
            {
                // onverwacht gestopt?
                if (HandleSource != 0)
                {
                    // Frees the stream on any exit from the try, including the abort path.
                    Bass.BASS_StreamFree(HandleSource);
                }
                HandleSource = 0;
            }

            SendStatusMessage(string.Empty);
        }

        public void Cancel() 
        {
            // Only when the worker's state is exactly Running is it aborted and joined; in any
            // other state the flag alone stops it at its next check.
            _cancel = true;
            if (_runningthread != null && _runningthread.ThreadState == ThreadState.Running) 
            {
                _runningthread.Abort();
                _runningthread.Join();
            }
        }

        private void SendStatusMessage(string Message) 
        {
            // Handlers run synchronously on the calling thread, which during a run is the worker.
            if (ProcessSplittingNewsEvent != null) 
            {
                ProcessSplittingNewsEvent(Message);
            }
        }

        /// <summary>
        /// True only for names this class writes: base name, underscore, item number, .mp3 or .wav.
        /// </summary>
        private static bool IsSplitOutputName(string name, string baseName)
        {
            // Example: with base name news, news_03.wav passes, while news_3.wav fails the length
            // check and news_a1.mp3 fails the digit check; the base-name match ignores case.
            string ext = Path.GetExtension(name).ToLowerInvariant();
            string stem = Path.GetFileNameWithoutExtension(name);
            return (ext == ".mp3" || ext == ".wav")
                && stem.Length >= baseName.Length + 3
                && stem.StartsWith(baseName + "_", StringComparison.CurrentCultureIgnoreCase)
                && stem.Substring(baseName.Length + 1).All(char.IsDigit);
        }

        /// <summary>
        /// One written file: its item number, its path, and its start and end as TimeSpan values,
        /// which RunAsync rebases unless KeepSilence is set.
        /// </summary>
        public class AudioItemData
        {
            public int Number
            {
                get;
                set;
            }

            public string Filename
            {
                get;
                set;
            }

            public TimeSpan MillisecondsStartInOriginalFile
            {
                get;
                set;
            }

            public TimeSpan MillisecondsEndInOriginalFile
            {
                get;
                set;
            }

        }
    }
}
