/*
 * Runs every file of a job's execution data through the destination stage, in order: optional
 * volume gain, optional conversion of bitrate, sample rate, format and channels, then a copy to
 * each configured destination directory under a name built from the settings. Progress, warnings
 * and diagnostics leave only through EventMessageFromComponentEvent, which is raised without a
 * null check, so a subscriber must be attached before Execute runs. Cancel sets a flag that is
 * checked between stages and forwards to whichever gain or conversion object is held at that
 * moment. A failure in gain, conversion or copy becomes an ExecuteComponentException, which ends
 * the run at that file.
 */
using JalleRio.ZendeNia.Lib.AudioLib.Converting;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace JalleRio.ZendeNia.Lib.Job.Execution.ExecuteComponent
{
    /// <summary>
    /// Works on the FileToHandle entries in place, so later job steps see the updated format,
    /// bitrate, sample rate, destination name and copied paths.
    /// </summary>
    public class DestionationComponent : IExecuteComponent
    {
        /// <summary>
        /// Carries every display, diagnostic, warning and error message this component produces,
        /// including conversion progress percentages.
        /// </summary>
        public event EventMessageFromExecutingCompDelegate EventMessageFromComponentEvent;

        /// <summary>
        /// Lets CopyFile run through BeginInvoke on a pool thread while Execute polls for
        /// completion.
        /// </summary>
        private delegate string CopyFileAsyncDelegate(string Source, string Destionation);

        /// <summary>
        /// Filled by CopyFile with each destination path that copied successfully; it is never
        /// cleared here, so it keeps growing across Execute calls on the same instance.
        /// </summary>
        private List<string> _destionationfiles = new List<string>();
        private JobSettings _jobsettings;
        /// <summary>
        /// Set only by Cancel and never reset, so after a cancel every later Execute on this
        /// instance ends in CancelExecption, even with an empty file list.
        /// </summary>
        private bool _cancel;
        private JobExecutionData _jobexecutedata;
        /// <summary>
        /// Held only while a gain or conversion runs, so that Cancel can reach the active object;
        /// it is set back to null after a successful run.
        /// </summary>
        private VolumeGain _volumegain;
        private ConvertAudioFormat _convertaudio;
        /// <summary>
        /// Text of the current conversion step, kept so the progress handler can append a
        /// percentage to it.
        /// </summary>
        private string _busytext;

        public List<string> DestionationFiles //Return a list of the destionation files
        {
            get { return _destionationfiles; }
        }

        /// <summary>
        /// Runs the full stage, with volume gain still to be done per file.
        /// </summary>
        public void Execute(ref JobSettings Jobsetting, JobExecutionData pJobExecute)
        {
            Execute(ref Jobsetting, pJobExecute, false);
        }
        /// <summary>
        /// Passing pAudioGainIsDone as true skips the per-file gain, for callers that already ran
        /// the public ExecuteAudioVolumeGain over all files.
        /// </summary>
        public void Execute(ref JobSettings Jobsetting, JobExecutionData pJobExecute, bool pAudioGainIsDone)
        {
            _jobsettings = Jobsetting;
            _jobexecutedata = pJobExecute;

            // One-based position of the current file, used in messages and as the numeric suffix
            // in destination names.
            int i = 0;
            bool error = false;

            foreach (KeyValuePair<int, FileToHandle> item in _jobexecutedata.Files)
            {
                i++;

                if (_cancel)
                {
                    break;
                }

                StringBuilder _displaymessage = new StringBuilder();

                // The position prefix appears only when there are several files, for example "[2
                // van 3]" for the second of three.
                if (_jobexecutedata.Files.Count > 1)
                {
                    _displaymessage.AppendFormat("[{0} van {1}]<br/><br/>", i.ToString(), _jobexecutedata.Files.Count.ToString());
                    EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage, string.Format("Bestand {0} van {1}", i.ToString(), _jobexecutedata.Files.Count.ToString()));
                }

                //volume gain
                if (_jobsettings.DestionationSection.AudioVolumneGainEnabled == true && pAudioGainIsDone == false)
                {
                    EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage, string.Format("+ Audiobestand volume optimaliseren"));
                    EventMessageFromComponentEvent(this, TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage, "Audiobestand volume optimaliseren...");
                    // Gain is run on the file's TempFile, the same path that the conversion and
                    // copy below read from.
                    ExecuteAudioVolumeGain(ref Jobsetting, item.Value.TempFile);
                }

                if (_cancel)
                {
                    break;
                }

                //convert
                if (_jobsettings.DestionationSection.AudioSampleRateEnabled == true || _jobsettings.DestionationSection.AudioFormatEnabled == true || _jobsettings.DestionationSection.AudioBitrateEnabled == true || _jobsettings.DestionationSection.ChannelEnabled == true)
                {
                    // A new converter is created for each file and kept in the field so that
                    // Cancel can stop it mid-run.
                    _convertaudio = new ConvertAudioFormat();
                    _convertaudio.ProcessConvertingEvent += _convertaudio_ProcessConvertingEvent;

                    _convertaudio.SourceFile = item.Value.TempFile;
                    _convertaudio.TagInfo = item.Value.TagInfo;
                    //bitrate
                    if (_jobsettings.DestionationSection.AudioBitrateEnabled == true)
                    {
                        // The bitrate is left out, with a warning, when the target format is Wave,
                        // or when the source is Wave and is not being converted to MP3. Traced: a
                        // Wave source with format disabled gives the warning; a Wave source with
                        // an MP3 target gets the bitrate; an MP3 source with a Wave target gives
                        // the warning.
                        if ((_jobsettings.DestionationSection.AudioFormatEnabled == true && _jobsettings.DestionationSection.Audioformat == DestionationSection.AudioFormat.Wave) || (item.Value.AudioFormat == DestionationSection.AudioFormat.Wave && (_jobsettings.DestionationSection.AudioFormatEnabled == false || _jobsettings.DestionationSection.Audioformat != DestionationSection.AudioFormat.MP3)))
                        {
                            EventMessageFromComponentEvent(this, TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage | TypeEventMessage.Warning, "Audiobestand wordt op verzoek niet naar een andere bitrate geconverteerd. Audiobestand is van het type 'wave.'");
                        }
                        else
                        {
                            EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage, string.Format("+ Audiobestand converteren naar bitrate {1}.", _displaymessage.ToString(), _jobsettings.DestionationSection.Audiobitrate.ToString()));
                            _displaymessage.AppendFormat("Audiobestand converteren naar bitrate {0}.<br/>", _jobsettings.DestionationSection.Audiobitrate.ToString());
                            _convertaudio.BitsPerSample = (int)_jobsettings.DestionationSection.Audiobitrate;
                        }
                    }
                    //samplerate
                    if (_jobsettings.DestionationSection.AudioSampleRateEnabled == true)
                    {
                        EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage, string.Format("+ Audiobestand converteren naar samplerate {1}.", _displaymessage.ToString(), _jobsettings.DestionationSection.AudioSampleRate.ToString()));
                        _displaymessage.AppendFormat("Audiobestand converteren naar sample rate {0}.<br/>", _jobsettings.DestionationSection.AudioSampleRate.ToString());
                        _convertaudio.SampleRate = (int)_jobsettings.DestionationSection.AudioSampleRate;
                    }
                    //format
                    if (_jobsettings.DestionationSection.AudioFormatEnabled == true)
                    {
                        EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage, string.Format("+ Audiobestand converteren naar format {1}.", _displaymessage.ToString(), _jobsettings.DestionationSection.Audioformat.ToString()));
                        _displaymessage.AppendFormat("Audiobestand converteren naar audioformat {0}.<br/>", _jobsettings.DestionationSection.Audioformat.ToString());
                        // Any configured format other than MP3 maps to WAV.
                        _convertaudio.Format = (_jobsettings.DestionationSection.Audioformat == DestionationSection.AudioFormat.MP3 ? AudioLib.Converting.Enums.FormatType.MP3 : AudioLib.Converting.Enums.FormatType.WAV);
                    }
                    //channel
                    if (_jobsettings.DestionationSection.ChannelEnabled == true && _jobexecutedata.ChannelModifyDone == false)
                    {
                        string _channeltext;
                        _channeltext = _jobsettings.DestionationSection.Channel.ToString();
                        if (_jobsettings.DestionationSection.Channel == DestionationSection.Channels.Auto)
                        {
                            _channeltext = "volg bronbestand";
                        }

                        EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage, string.Format("+ Audiobestand converteren naar aantal kanalen: {1}.", _displaymessage.ToString(), _channeltext));
                        _displaymessage.AppendFormat("Audiobestand converteren naar aantal kanalen: {0}.<br/>", _channeltext);
                        // The channel count passed on is 0 for Auto, 2 for Stereo and 1 for any
                        // other setting.
                        if (_jobsettings.DestionationSection.Channel == DestionationSection.Channels.Auto)
                        {
                            _convertaudio.Channels = 0;
                        }
                        else if (_jobsettings.DestionationSection.Channel == DestionationSection.Channels.Stereo)
                        {
                            _convertaudio.Channels = 2;
                        }
                        else
                        {
                            _convertaudio.Channels = 1;
                        }
                    }

                    try
                    {
                        // The display text is the accumulated step list with its line-break tags
                        // removed.
                        _busytext = _displaymessage.ToString().Replace("<br/>", "");
                        EventMessageFromComponentEvent(this, TypeEventMessage.DisplayEvent, _busytext);
                        _convertaudio.Run();
                        
                        // After a successful Run, the file's metadata is brought in line with the
                        // output. Bitrate and sample rate are recorded only when the resulting
                        // format is MP3, so the extension lookup and the mismatch warnings below
                        // see the converted state.
                        if (_jobsettings.DestionationSection.AudioFormatEnabled == true)
                        {
                            item.Value.AudioFormat = _jobsettings.DestionationSection.Audioformat;
                        }
                        if (_jobsettings.DestionationSection.AudioBitrateEnabled == true && item.Value.AudioFormat == DestionationSection.AudioFormat.MP3)
                        {
                            item.Value.AudioBitrate = _jobsettings.DestionationSection.Audiobitrate;
                        }
                        if (_jobsettings.DestionationSection.AudioSampleRateEnabled == true && item.Value.AudioFormat == DestionationSection.AudioFormat.MP3)
                        {
                            item.Value.SampleRate = _jobsettings.DestionationSection.AudioSampleRate;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the inner exception's message survives in the rethrown exception.
                        throw new ExecuteComponentException(string.Format("Converteren mislukt. {0}", ex.Message));
                    }
                    _convertaudio = null;
                }

                if (_cancel)
                {
                    break;
                }

                // Rebuilt for each file; it receives the full path of each successful copy.
                item.Value.DestionationDirectoriesWithFile = new List<string>();
                // Taken before the directory loop because DestionationFile is overwritten after
                // each copy. Without it, the second directory would start from an already suffixed
                // name and become, for example, "song_1_1".
                string _basedestionationfile = item.Value.DestionationFile;

                //copy
                foreach (string item1 in _jobsettings.DestionationSection.DestionationDirectories)
                {
                    string _source = item1;
                    string _destionationdir;
                    string _destionationfile;

                    //Source is a directory
                    if (_source.EndsWith(Path.DirectorySeparatorChar.ToString()) == true)
                    {
                        _destionationdir = Path.GetDirectoryName(item1);
                    }
                    else
                    {
                        _destionationdir = item1;
                    }

                    if (string.IsNullOrEmpty(_destionationdir))
                    {
                        _destionationdir = item1;
                    }

                    // A base name with no extension gets one from GeneralFunctions based on the
                    // file's current properties.
                    _destionationfile = (string.IsNullOrEmpty(System.IO.Path.GetExtension(_basedestionationfile)) ? _basedestionationfile + GeneralFunctions.GetFileExtensionbyFileToHandle(item.Value) : _basedestionationfile);

                    if (!Directory.Exists(_destionationdir))
                    {
                        // CreateDirectory also creates any missing parent directories.
                        Directory.CreateDirectory(_destionationdir);
                    }

                    if (_jobsettings.DestionationSection.RenameAudioFileEnabled == true)
                    {
                        // When renaming is enabled, the FormatName result replaces the base name
                        // entirely, including any extension added above.
                        _destionationfile = GeneralFunctions.FormatName(_jobsettings, _jobexecutedata.FilenameSource, _jobsettings.DestionationSection.RenameAudioFile, _jobexecutedata.TimeExecute);

                        if (_jobexecutedata.Files.Count > 1)
                        {
                            // With several files, a "{0}" placeholder receives the position;
                            // otherwise the position is appended before the extension, so
                            // "opname.mp3" for file 2 becomes "opname_2.mp3".
                            if (_destionationfile.Contains("{0}"))
                            {
                                _destionationfile = string.Format(_destionationfile, i.ToString());
                            }
                            else
                            {
                                _destionationfile = string.Format("{0}_{1}{2}", Path.GetFileNameWithoutExtension(_destionationfile), i.ToString(), Path.GetExtension(_destionationfile));
                            }
                        }
                        else
                        {
                            // With a single file, a "{0}" placeholder becomes "1".
                            if (_destionationfile.Contains("{0}"))
                            {
                                _destionationfile = string.Format(_destionationfile, i.ToString());
                            }
                        }
                    }
                    else
                    {
                        // Without renaming, names still get a position suffix when there are
                        // several files, so the copies do not overwrite each other.
                        if (_jobexecutedata.Files.Count > 1)
                        {
                            _destionationfile = string.Format("{0}_{1}{2}", Path.GetFileNameWithoutExtension(_destionationfile), i.ToString(), Path.GetExtension(_destionationfile));
                        }
                    }

                    // From here on, this variable holds the full destination file path rather than
                    // a directory.
                    _destionationdir = Path.Combine(_destionationdir, _destionationfile);

                    // The check is a case-sensitive test of the path's ending. It only raises a
                    // warning; the copy still goes ahead.
                    if (_destionationdir.EndsWith("wav") == true && item.Value.AudioFormat != DestionationSection.AudioFormat.Wave)
                    {
                        EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage | TypeEventMessage.Warning, string.Format("Het audiobestand is hernoemd naar bestandsextensie '.wav', maar het audiobestand is van het type '{0}'.", item.Value.AudioFormat.ToString()));
                    }
                    else if (_destionationdir.EndsWith("mp3") == true && item.Value.AudioFormat != DestionationSection.AudioFormat.MP3)
                    {
                        EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage | TypeEventMessage.Warning, string.Format("Het audiobestand is hernoemd naar bestandsextensie '.mp3', maar het audiobestand is van het type '{0}'.", item.Value.AudioFormat.ToString()));
                    }

                    DestionationComponent.CopyFileAsyncDelegate _startcopyfile = new DestionationComponent.CopyFileAsyncDelegate(CopyFile);
                    // The copy runs on a thread-pool thread through BeginInvoke while this thread
                    // waits below; EndInvoke must be called to collect the result.
                    System.IAsyncResult asyncResult = _startcopyfile.BeginInvoke(item.Value.TempFile, _destionationdir, null, null);

                    // This thread blocks here until the copy ends, and the cancel flag is not read
                    // while it waits, so a cancel takes effect only after the current copy
                    // finishes.
                    while (!asyncResult.IsCompleted)
                    {
                        Thread.Sleep(10);
                    }

                    string _message = _startcopyfile.EndInvoke(asyncResult);

                    // An empty message from CopyFile means the copy succeeded.
                    if (string.IsNullOrEmpty(_message) == true)
                    {
                        // When there are several directories, DestionationFile ends up holding the
                        // name used for the last one.
                        item.Value.DestionationFile = _destionationfile;
                        item.Value.DestionationDirectoriesWithFile.Add(_destionationdir);
                        EventMessageFromComponentEvent(this, TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage, string.Format("Audiobestand met succes gekopieerd naar '{0}'.", _destionationdir));
                    }
                    else
                    {
                        // The first failed directory stops the run; copies already made stay on
                        // disk and in both lists.
                        throw new ExecuteComponentException(string.Format("Kopieren mislukt naar '{0}'. {1}", _destionationdir, _message));
                    }
                }
            }

            // A cancelled run ends with CancelExecption instead of returning normally, so callers
            // can tell it apart from a completed run.
            if (_cancel)
            {
                throw new CancelExecption();
            }

            if (error == true)
            {
                throw new ExecuteComponentException();
            }
        }

        /// <summary>
        /// Negative percentages are ignored; with a busy text of "X" and 40 percent, the display
        /// reads "X..40%".
        /// </summary>
        void _convertaudio_ProcessConvertingEvent(string Message, int Percentage)
        {
            if (Percentage > -1)
            {
                EventMessageFromComponentEvent(this, TypeEventMessage.DisplayEvent, _busytext + ".." + Percentage.ToString() + "%");
            }
        }

        /// <summary>
        /// Applies gain to every file's TempFile in one pass; following it with Execute and
        /// pAudioGainIsDone set to true keeps gain from being applied twice.
        /// </summary>
        public void ExecuteAudioVolumeGain(ref JobSettings Jobsetting, JobExecutionData pJobExecuteData)
        {
            EventMessageFromComponentEvent(this, TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage, string.Format("Audiobestand volume optimaliseren"));

            foreach (KeyValuePair<int, FileToHandle> item in pJobExecuteData.Files)
            {
                ExecuteAudioVolumeGain(ref Jobsetting, item.Value.TempFile);
            }
        }

        /// <summary>
        /// Each call builds its own VolumeGain and stores it in the field so that Cancel can reach
        /// it while it runs.
        /// </summary>
        private void ExecuteAudioVolumeGain(ref JobSettings Jobsetting, string pFile)
        {
            _volumegain = new VolumeGain();
            _volumegain.Gain = Jobsetting.DestionationSection.AudioVolumeGain;
            _volumegain.SourceFile = pFile;
            try
            {
                _volumegain.Run();
            }
            catch (Exception ex)
            {
                // The file path is put at the front of the message so the failing file can be
                // identified.
                throw new ExecuteComponentException(string.Format("{0}. Volume optimaliseren mislukt. {1}", pFile.ToString(), ex.Message));
            }
            _volumegain = null;
        }

        /// <summary>
        /// Runs on a pool thread and turns any exception into its message, with an empty string
        /// meaning success; an existing destination file is overwritten.
        /// </summary>
        private string CopyFile(string Source, string Destionation)
        {
            try
            {
                File.Copy(Source, Destionation, true);
                _destionationfiles.Add(Destionation);
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Can be called while Execute is running; it stops only the gain or conversion currently
        /// held, and the flag makes Execute stop at its next check.
        /// </summary>
        public void Cancel()
        {
            _cancel = true;

            if (_volumegain != null)
            {
                _volumegain.Cancel();
            }

            if (_convertaudio != null)
            {
                _convertaudio.Cancel();
            }
        }
    }
}
