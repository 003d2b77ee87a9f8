/*
 * A modal dialog edits one AudioDesignSection made of seven audio slots: opener, after header,
 * background, between items, before latest item, footer and closer. Each slot has a file path, and
 * every slot except background also has a mix-point flag and a mix time. The AudioDesign setter
 * copies the section into the controls, converting milliseconds to seconds. ButtonOK_Click does
 * the reverse: it builds a new AudioFileDesign for each slot from the controls and stores it back
 * into that same section. The setter must run before OK is pressed or the advanced link is
 * clicked, because both dereference _audioDesign.
 */
using DevComponents.DotNetBar;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.General;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using JalleRio.ZendeNia.Win32.Forms.Info;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace JalleRio.ZendeNia.Win32.Forms.Jobs.AudioDesign
{
    public partial class FormAudioDesign : Office2007Form
    {
        /// <summary>
        /// Holds the section passed in through AudioDesign; OK writes the edited slots back into
        /// this same object, so the caller sees the changes through its own reference.
        /// </summary>
        private AudioDesignSection _audioDesign;
        private readonly string _jobdescription;

        public FormAudioDesign(string JobDescription)
        {
            // Kept only so the syntax info window opened by LabelLinkSetAudioDesign_Click can be
            // given the job description.
            _jobdescription = JobDescription;
            InitializeComponent();
            // The advanced link starts hidden in the designer. It only becomes visible in the
            // Professional edition when the license carries the Broadcaster flag.
            bool BroadcasterFunctionalityIsActive;
            if(ApplicationConfiguration.RunningEdition == Lib.General.Enums.EditionsEnum.Professional)
            {
                BroadcasterFunctionalityIsActive = ApplicationConfiguration.License.FeatureSetting.HasFlag(FeatureSettingsEnum.Broadcaster);
            }
            else
            {
                BroadcasterFunctionalityIsActive = false;
            }

            labelXAdvancedBeforeLatestItem.Visible = BroadcasterFunctionalityIsActive;
        }

        private void ButtonSelectFileOpener_Click(object sender, EventArgs e) => SelectFile(TextBoxOpener);

        private void ButtonSelectFileAfterFirstitem_Click(object sender, EventArgs e) => SelectFile(TextBoxAfterHeader);

        private void ButtonSelectFileBackground_Click(object sender, EventArgs e) => SelectFile(TextBoxBackground);

        private void ButtonSelectFileBetweenItems_Click(object sender, EventArgs e) => SelectFile(TextBoxBetweenItems);

        private void ButtonSelectFileBeforeLatestItem_Click(object sender, EventArgs e) => SelectFile(TextBoxBeforeLatestItem);

        private void buttonX1_Click(object sender, EventArgs e) => SelectFile(TextBoxBeforeFooter);

        private void ButtonSelectFileCloser_Click(object sender, EventArgs e) => SelectFile(TextBoxCloser);

        private void SelectFile(DevComponents.DotNetBar.Controls.TextBoxX TextBox)
        {
            // CheckFileExists is false, so a name that does not exist yet is still accepted, while
            // CheckPathExists still requires its folder to exist.
            OpenFileDialog ofd = new OpenFileDialog
            {
                Filter = "Audiovormgeving audio bestanden|*.mp3;*.wav;*.flac|Alle bestanden (*.*)|*.*",
                CheckFileExists = false,
                CheckPathExists = true,
                Title = "Selecteer een audiobestand."
            };
            // The dialog is pre-filled only when the box already names an existing file; an empty
            // or stale path opens the dialog without a preselection.
            if (TextBox.Text != string.Empty && File.Exists(TextBox.Text))
            {
                ofd.FileName = TextBox.Text;
            }
            // If the dialog is cancelled, the text box keeps its previous value.
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                TextBox.Text = ofd.FileName;
            }
        }

        /// <summary>
        /// Each mix-time field is usable only while its checkbox is ticked; the designer starts all
        /// of them disabled and unchecked.
        /// </summary>
        private void CheckBoxUseMixPointOpener_CheckedChanged(object sender, EventArgs e) => NumericUpDownOpener.Enabled = CheckBoxUseMixPointOpener.Checked;

        private void CheckBoxMixPointAfterFirstItem_CheckedChanged(object sender, EventArgs e) => NumericUpDownAfterHeader.Enabled = CheckBoxMixPointAfterHeader.Checked;

        private void CheckBoxMixPointBetweenItems_CheckedChanged(object sender, EventArgs e) => NumericUpDownBetweenItems.Enabled = CheckBoxMixPointBetweenItems.Checked;

        private void CheckBoxMixPointBeforeLatestItem_CheckedChanged(object sender, EventArgs e) => NumericUpDownBeforeLatestItem.Enabled = CheckBoxMixPointBeforeLatestItem.Checked;

        private void CheckBoxMixPointBeforeFooter_CheckedChanged(object sender, EventArgs e) => NumericUpDownBeforeFooter.Enabled = CheckBoxMixPointBeforeFooter.Checked;

        private void CheckBoxMixPointCloser_CheckedChanged(object sender, EventArgs e) => NumericUpDownCloser.Enabled = CheckBoxMixPointCloser.Checked;

        /// <summary>
        /// The remove links clear the path and untick the mix point, which disables the mix-time
        /// field through CheckedChanged. The numeric value itself is left unchanged and is still
        /// saved on OK.
        /// </summary>
        private void LabelLinkRemoveOpener_Click(object sender, EventArgs e)
        {
            TextBoxOpener.Text = string.Empty;
            CheckBoxUseMixPointOpener.Checked = false;
        }

        private void LabelLinkRemoveAfterFirstItem_Click(object sender, EventArgs e)
        {
            TextBoxAfterHeader.Text = string.Empty;
            CheckBoxMixPointAfterHeader.Checked = false;
        }

        /// <summary>
        /// The background slot has no mix point, so only its path is cleared.
        /// </summary>
        private void LabelLinkRemovebackground_Click(object sender, EventArgs e) => TextBoxBackground.Text = string.Empty;

        private void LabelLinkRemoveBetweenitems_Click(object sender, EventArgs e)
        {
            TextBoxBetweenItems.Text = string.Empty;
            CheckBoxMixPointBetweenItems.Checked = false;
        }

        private void LabelLinkRemoveBeforeLatestItem_Click(object sender, EventArgs e)
        {
            TextBoxBeforeLatestItem.Text = string.Empty;
            CheckBoxMixPointBeforeLatestItem.Checked = false;
        }

        private void labelX9_Click(object sender, EventArgs e)
        {
            TextBoxBeforeFooter.Text = string.Empty;
            CheckBoxMixPointBeforeFooter.Checked = false;
        }

        private void LabelLinkRemoveCloser_Click(object sender, EventArgs e)
        {
            TextBoxCloser.Text = string.Empty;
            CheckBoxMixPointCloser.Checked = false;
        }

        public AudioDesignSection AudioDesign
        {
            get => _audioDesign;
            set
            {
                _audioDesign = value;
                // opener
                TextBoxOpener.Text = _audioDesign.AudioFileOpen.AudioFile;
                // The checkbox is set before the value so that its CheckedChanged handler enables
                // the field when MixPoint is true. The event fires only when Checked actually
                // changes from the unchecked designer state.
                CheckBoxUseMixPointOpener.Checked = _audioDesign.AudioFileOpen.MixPoint;
                // MixTime is in milliseconds and the field shows seconds with one decimal, so 2500
                // becomes 2.5. The field only accepts 0 to 60, so a MixTime outside 0..60000 makes
                // NumericUpDown.Value throw.
                NumericUpDownOpener.Value = Convert.ToDecimal(_audioDesign.AudioFileOpen.MixTime) / 1000;
                // after header
                TextBoxAfterHeader.Text = _audioDesign.AudioFileAfterHeader.AudioFile;
                CheckBoxMixPointAfterHeader.Checked = _audioDesign.AudioFileAfterHeader.MixPoint;
                NumericUpDownAfterHeader.Value = Convert.ToDecimal(_audioDesign.AudioFileAfterHeader.MixTime) / 1000;
                // background
                TextBoxBackground.Text = _audioDesign.AudioFileBackground.AudioFile;
                // between items
                TextBoxBetweenItems.Text = _audioDesign.AudioFileBetweenItems.AudioFile;
                CheckBoxMixPointBetweenItems.Checked = _audioDesign.AudioFileBetweenItems.MixPoint;
                NumericUpDownBetweenItems.Value = Convert.ToDecimal(_audioDesign.AudioFileBetweenItems.MixTime) / 1000;
                // before latest item
                TextBoxBeforeLatestItem.Text = _audioDesign.AudioFileBeforeLatestItem.AudioFile;
                CheckBoxMixPointBeforeLatestItem.Checked = _audioDesign.AudioFileBeforeLatestItem.MixPoint;
                NumericUpDownBeforeLatestItem.Value = Convert.ToDecimal(_audioDesign.AudioFileBeforeLatestItem.MixTime) / 1000;
                // footer / before closure
                TextBoxBeforeFooter.Text = _audioDesign.AudioFileFooter.AudioFile;
                CheckBoxMixPointBeforeFooter.Checked = _audioDesign.AudioFileFooter.MixPoint;
                NumericUpDownBeforeFooter.Value = Convert.ToDecimal(_audioDesign.AudioFileFooter.MixTime) / 1000;
                // closure
                TextBoxCloser.Text = _audioDesign.AudioFileCloser.AudioFile;
                CheckBoxMixPointCloser.Checked = _audioDesign.AudioFileCloser.MixPoint;
                // The closer field is limited to -60 to 0 seconds, so its MixTime must lie between
                // -60000 and 0. For example, -1500 shows as -1.5.
                NumericUpDownCloser.Value = Convert.ToDecimal(_audioDesign.AudioFileCloser.MixTime) / 1000;
            }
        }

        /// <summary>
        /// Buttoncancel has DialogResult Cancel, so ShowDialog returns Cancel and _audioDesign is
        /// left as it was.
        /// </summary>
        private void Buttoncancel_Click(object sender, EventArgs e) => Close();

        /// <summary>
        /// Every slot is replaced by a new AudioFileDesign that carries over only the Description
        /// of the old one. Any property not listed in an initializer takes whatever the new object
        /// defaults to. Seconds are converted back to milliseconds, and Convert.ToInt32 rounds, so
        /// 2.5 becomes 2500.
        /// </summary>
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // opener
            _audioDesign.AudioFileOpen = new AudioFileDesign(_audioDesign.AudioFileOpen.Description)
            {
                AudioFile = TextBoxOpener.Text,
                MixPoint = CheckBoxUseMixPointOpener.Checked,
                MixTime = Convert.ToInt32(NumericUpDownOpener.Value * 1000)
            };
            // after header
            _audioDesign.AudioFileAfterHeader = new AudioFileDesign(_audioDesign.AudioFileAfterHeader.Description)
            {
                AudioFile = TextBoxAfterHeader.Text,
                MixPoint = CheckBoxMixPointAfterHeader.Checked,
                MixTime = Convert.ToInt32(NumericUpDownAfterHeader.Value * 1000)
            };
            // background
            _audioDesign.AudioFileBackground = new AudioFileDesign(_audioDesign.AudioFileBackground.Description)
            {
                AudioFile = TextBoxBackground.Text
            };
            // between items
            _audioDesign.AudioFileBetweenItems = new AudioFileDesign(_audioDesign.AudioFileBetweenItems.Description)
            {
                AudioFile = TextBoxBetweenItems.Text,
                MixPoint = CheckBoxMixPointBetweenItems.Checked,
                MixTime = Convert.ToInt32(NumericUpDownBetweenItems.Value * 1000)
            };
            // before latest item
            var forceAudioInsertedEnabled = _audioDesign.AudioFileBeforeLatestItem.ForceAudioInsertedEnabled;
            // The force-insert settings are read from the old before-latest-item object before it
            // is replaced. Otherwise the new object would lose the values edited through the
            // advanced settings link.
            var forceAudioInsertedMinimalTime = _audioDesign.AudioFileBeforeLatestItem.ForceAudioInsertedMinimalTime;
            var forceAudioInsertedMaximalTime = _audioDesign.AudioFileBeforeLatestItem.ForceAudioInsertedMaximalTime;
            _audioDesign.AudioFileBeforeLatestItem = new AudioFileDesign(_audioDesign.AudioFileBeforeLatestItem.Description)
            {
                AudioFile = TextBoxBeforeLatestItem.Text,
                MixPoint = CheckBoxMixPointBeforeLatestItem.Checked,
                MixTime = Convert.ToInt32(NumericUpDownBeforeLatestItem.Value * 1000),
                ForceAudioInsertedEnabled = forceAudioInsertedEnabled,
                ForceAudioInsertedMinimalTime = forceAudioInsertedMinimalTime,
                ForceAudioInsertedMaximalTime = forceAudioInsertedMaximalTime,
            };
            // footer / before clousure
            _audioDesign.AudioFileFooter = new AudioFileDesign(_audioDesign.AudioFileFooter.Description)
            {
                AudioFile = TextBoxBeforeFooter.Text,
                MixPoint = CheckBoxMixPointBeforeFooter.Checked,
                MixTime = Convert.ToInt32(NumericUpDownBeforeFooter.Value * 1000)
            };
            // closure
            _audioDesign.AudioFileCloser = new AudioFileDesign(_audioDesign.AudioFileCloser.Description)
            {
                AudioFile = TextBoxCloser.Text,
                MixPoint = CheckBoxMixPointCloser.Checked,
                MixTime = Convert.ToInt32(NumericUpDownCloser.Value * 1000)
            };
            // ButtonOK has DialogResult OK, so the caller's ShowDialog returns OK after this
            // close.
            Close();
        }

        private void LabelLinkSetAudioDesign_Click(object sender, EventArgs e)
        {
            // Shown without blocking, with this form as its owner, so the user can keep editing
            // paths while the syntax info is open.
            FormFileSyntaxInfo info = new FormFileSyntaxInfo(_jobdescription);
            info.Show(this);
        }

        private void labelXAdvancedBeforeLatestItem_Click(object sender, EventArgs e)
        {
            // (advanced) settings for the Audio file insertion at the point before the last (latest) item
            AudioFileDesign settings = _audioDesign.AudioFileBeforeLatestItem;
            // The using block disposes the advanced form once its modal dialog returns. Any change
            // accepted there is carried into the final section by ButtonOK_Click, which copies the
            // three force-insert values into the new object.
            using (FormAdvancedSettings advSetForm = new FormAdvancedSettings(settings))
            {
                advSetForm.StartPosition = FormStartPosition.CenterParent;
                if (advSetForm.ShowDialog(this) == DialogResult.OK)
                {
                    // only the changed values have to be 'transfered' to the original setting
                    _audioDesign.AudioFileBeforeLatestItem.ForceAudioInsertedEnabled = settings.ForceAudioInsertedEnabled;
                    _audioDesign.AudioFileBeforeLatestItem.ForceAudioInsertedMinimalTime = settings.ForceAudioInsertedMinimalTime;
                    _audioDesign.AudioFileBeforeLatestItem.ForceAudioInsertedMaximalTime = settings.ForceAudioInsertedMaximalTime;
                }
            }
        }
    }
}
