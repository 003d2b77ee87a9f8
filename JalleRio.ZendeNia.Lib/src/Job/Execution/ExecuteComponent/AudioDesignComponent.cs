/*
 * Runs the audio-design step of a job on the job's temporary source file. It first does an
 * optional trim, on the Professional edition only. Then, depending on the configured design mode,
 * it either splits the file into separate news items or mixes configured design files around it.
 * The split and mix helpers are kept in fields so that Cancel, possibly arriving while a helper is
 * running, can stop them. Progress and problems go out through EventMessageFromComponentEvent;
 * failures end the call with ExecuteComponentException, or with CancelExecption once the cancel
 * flag is set.
 */
using System;
using System.IO;
using System.Linq;
using JalleRio.ZendeNia.Lib.AudioLib;
using JalleRio.ZendeNia.Lib.AudioLib.Mix.Data;
using JalleRio.ZendeNia.Lib.AudioLib.Mix.Enums;
using JalleRio.ZendeNia.Lib.AudioLib.Mix.MixNews;
using JalleRio.ZendeNia.Lib.AudioLib.NewsSplit;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.General.Enums;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;

namespace JalleRio.ZendeNia.Lib.Job.Execution.ExecuteComponent
{
    public class AudioDesignComponent : IExecuteComponent
    {
        private JobSettings _jobsettings;
        /// <summary>
        /// Set by Cancel and never cleared by Execute, so a later Execute call on the same instance
        /// still sees it.
        /// </summary>
        private bool _cancel;
        private JobExecutionData _jobexecutedata;
        private NewsSplit _split;
        private MixNews _mix;
        /// <summary>
        /// Set when the trim, split or mix reports a failure; Execute does not reset it either.
        /// </summary>
        private bool _error;

        /// <summary>
        /// Execute expects at least one handler on this event, because every message raises it
        /// directly without a null check.
        /// </summary>
        public event EventMessageFromExecutingCompDelegate EventMessageFromComponentEvent;

