/*
 * Checks the job's first audio file against two optional rules, a minimum play time and a maximum
 * age relative to the execution time, and decides what happens when one fails. With the
 * StopRunning action the call returns normally with NotValid set. On the Professional edition it
 * can first clear the destination files and fill them with a configured replacement file or a
 * generated silence file. Any other action throws ExecuteComponentException with the failure text.
 * The silence file is rendered with BASS and converted to MP3 when the source name has an mp3
 * extension.
 */
using System;
using System.IO;
using System.Linq;
using JalleRio.ZendeNia.Lib.AudioLib;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.General.Enums;
using JalleRio.ZendeNia.Lib.Job.Setting;

using Un4seen.Bass.AddOn.Mix;
using Un4seen.Bass;
using JalleRio.ZendeNia.Lib.AudioLib.Converting;
using JalleRio.ZendeNia.Lib.AudioLib.Converting.Enums;
using Un4seen.Bass.Misc;


namespace JalleRio.ZendeNia.Lib.Job.Execution.ExecuteComponent
{
    public class SettingsComponent : IExecuteComponent
    {
        public event EventMessageFromExecutingCompDelegate EventMessageFromComponentEvent;

        /// <summary>
        /// Files must contain at least one entry when the play time check or the silence option is
        /// used, since First() is called on it.
        /// </summary>
        public void Execute(ref JobSettings Jobsetting, JobExecutionData pJobExecuteData)
        {
            // NotValid is reset on every call, but NotValidMessage keeps the last failure text
            // until another check fails.
            NotValid = false;
            bool valid = true;

            if (Jobsetting.SettingsSection.MinPlaytimeEnabled)
            {
                if (pJobExecuteData.Files.First().Value.Duration < Jobsetting.SettingsSection.MinPlaytime)
                {
                    // Hours come from TotalHours so durations over a day are not wrapped. A
                    // minimum of 1 h 5 min 30 s prints 01:05:30, and 26 hours prints 26:00:00.
                    NotValidMessage = string.Format("Audiobestand kent een korter afspeelduur dan {0}:{1}:{2} (hh:mm:ss). ",
                      ((int)Jobsetting.SettingsSection.MinPlaytime.TotalHours).ToString("00"),
                      Jobsetting.SettingsSection.MinPlaytime.Minutes.ToString("00"),
                      Jobsetting.SettingsSection.MinPlaytime.Seconds.ToString("00"));
                    EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage | TypeEventMessage.Warning, NotValidMessage);
                    valid = false;
                }
            }

