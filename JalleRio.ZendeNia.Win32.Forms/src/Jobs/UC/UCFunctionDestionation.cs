/*
 * Edits the destination part of a job's settings: a list of up to 10 target folders plus optional
 * rename, format, bitrate, sample rate, channel and volume-gain choices, where each checkbox
 * enables its own input. SetControlsWithSection copies a DestionationSection into the controls,
 * and GetSectionData writes the control state back into the JobSettings' DestionationSection. The
 * bitrate and sample-rate combo boxes hold enum integer values as text, filled in the constructor,
 * so loading and saving both convert between that text and the enum values. ValidateChildren only
 * requires at least one folder.
 */
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using JalleRio.ZendeNia.Win32.Classes.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    public partial class UCFunctionDestionation : UserControl, IUserControlJobSettingsInput
    {
        /// <summary>
        /// Fills the bitrate and sample-rate lists from their enums, skipping the member named
        /// "unknown"; each item is the member's integer as text, so a member with value 128 appears
        /// as "128".
        /// </summary>
        public UCFunctionDestionation()
        {
            InitializeComponent();

            /*
             *       combobox bitrate
             */
            foreach (DestionationSection.AudioBitrate ar in Enum.GetValues(typeof(DestionationSection.AudioBitrate)))
            {
                // Matches the member name exactly and case-sensitively, so only a member spelled
                // "unknown" is left out.
                if (!ar.ToString().Equals("unknown"))
                {
                    // Stores plain digits because GetSectionData later turns this text back into
                    // the enum with int.Parse.
                    ComboboxDestionationBitrate.Items.Add(string.Format("{0}", ((int)ar).ToString()));
                }
            }
            /*
             *       combobox sample rate
             */
            foreach (DestionationSection.SampleRate ar in Enum.GetValues(typeof(DestionationSection.SampleRate)))
            {
                if (!ar.ToString().Equals("unknown"))
                {
                    ComboboxDestionationSampleRate.Items.Add(string.Format("{0}", ((int)ar).ToString()));
                }
            }
            // combobox bitrate    first item select
            if (ComboboxDestionationBitrate.Items.Count > 0)
            {
                // Starts with an item selected so that the combo's Text is a number rather than
                // empty text when GetSectionData parses it.
                ComboboxDestionationBitrate.SelectedIndex = 0;
            }
            // combobox sample rate    first item select
            if (ComboboxDestionationSampleRate.Items.Count > 0)
            {
                ComboboxDestionationSampleRate.SelectedIndex = 0;
            }
            /*
             *    combobox audioformat    first item select
             */
            ComboboxDestionationAudioFormat.SelectedIndex = 0;

            /*
             *    channels
             */
            comboboxChannels.SelectedIndex = 0;
            /*
             *      alles leeg maken...
             */
            ListBoxDestionationDirectorys.Items.Clear();

            // Clearing the list removes the designer's placeholder entries "1" to "10". With
            // nothing selected, Modify and Delete start disabled.
            FormsFunctions.LinkLabelEnableDisable(LinkLabelDestionationModify, false);
            FormsFunctions.LinkLabelEnableDisable(LinkLabelDestionationDelete, false);
        }

        /// <summary>
        /// Also called directly with null arguments after each list edit to resync the links.
        /// Modify and Delete are enabled only while an entry is selected.
        /// </summary>
        private void ListBoxDestionationDirectorys_SelectedIndexChanged(object sender, EventArgs e)
        {
            FormsFunctions.LinkLabelEnableDisable(LinkLabelDestionationModify, ListBoxDestionationDirectorys.SelectedIndex != -1);
            FormsFunctions.LinkLabelEnableDisable(LinkLabelDestionationDelete, ListBoxDestionationDirectorys.SelectedIndex != -1);
        }

        private void LinkLabelDestionationAdd_Click(object sender, EventArgs e)
        {
            string fname;
            // Caps the list at 10 folders before the dialog is shown.
            if (ListBoxDestionationDirectorys.Items.Count >= 10)
            {
                MessageBox.Show(this, "Maximaal 10 doel lokaties mogen worden .", "Fout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            FolderBrowserDialog fbd = new FolderBrowserDialog()
            {
                Description = "Selecteer doel lokatie",
                ShowNewFolderButton = true
            };

            if (fbd.ShowDialog(this) == DialogResult.OK)
            {
                fname = fbd.SelectedPath;
                // Duplicates are found by exact string equality, so the same path is added only
                // once.
                if (!ListBoxDestionationDirectorys.Items.Contains(fname))
                {
                    ListBoxDestionationDirectorys.Items.Add(fname);
                }
            }
            // Resyncs the links, since adding does not change the current selection.
            ListBoxDestionationDirectorys_SelectedIndexChanged(null, null);
        }

        private void LinkLabelDestionationModify_Click(object sender, EventArgs e)
        {
            if (ListBoxDestionationDirectorys.SelectedIndex == -1)
            {
                return;
            }
            // The entry's text is used as the folder path.
            string fname = ListBoxDestionationDirectorys.Items[ListBoxDestionationDirectorys.SelectedIndex].ToString();
            if (string.IsNullOrEmpty(fname))
            {
                return;
            }

            FolderBrowserDialog fbd = new FolderBrowserDialog()
            {
                Description = "Selecteer een doel lokatie",
                ShowNewFolderButton = true
            };
            // Preselects the old folder in the dialog only if it still exists on disk.
            if (Directory.Exists(fname))
            {
                fbd.SelectedPath = fname;
            }
            if (fbd.ShowDialog(this) == DialogResult.OK)
            {
                // A path already held by another entry drops the selected entry instead of
                // renaming it, so no path appears twice.
                if (fbd.SelectedPath == fname || !ListBoxDestionationDirectorys.Items.Contains(fbd.SelectedPath))
                {
                    // Replacing the entry in place keeps its position in the list.
                    ListBoxDestionationDirectorys.Items[ListBoxDestionationDirectorys.SelectedIndex] = fbd.SelectedPath;
                }
                else
                {
                    ListBoxDestionationDirectorys.Items.RemoveAt(ListBoxDestionationDirectorys.SelectedIndex);
                }
            }
            // Resyncs the links after a replace or a removal.
            ListBoxDestionationDirectorys_SelectedIndexChanged(null, null);
        }

        private void LinkLabelDestionationDelete_Click(object sender, EventArgs e)
        {
            if (ListBoxDestionationDirectorys.SelectedIndex == -1)
            {
                return;
            }
            // Removes only the selected entry; with no selection the method has already returned.
            ListBoxDestionationDirectorys.Items.RemoveAt(ListBoxDestionationDirectorys.SelectedIndex);
            ListBoxDestionationDirectorys_SelectedIndexChanged(null, null);
        }

        private void CheckBoxRenameFilename_CheckedChanged(object sender, EventArgs e)
        {
            EditBoxDestionationRenameFilename.Enabled = CheckBoxRenameFilename.Checked;
            // The watermark marks the name as required only while renaming is switched on.
            EditBoxDestionationRenameFilename.WatermarkText = CheckBoxRenameFilename.Checked ? "<Verplicht veld>" : string.Empty;
        }

        private void CheckBoxConvertAudioFormat_CheckedChanged(object sender, EventArgs e)
        {
            ComboboxDestionationAudioFormat.Enabled = CheckBoxConvertAudioFormat.Checked;
        }

        private void CheckBoxConvertBitRate_CheckedChanged(object sender, EventArgs e)
        {
            ComboboxDestionationBitrate.Enabled = CheckBoxConvertBitRate.Checked;
        }

        private void CheckBoxConvertSampleRate_CheckedChanged(object sender, EventArgs e)
        {
            ComboboxDestionationSampleRate.Enabled = CheckBoxConvertSampleRate.Checked;
        }

        private void CheckBoxOptimalVolume_CheckedChanged(object sender, EventArgs e)
        {
            // The gain value and the audio-design option only apply when optimizing, so both
            // follow this checkbox.
            NumericUpDownDestionationVolume.Enabled = CheckBoxOptimalVolume.Checked;
            CheckBoxOptimalVolumeAlsoDesign.Enabled = CheckBoxOptimalVolume.Checked;
        }

        private void CheckBoxChannels_CheckedChanged(object sender, EventArgs e)
        {
            comboboxChannels.Enabled = CheckBoxChannels.Checked;
        }

        /// <summary>
        /// Does not validate the child controls; it checks only the folder count. Clearing first
        /// removes an earlier error icon once the list is no longer empty, and the error is shown
        /// next to labelX1.
        /// </summary>
        public override bool ValidateChildren()
        {
            errorProvider1.Clear();
            // minimaal één doel lokatie
            if (ListBoxDestionationDirectorys.Items.Count == 0)
            {
                errorProvider1.SetError(labelX1, "Er moet minimaal één doel lokatie worden opgegeven.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// The getter builds a new list on each call, so changing the returned list does not change
        /// the control. The setter replaces all entries.
        /// </summary>
        public List<string> DestionationDirectory
        {
            get
            {
                List<string> strings = new List<string>();
                foreach (string s in ListBoxDestionationDirectorys.Items)
                {
                    strings.Add(s);
                }
                return strings;
            }
            set
            {
                ListBoxDestionationDirectorys.Items.Clear();
                foreach (string s in value)
                {
                    ListBoxDestionationDirectorys.Items.Add(s);
                }
            }
        }

        /// <summary>
        /// Has no body; the constructor already sets the defaults for a new job.
        /// </summary>
        public void InitControlsForNewJob()
        {
        }

        /// <summary>
        /// Wraps the job's destination section so that both overloads share one loading path.
        /// </summary>
        public void SetControlsWithSection(JobSettings pJobSettings)
        {
            SetControlsWithSection(new ISection[] { pJobSettings.DestionationSection });
        }

        public void SetControlsWithSection(ISection[] pSection)
        {
            // Only the first element is read, and the cast throws if it is not a
            // DestionationSection.
            DestionationSection ds = (DestionationSection)pSection[0];

            ListBoxDestionationDirectorys.Items.Clear();
            foreach (string dir in ds.DestionationDirectories)
            {
                ListBoxDestionationDirectorys.Items.Add(dir);
            }

            // Setting Checked raises CheckedChanged, so each loaded flag also enables or disables
            // its input.
            CheckBoxRenameFilename.Checked = ds.RenameAudioFileEnabled;
            EditBoxDestionationRenameFilename.Text = ds.RenameAudioFile;

            CheckBoxConvertAudioFormat.Checked = ds.AudioFormatEnabled;

            // Any format other than MP3 is shown as WAV.
            if (ds.Audioformat == DestionationSection.AudioFormat.MP3)
            {
                ComboboxDestionationAudioFormat.SelectedIndex = ComboboxDestionationAudioFormat.Items.IndexOf("MP3");
            }
            else
            {
                ComboboxDestionationAudioFormat.SelectedIndex = ComboboxDestionationAudioFormat.Items.IndexOf("WAV");
            }

            CheckBoxConvertBitRate.Checked = ds.AudioBitrateEnabled;
            string bit = string.Format("{0}", ((int)ds.Audiobitrate).ToString());
            // A bitrate that is not in the list, such as the skipped "unknown" member, falls back
            // to the first item.
            ComboboxDestionationBitrate.SelectedIndex = ComboboxDestionationBitrate.Items.Contains(bit) ? ComboboxDestionationBitrate.Items.IndexOf(bit) : 0;

            CheckBoxConvertSampleRate.Checked = ds.AudioSampleRateEnabled;
            string sample = string.Format("{0}", ((int)ds.AudioSampleRate).ToString());
            ComboboxDestionationSampleRate.SelectedIndex = ComboboxDestionationSampleRate.Items.Contains(sample) ? ComboboxDestionationSampleRate.Items.IndexOf(sample) : 0;

            CheckBoxChannels.Checked = ds.ChannelEnabled;
            // A channel value other than these three leaves the earlier selection in place.
            if (ds.Channel == DestionationSection.Channels.Auto)
            {
                comboboxChannels.SelectedIndex = 0;
            }
            else if (ds.Channel == DestionationSection.Channels.Stereo)
            {
                comboboxChannels.SelectedIndex = comboboxChannels.Items.IndexOf("Stereo");
            }
            else if (ds.Channel == DestionationSection.Channels.Mono)
            {
                comboboxChannels.SelectedIndex = comboboxChannels.Items.IndexOf("Mono");
            }

            CheckBoxOptimalVolume.Checked = ds.AudioVolumneGainEnabled;
            // NumericUpDown throws if the value is outside the designer's range of -60 to 60.
            NumericUpDownDestionationVolume.Value = ds.AudioVolumeGain;
            CheckBoxOptimalVolumeAlsoDesign.Checked = ds.AudioVolumeGainAlsoDesign;
        }

        public void GetSectionData(ref JobSettings pJobSettings)
        {
            // Replaces the stored folders in their list order, so folders removed here are also
            // removed from the settings.
            pJobSettings.DestionationSection.DestionationDirectories.Clear();
            foreach (string dir in ListBoxDestionationDirectorys.Items)
            {
                pJobSettings.DestionationSection.DestionationDirectories.Add(dir);
            }

            pJobSettings.DestionationSection.RenameAudioFileEnabled = CheckBoxRenameFilename.Checked;
            pJobSettings.DestionationSection.RenameAudioFile = EditBoxDestionationRenameFilename.Text;

            pJobSettings.DestionationSection.AudioFormatEnabled = CheckBoxConvertAudioFormat.Checked;
            // Any selection other than MP3 is saved as Wave, matching the loading rule.
            if (ComboboxDestionationAudioFormat.Text == "MP3")
            {
                pJobSettings.DestionationSection.Audioformat = DestionationSection.AudioFormat.MP3;
            }
            else
            {
                pJobSettings.DestionationSection.Audioformat = DestionationSection.AudioFormat.Wave;
            }

            pJobSettings.DestionationSection.AudioBitrateEnabled = CheckBoxConvertBitRate.Checked;
            // Parses the selected digits and casts them to the enum; this needs a selected item,
            // which the constructor and the loading code ensure.
            pJobSettings.DestionationSection.Audiobitrate = (DestionationSection.AudioBitrate)int.Parse(ComboboxDestionationBitrate.Text);

            pJobSettings.DestionationSection.AudioSampleRateEnabled = CheckBoxConvertSampleRate.Checked;
            pJobSettings.DestionationSection.AudioSampleRate = (DestionationSection.SampleRate)int.Parse(ComboboxDestionationSampleRate.Text);

            pJobSettings.DestionationSection.ChannelEnabled = CheckBoxChannels.Checked;
            // The first entry, "Volgens het bronbestand", falls through to Auto, as does any other
            // text.
            if (comboboxChannels.Text == "Stereo")
            {
                pJobSettings.DestionationSection.Channel = DestionationSection.Channels.Stereo;
            }
            else if (comboboxChannels.Text == "Mono")
            {
                pJobSettings.DestionationSection.Channel = DestionationSection.Channels.Mono;
            }
            else
            {
                pJobSettings.DestionationSection.Channel = DestionationSection.Channels.Auto;
            }

            pJobSettings.DestionationSection.AudioVolumneGainEnabled = CheckBoxOptimalVolume.Checked;
            // The decimal value becomes an int; with the control's whole-number steps this is an
            // integer from -60 to 60.
            pJobSettings.DestionationSection.AudioVolumeGain = (int)NumericUpDownDestionationVolume.Value;
            pJobSettings.DestionationSection.AudioVolumeGainAlsoDesign = CheckBoxOptimalVolumeAlsoDesign.Checked;
        }

        public void HideControls(string[] pControlsToHide)
        {
            // Passes this control's own Controls collection together with the names of the
            // controls to hide.
            StaticFunctionsUserControlInput.HideControls(Controls, pControlsToHide);
        }

        public void ChangeLabels(Dictionary<string, string> pChangeLabels)
        {
            // Passes this control's Controls collection together with the map of new label texts.
            StaticFunctionsUserControlInput.ChangeLabels(Controls, pChangeLabels);
        }

        public FormJob FormJobObject { get; set; }
    }
}