        /// <summary>
        /// Jobsetting is passed by ref but only read here; the file list inside pJobExecuteData is
        /// what changes. Files must hold at least one entry, since the trim calls First() on it and
        /// the split and mix steps read the entry stored under key 0.
        /// </summary>
        public void Execute(ref JobSettings Jobsetting, JobExecutionData pJobExecuteData)
        {
            _jobsettings = Jobsetting;
            _jobexecutedata = pJobExecuteData;

            // Trimming needs both the Professional edition and the trim setting, and it acts on
            // the first file entry whatever design mode is chosen below.
            if (ApplicationConfiguration.RunningEdition == EditionsEnum.Professional && 
                Jobsetting.AudioDesignSection.TrimEnabled)
            {
                EventMessageFromComponentEvent(this, TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage,
                    "Audiobestand trim proces gestart.");
                // The trim is configured entirely from the audio-design section; the cut positions
                // it finds are only reported below as diagnostics.
                Trim trim = new Trim() { Audiofile = pJobExecuteData.Files.First().Value.TempFile,
                    ThresholdDbBegin = Jobsetting.AudioDesignSection.TrimThresholdDbBegin,
                    ThresholdDbEnd = Jobsetting.AudioDesignSection.TrimThresholdDbEnd,
                    SilenceAddSecBefore = Jobsetting.AudioDesignSection.TrimSilenceBegin,
                    SilenceAddSecEnd = Jobsetting.AudioDesignSection.TrimSilenceEnd};
                trim.Run();
                // A trim failure ends the call before any design mode runs. It throws
                // CancelExecption when Cancel was called, otherwise ExecuteComponentException
                // carrying the trim's own message.
                if (trim.IsError)
                {
                    _error = true;
                    if (_cancel)
                    {
                        throw new CancelExecption();
                    }
                    throw new ExecuteComponentException(trim.ErrorMessage);
                }
                EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage, string.Format("Trim positions. Start: {0} sec. End: {1} sec.", trim.StartCutPosition.TotalSeconds, trim.EndCutPosition.TotalSeconds));
                EventMessageFromComponentEvent(this, TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage,
                      "Audiobestand trim proces gereed.");
            }
            // Split mode: the single temporary file is cut into one file per news item, written to
            // the directory of that file.
            if (_jobsettings.AudioDesignSection.AudioDesignMode == AudioDesignMode.SplitAudioItems)
            {
                EventMessageFromComponentEvent(this, TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage,
                    "Audiobestand splitten naar losse nieuws items...");
                _split = new NewsSplit();
                // Progress text from the splitter is relayed as display events through
                // _split_ProcessSplittingNewsEvent.
                _split.ProcessSplittingNewsEvent += _split_ProcessSplittingNewsEvent;
                // Attack, release, threshold, keep-silence and minimum item duration are the same
                // settings the design mode gives the mixer, so both modes share one set of
                // detection values.
                _split.SetAttackTime(_jobsettings.AudioDesignSection.AttackTime);
                _split.SetReleaseTime(_jobsettings.AudioDesignSection.ReleaseTime);
                _split.KeepSilence = _jobsettings.AudioDesignSection.KeepSilence;
                _split.MinDurationOfItemInMs = _jobsettings.AudioDesignSection.MinItemDuration;
                _split.SourceFile = pJobExecuteData.Files[0].TempFile;
                _split.Threshold = _jobsettings.AudioDesignSection.Threshold;
                // Beschrijf in de destinations door alle met zelfde extensie
                _split.DestinationDirectory = Path.GetDirectoryName(pJobExecuteData.Files[0].TempFile); // NOTE: Er mag maar 1 bronbestand zijn, tenzij we het anders gaan afhandelen. 
                _split.Run(NewsSplit.TypeSplitEnum.SplitAllItems);
                if (_split.IsError)
                {
                    _error = true;
                    if (_cancel)
                    {
                        throw new CancelExecption();
                    }
                    throw new ExecuteComponentException(_split.ErrorMessage);
                }
                // vervang in files de key door het oorspronkelijke bestand, deze zal verwijderd worden na het proces, zie JobExecution -> finishing.
                FileToHandle ftd = pJobExecuteData.Files[0];
                // The original entry is held in ftd before the list is cleared, because its
                // destination name and temp path are still needed below.
                pJobExecuteData.Files.Clear();
                foreach (NewsSplit.AudioItemData file in _split.FilesOfNewsItems)
                {
                    FileToHandle f = new FileToHandle();
                    f.TempFile = file.Filename;
                    // Every item gets the same destination, namely the file-name part of the
                    // original destination with its directory dropped. For example, an original
                    // destination of 'out\news.mp3' gives 'news.mp3' for each item.
                    f.DestionationFile = Path.GetFileName(ftd.DestionationFile);
                    // Items are keyed by the item number the splitter assigned, replacing the
                    // single original entry.
                    pJobExecuteData.Files.Add(file.Number, f);
                }

                // The source temp file is deleted only after all items are in the list, since the
                // items were cut from it.
                File.Delete(ftd.TempFile);
                EventMessageFromComponentEvent(this, TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage,
                    "Audiobestand splitten gereed.");
            }