            // The age check runs only when the play time check passed, so at most one failure
            // message is produced per call.
            if (valid && Jobsetting.SettingsSection.CheckAgeOfAudiofileEnabled)
            {
                // DateTime.MinValue marks a source timestamp that could not be read; the age check
                // is then skipped and the file counts as valid.
                if (pJobExecuteData.TimestampSourceFile == DateTime.MinValue)
                {
                    EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage,
                  "Controleren op ouderdom. Ouderdom kan niet worden gecontroleerd omdat tijdstempel van bron niet kan worden gelezen.");
                }
                else
                {
                    EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage, string.Format("Controleren op ouderdom. New file timestamp: {0}. ", pJobExecuteData.TimestampSourceFile));
                    // The difference is absolute, so a timestamp later than the execution time
                    // also counts as age. Example: a source at 10:00 and an execution at 11:30
                    // give 90 minutes.
                    double diff = Math.Abs((pJobExecuteData.TimestampSourceFile - pJobExecuteData.TimeExecute).TotalMinutes);
                    EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage, string.Format("Controleren op ouderdom. Diff={0}.", diff));
                    if (diff >= Jobsetting.SettingsSection.CheckAgeOfAudiofileMinutes)
                    {
                        TimeSpan ageTs = TimeSpan.FromMinutes(diff);
                        // For 90 minutes TotalHours is 1.5, so the text reads '1 uur en 30
                        // minuten'. For 45 minutes it reads '45 minuten', with the minute count
                        // rounded by the '0' format.
                        string age = ageTs.TotalHours >= 1 ?
                            string.Format("{0} uur en {1} minuten", ((int)ageTs.TotalHours).ToString("0"), ageTs.Minutes.ToString("0")) :
                            string.Format("{0} minuten", ageTs.TotalMinutes.ToString("0"));
                        NotValidMessage = string.Format("Het audiobestand van bron is {0} oud. ", age);
                        EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage | TypeEventMessage.Warning, NotValidMessage);
                        valid = false;
                    }
                }
            }

            if (!valid)
            {
                // Both kinds of failure use MinPlaytimeAction. StopRunning returns normally with
                // NotValid set so the caller can stop the job; any other action throws with the
                // message.
                if (Jobsetting.SettingsSection.MinPlaytimeAction == Setting.Section.SettingsSection.ActionWhenNotValid.StopRunning)
                {
                    NotValid = true;
                    // Removing and replacing destination files happens only on the Professional
                    // edition; in other editions StopRunning just sets NotValid.
                    if (ApplicationConfiguration.RunningEdition == EditionsEnum.Professional)
                    {
                        // Optie verwijderen bestanden in destionation(s).
                        if (Jobsetting.SettingsSection.MinPlaytimeActionRemoveDestionationFiles)
                        {
                            // Each destination path that exists is deleted. A failed delete is
                            // logged as a warning and the loop moves on to the next path.
                            foreach (string file in pJobExecuteData.DestionationDirectoryAndFiles)
                            {
                                if (File.Exists(file))
                                {
                                    try
                                    {
                                        File.Delete(file);
                                        EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage, string.Format("Bestand '{0}' is verwijderen.", file));
                                    }
                                    catch (Exception ex)
                                    {
                                        EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage | TypeEventMessage.Warning, string.Format("Kan bestand '{0}' niet verwijderen. {1}", file, ex.Message));
                                    }
                                }
                            }
                        }

                        // Optie bestand kopieren naar alle destination(s).
                        if (Jobsetting.SettingsSection.MinPlaytimeActionFileEnabled)
                        {
                            #region Optie kopieren bestand naar destination(s).

                            // In luisteren van de bestanden:
                            if (Jobsetting.SettingsSection.MinPlaytimeActionFileEnabledCopyFileEnabled)
                            {
                                // If the configured copy file is missing, nothing is copied and
                                // the method returns after the warning. Otherwise it overwrites
                                // every destination path, and each failed copy is only logged.
                                if (File.Exists(Jobsetting.SettingsSection.MinPlaytimeActionFileEnabledCopyFile))
                                {

                                    foreach (string file in pJobExecuteData.DestionationDirectoryAndFiles)
                                    {
                                        try
                                        {
                                            File.Copy(Jobsetting.SettingsSection.MinPlaytimeActionFileEnabledCopyFile, file, true);
                                            EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage,
                                                string.Format("Bestand '{0}' is gekopieerd naar '{1}'.",
                                                    Jobsetting.SettingsSection.MinPlaytimeActionFileEnabledCopyFile, file));
                                        }
                                        catch (Exception ex)
                                        {
                                            EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage | TypeEventMessage.Warning,
                                                string.Format("Kan bestand '{0}' niet kopieren naar '{1}'. {2}",
                                                Jobsetting.SettingsSection.MinPlaytimeActionFileEnabledCopyFile, file, ex.Message));

                                        }

                                    }
                                }
                                else
                                {
                                    EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage | TypeEventMessage.Warning,
                                        string.Format("Kan bestand '{0}' niet vinden.", Jobsetting.SettingsSection.MinPlaytimeActionFileEnabledCopyFile));

                                    // niets om te kopieren.
                                    return;
                                }
                            }
                            #endregion
                            else if (Jobsetting.SettingsSection.MinPlaytimeActionFileEnabledAddSilenceFileTimeEnabled)
                            {
                                #region Optie kopieren bestand naar destination(s), toon stilte terwijl 'erin luisteren'.
                                // Silence is generated only when the copy-file option is off. The
                                // file is written beside the first temp file, under its base name
                                // with a .wav extension.
                                string tmpsilenceFilename = Path.Combine(Path.GetDirectoryName(pJobExecuteData.Files.First().Value.TempFile),
                                              Path.GetFileNameWithoutExtension(pJobExecuteData.Files.First().Value.TempFile) + ".wav");

                                // The configured length is in milliseconds. A value of zero still
                                // yields one 100 ms chunk, because the loop below reads at least
                                // once.
                                TimeSpan silenceTime = TimeSpan.FromMilliseconds(Jobsetting.SettingsSection.MinPlaytimeActionFileEnabledAddSilenceFileTimeMs);

                                // Maak stiltebestand, door BASS te gebruiken.
                                try
                                {
                                    // A decoding mixer with no inputs and the NONSTOP flag keeps
                                    // producing silent samples at 44100 Hz stereo. A handle of 0
                                    // means BASS could not create it, and the catch below turns
                                    // that into a warning.
                                    int mixerHandle = BassMix.BASS_Mixer_StreamCreate(44100, 2, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_MIXER_NONSTOP);
                                    if (mixerHandle == 0)
                                    {
                                        throw new InvalidOperationException(string.Format("Kan mixer stream niet aanmaken ({0}).", Bass.BASS_ErrorGetCode()));
                                    }
                                    // The WAV encoder is attached to the mixer channel, so each
                                    // block pulled with BASS_ChannelGetData is also written to the
                                    // output file; it is started before the first read.
                                    EncoderWAV EncodeStream = new EncoderWAV(mixerHandle);
                                    EncodeStream.OutputFile = tmpsilenceFilename;
                                    EncodeStream.Start(null, IntPtr.Zero, false);

                                    // length is in bytes for 100 ms of the mixer's format, for
                                    // example 17640 bytes for 16-bit stereo at 44100 Hz. The float
                                    // buffer holds length/4 floats, which is the same number of
                                    // bytes.
                                    int length = (int)Bass.BASS_ChannelSeconds2Bytes(mixerHandle, 0.10); // 100ms 
                                    float[] dataBuffer = new float[length / 4];

                                    // Chunks are read until the position reaches the wanted
                                    // length, so the file can exceed it by up to one chunk; 2500
                                    // ms takes about 25 reads.
                                    do
                                    {
                                        Bass.BASS_ChannelGetData(mixerHandle, dataBuffer, length);
                                    } while (Bass.BASS_ChannelBytes2Seconds(mixerHandle, Bass.BASS_ChannelGetPosition(mixerHandle)) < silenceTime.TotalSeconds);

                                    // Stopping the encoder ends the output file, and the mixer
                                    // handle is freed only afterwards.
                                    EncodeStream.Stop();
                                    Bass.BASS_StreamFree(mixerHandle);
                                    // Indien bestandsextensie .mp3 dan zo volgt nog een conversie naar .mp3.
                                    if (Path.GetExtension(pJobExecuteData.FilenameSource).IndexOf("mp3", StringComparison.OrdinalIgnoreCase) > -1)
                                    {
                                        // The MP3 branch depends on the source name's extension,
                                        // matched case-insensitively, so '.MP3' also qualifies.
                                        // After the converter runs, the file at the WAV path is
                                        // moved to the same name with .mp3, replacing any older
                                        // file, and the first file entry is pointed at it.
                                        ConvertAudioFormat audioConvert = new ConvertAudioFormat() { Format = FormatType.MP3, SourceFile = tmpsilenceFilename };
                                        try
                                        {
                                            audioConvert.Run();
                                            string silencemp3Filename = Path.Combine(Path.GetDirectoryName(tmpsilenceFilename),
                                                Path.GetFileNameWithoutExtension(tmpsilenceFilename) + ".mp3");

                                            if (File.Exists(silencemp3Filename))
                                            {
                                                File.Delete(silencemp3Filename);
                                            }
                                            File.Move(tmpsilenceFilename, silencemp3Filename);
                                            tmpsilenceFilename = silencemp3Filename;

                                            // Vervang in lijst zodat naar het vervangende bestand wordt verwezen.
                                            pJobExecuteData.Files.First().Value.TempFile = tmpsilenceFilename;
                                        }
                                        catch (Exception exc)
                                        {
                                            EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage | TypeEventMessage.Warning, string.Format("Kan stilte bestand niet converteren naar MP3. {0}", exc.Message));
                                            // A failed conversion clears the name, so no
                                            // destination receives a file.
                                            tmpsilenceFilename = null;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Any failure while building the silence, including a mixer
                                    // handle of 0, is logged and leaves nothing to copy.
                                    EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage | TypeEventMessage.Warning, string.Format("Kan stilte bestand niet aanmaken. {0}", ex.Message));
                                    tmpsilenceFilename = null;
                                }

                                // Nu kopieren.
                                if (tmpsilenceFilename != null)
                                {
                                    foreach (string file in pJobExecuteData.DestionationDirectoryAndFiles)
                                    {
                                        try
                                        {
                                            // Formateer benaming volgens instelling.
                                            string filename = GeneralFunctions.FormatName(Jobsetting, null, Path.GetFileName(file), pJobExecuteData.TimeExecute);
                                            // Each destination name goes through FormatName with
                                            // no source name. The directory is created if needed,
                                            // the copy overwrites an existing file, and the
                                            // placement message is sent once per successful
                                            // destination.
                                            string path = Path.GetDirectoryName(file);
                                            if (!Directory.Exists(path))
                                            {
                                                Directory.CreateDirectory(path);
                                            }
                                            File.Copy(tmpsilenceFilename, Path.Combine(path, filename), true);

                                            EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage,
                                               string.Format("Een stilte bestand van {0} sec is geplaatst in doel mappen", silenceTime.TotalSeconds));
                                        }
                                        catch (Exception ex)
                                        {
                                            EventMessageFromComponentEvent(this, TypeEventMessage.DiagnosticMessage | TypeEventMessage.Warning,
                                                string.Format("Kan stilte bestand '{0}' niet kopieren naar '{1}'. {2}",
                                                tmpsilenceFilename, file, ex.Message));

                                        }

                                    }
                                }

                                #endregion
                            }
                        }
                    }
                    // Processen stoppen hier.
                }
                else
                {
                    // For any action other than StopRunning, the failure text becomes the
                    // exception message.
                    throw new ExecuteComponentException(NotValidMessage);
                }
            }

        }

        /// <summary>
        /// Execute keeps no state that could be stopped, so Cancel does nothing.
        /// </summary>
        public void Cancel()
        {

        }

        /// <summary>
        /// True only after a failed check combined with the StopRunning action.
        /// </summary>
        public bool NotValid { get; private set; }
        /// <summary>
        /// Holds the text of the last failed check on this instance, and stays null until one
        /// fails.
        /// </summary>
        public string NotValidMessage { get; private set; }
    }
}