            // Design mode mixes the configured design files around the first file entry. Nothing
            // is mixed when none of the seven names resolves to an existing file.
            if (_jobsettings.AudioDesignSection.AudioDesignMode == AudioDesignMode.DesignAudio)
            {
                EventMessageFromComponentEvent(this, TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage,
                    "Audiobestand voorzien van vormgeving...");
                _mix = new MixNews();
                _mix.AttackTimer = _jobsettings.AudioDesignSection.AttackTime;
                _mix.ReleaseTime = _jobsettings.AudioDesignSection.ReleaseTime;
                _mix.Threshold = _jobsettings.AudioDesignSection.Threshold;
                _mix.KeepSilence = _jobsettings.AudioDesignSection.KeepSilence;
                _mix.SourceFile = pJobExecuteData.Files[0].TempFile;
                _mix.MinDurationOfItemInMs = _jobsettings.AudioDesignSection.MinItemDuration;

                
                // The mixer handles the channel conversion; ChannelModifyDone marks it as done for
                // later steps once the mix runs.
                if (_jobsettings.DestionationSection.ChannelEnabled)
                {
                    // Any channel value other than Mono or Stereo maps to the mixer's Default
                    // setting. When channel conversion is disabled, ChannelSetting is left as the
                    // mixer created it.
                    switch (_jobsettings.DestionationSection.Channel)
                    {
                        case DestionationSection.Channels.Mono:
                            _mix.ChannelSetting = MixNews.ChannelSettings.Mono;
                            break;
                        case DestionationSection.Channels.Stereo:
                            _mix.ChannelSetting = MixNews.ChannelSettings.Stereo;
                            break;
                        default:
                            _mix.ChannelSetting = MixNews.ChannelSettings.Default;
                            break;
                    }
                }

                // Each configured design file name goes through FormatName together with the
                // source name and execution time. The resulting string is what is checked and
                // mixed below, and an empty or null result leaves that position out.
                string opener = GeneralFunctions.FormatName(_jobsettings,
                    pJobExecuteData.FilenameSource, _jobsettings.AudioDesignSection.AudioFileOpen.AudioFile, _jobexecutedata.TimeExecute);
                string background = GeneralFunctions.FormatName(_jobsettings,
                    pJobExecuteData.FilenameSource, _jobsettings.AudioDesignSection.AudioFileBackground.AudioFile, _jobexecutedata.TimeExecute);
                string afterheader = GeneralFunctions.FormatName(_jobsettings,
                    pJobExecuteData.FilenameSource, _jobsettings.AudioDesignSection.AudioFileAfterHeader.AudioFile, _jobexecutedata.TimeExecute);
                string between = GeneralFunctions.FormatName(_jobsettings,
                    pJobExecuteData.FilenameSource, _jobsettings.AudioDesignSection.AudioFileBetweenItems.AudioFile, _jobexecutedata.TimeExecute);
                string beforelatest = GeneralFunctions.FormatName(_jobsettings,
                    pJobExecuteData.FilenameSource, _jobsettings.AudioDesignSection.AudioFileBeforeLatestItem.AudioFile, _jobexecutedata.TimeExecute);
                string footer = GeneralFunctions.FormatName(_jobsettings,
                    pJobExecuteData.FilenameSource, _jobsettings.AudioDesignSection.AudioFileFooter.AudioFile, _jobexecutedata.TimeExecute);
                string closer = GeneralFunctions.FormatName(_jobsettings,
                    pJobExecuteData.FilenameSource, _jobsettings.AudioDesignSection.AudioFileCloser.AudioFile, _jobexecutedata.TimeExecute);

                // Opener
                if (!string.IsNullOrEmpty(opener))
                {
                    // Formatteren bestandsnaam, 
                    if (!File.Exists(opener))
                    {
                        // A missing design file is reported as an error but does not stop the job;
                        // that position is simply left out of the mix. The same pattern repeats
                        // for all seven positions.
                        EventMessageFromComponentEvent(this, TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                            string.Format("Vormgeving '{0}' is niet gevonden", opener));
                    }
                    else
                    {
                        // Each position gets its own MixFile, with UseMixPoint and the mix time
                        // taken from that position's settings.
                        MixFile mf = new MixFile();
                        mf.Filename = opener;
                        mf.UseMixPoint = _jobsettings.AudioDesignSection.AudioFileOpen.MixPoint;
                        mf.SetMixPoint(_jobsettings.AudioDesignSection.AudioFileOpen.MixTime);
                        _mix.SetMixFile(MixNewsPositions.Opener, mf);
                    }

                }
                // Background
                if (!string.IsNullOrEmpty(background))
                {
                    if (!File.Exists(background))
                    {
                        EventMessageFromComponentEvent(this, TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                            string.Format("Vormgeving '{0}' is niet gevonden", background));
                    }
                    else
                    {
                        MixFile mf = new MixFile();
                        mf.Filename = background;
                        mf.UseMixPoint = _jobsettings.AudioDesignSection.AudioFileBackground.MixPoint;
                        mf.SetMixPoint(_jobsettings.AudioDesignSection.AudioFileBackground.MixTime);
                        _mix.SetMixFile(MixNewsPositions.Background, mf);
                    }
                }

                // AfterHeader
                if (!string.IsNullOrEmpty(afterheader))
                {
                    if (!File.Exists(afterheader))
                    {
                        EventMessageFromComponentEvent(this, TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                            string.Format("Vormgeving '{0}' is niet gevonden", afterheader));
                    }
                    else
                    {
                        MixFile mf = new MixFile();
                        mf.Filename = afterheader;
                        mf.UseMixPoint = _jobsettings.AudioDesignSection.AudioFileAfterHeader.MixPoint;
                        mf.SetMixPoint(_jobsettings.AudioDesignSection.AudioFileAfterHeader.MixTime);
                        _mix.SetMixFile(MixNewsPositions.AfterAankondiging, mf);
                    }
                }
                // Between
                if (!string.IsNullOrEmpty(between))
                {
                    if (!File.Exists(between))
                    {
                        EventMessageFromComponentEvent(this, TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                            string.Format("Vormgeving '{0}' is niet gevonden", between));
                    }
                    else
                    {
                        MixFile mf = new MixFile();
                        mf.Filename = between;
                        mf.UseMixPoint = _jobsettings.AudioDesignSection.AudioFileBetweenItems.MixPoint;
                        mf.SetMixPoint(_jobsettings.AudioDesignSection.AudioFileBetweenItems.MixTime);
                        _mix.SetMixFile(MixNewsPositions.BetweenNewsItems, mf);
                    }
                }

                // BeforeLatests
                if (!string.IsNullOrEmpty(beforelatest))
                {
                    if (!File.Exists(beforelatest))
                    {
                        EventMessageFromComponentEvent(this, TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                            string.Format("Vormgeving '{0}' is niet gevonden", beforelatest));
                    }
                    else
                    {
                        MixFile mf = new MixFile();
                        mf.Filename = beforelatest;
                        mf.UseMixPoint = _jobsettings.AudioDesignSection.AudioFileBeforeLatestItem.MixPoint;
                        mf.SetMixPoint(_jobsettings.AudioDesignSection.AudioFileBeforeLatestItem.MixTime);
                        // The forced-insert options apply only on the Professional edition when
                        // the license feature bits contain the advanced before-latest flag. The
                        // AND result equals the flag exactly when that bit is set, whatever other
                        // features are licensed. Otherwise the file is mixed using its mix point
                        // alone.
                        if (ApplicationConfiguration.RunningEdition == EditionsEnum.Professional && 
                            (ApplicationConfiguration.License.FeatureSetting & 
                            ApplicationConfiguration.License.FeatureOptions.AudioDesignBeforeLatestItemAdvancedOptionsEnabled) == 
                            ApplicationConfiguration.License.FeatureOptions.AudioDesignBeforeLatestItemAdvancedOptionsEnabled
                            )
                        {
                            mf.ForceInsertBeforeEnd(_jobsettings.AudioDesignSection.AudioFileBeforeLatestItem.ForceAudioInsertedEnabled,
                                _jobsettings.AudioDesignSection.AudioFileBeforeLatestItem.ForceAudioInsertedMinimalTime,
                                _jobsettings.AudioDesignSection.AudioFileBeforeLatestItem.ForceAudioInsertedMaximalTime);
                        }
                        _mix.SetMixFile(MixNewsPositions.BeforeLatestNewsItem, mf);
                    }
                }
                // Footer
                if (!string.IsNullOrEmpty(footer))
                {
                    if (!File.Exists(footer))
                    {
                        EventMessageFromComponentEvent(this, TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                            string.Format("Vormgeving '{0}' is niet gevonden", footer));
                    }
                    else
                    {
                        MixFile mf = new MixFile();
                        mf.Filename = footer;
                        mf.UseMixPoint = _jobsettings.AudioDesignSection.AudioFileFooter.MixPoint;
                        mf.SetMixPoint(_jobsettings.AudioDesignSection.AudioFileFooter.MixTime);
                        _mix.SetMixFile(MixNewsPositions.BeforeAfkondiging, mf);
                    }
                }

                // Closer
                if (!string.IsNullOrEmpty(closer))
                {
                    if (!File.Exists(closer))
                    {
                        EventMessageFromComponentEvent(this, TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage,
                            string.Format("Vormgeving '{0}' is niet gevonden", closer));
                    }
                    else
                    {
                        MixFile mf = new MixFile();
                        mf.Filename = closer;
                        mf.UseMixPoint = _jobsettings.AudioDesignSection.AudioFileCloser.MixPoint;
                        mf.SetMixPoint(_jobsettings.AudioDesignSection.AudioFileCloser.MixTime);
                        _mix.SetMixFile(MixNewsPositions.Closer, mf);
                    }
                }

                // With no design file registered, the step only warns and returns. That leaves the
                // file unmixed and ChannelModifyDone untouched, and it also skips the cancel and
                // error checks at the end of Execute.
                if (_mix.MixFilesCount == 0)
                {
                    EventMessageFromComponentEvent(this,
                       TypeEventMessage.DiagnosticMessage | TypeEventMessage.Warning,
                           "Audio vormgeving is geselecteerd maar er is geen égn audiobestand voor vormgeving opgegeven.");
                    return;
                }

                else
                {
                    // ChannelModifyDone is set before Run and is not rolled back if the mix then
                    // throws or reports errors.
                    pJobExecuteData.ChannelModifyDone = _jobsettings.DestionationSection.ChannelEnabled;
                    try
                    {
                        _mix.Run();
                    }
                    catch (Exception exc)
                    {
                        // An exception from Run is rewrapped with its message, without consulting
                        // the cancel flag first.
                        throw new ExecuteComponentException(string.Format("Audiovormgeving mislukt. {0}", exc.Message));
                    }
                    // If the mix reports errors without throwing, each message is sent as an error
                    // event before the general failure is thrown. When Cancel was called, the
                    // cancel exception is thrown instead and no messages are sent.
                    if (_mix.IsError)
                    {
                        if (_cancel)
                        {
                            throw new CancelExecption();
                        }

                        foreach (string err in _mix.ErrorMessages)
                        {
                            EventMessageFromComponentEvent(this,
                                TypeEventMessage.Error | TypeEventMessage.DiagnosticMessage, err);
                        }
                        _error = true;
                        throw new ExecuteComponentException("Audio vormgeving mislukt. Zie logbestand.");
                    }

                    EventMessageFromComponentEvent(this, TypeEventMessage.DisplayEvent | TypeEventMessage.DiagnosticMessage,
                        "Audiobestand vormgeven gereed.");
                }
            }

            // Reached after the chosen steps finish without a reported error. A Cancel that
            // arrived meanwhile still ends the call here, after passing the cancel on to any
            // helper that was created.
            if (_cancel)
            {
                if (_mix != null)
                {
                    _mix.Cancel();
                }
                if (_split != null)
                {
                    _split.Cancel();
                }
                throw new CancelExecption();
            }
            if (_error)
            {
                throw new ExecuteComponentException();
            }
        }

        /// <summary>
        /// Forwards splitter progress text as a display event only, without the diagnostic flag the
        /// component's own messages carry.
        /// </summary>
        private void _split_ProcessSplittingNewsEvent(string Message)
        {
            EventMessageFromComponentEvent(this, TypeEventMessage.DisplayEvent, Message);
        }

        /// <summary>
        /// The flag is set before the helpers are told, so a helper created later is caught by the
        /// flag checks in Execute. Helpers left in the fields by an earlier call are cancelled as
        /// well.
        /// </summary>
        public void Cancel()
        {
            _cancel = true;
            if (_split != null)
            {
                _split.Cancel();
            }
            if (_mix != null)
            {
                _mix.Cancel();
            }
        }
    }
}
