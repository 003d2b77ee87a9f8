/*
 * Binds a job's audio design settings to this input panel. SetControlsWithSection loads a section
 * into the radio buttons and numeric fields, converting stored millisecond values to seconds, and
 * GetSectionData writes the user's choices back into that same section object and stores it on the
 * job settings. The dialog behind the link can replace the held section between those two calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using JalleRio.ZendeNia.Win32.Classes.Forms;
using JalleRio.ZendeNia.Lib;
using JalleRio.ZendeNia.Win32.Forms.Jobs.AudioDesign;

namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    public partial class UCFunctionAudioDesign : UserControl, IUserControlJobSettingsInput
    {
        /// <summary>
        /// Holds the section being edited. After SetControlsWithSection it is the caller's own
        /// object, so GetSectionData changes it in place.
        /// </summary>
        private AudioDesignSection _audioDesign = new AudioDesignSection();
        private string _jobdescription;

        public UCFunctionAudioDesign()
        {
            InitializeComponent();
            // No checked change on this radio button happens during InitializeComponent, so the
            // link's enabled state is set by hand here. With the default choice of not designing,
            // the link starts disabled.
            this.RadioButtonDesignAudio_CheckedChanged(this, null);
        }

        public override bool ValidateChildren()
        {
            return true;
        }

        private void LabelLinkSetAudioDesign_Click(object sender, EventArgs e)
        {
            FormAudioDesign frm = new FormAudioDesign(this._jobdescription);
            frm.AudioDesign = _audioDesign;
            // The held section is only replaced when the dialog closes with OK. On cancel, the
            // current section stays as it was.
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                _audioDesign = frm.AudioDesign;
            }
        }

        private void RadioButtonDesignAudio_CheckedChanged(object sender, EventArgs e)
        {
            FormsFunctions.LinkLabelEnableDisable(LabelLinkSetAudioDesign, RadioButtonDesignAudio.Checked);
        }

        public string Jobdescription
        {
            get
            {
                return _jobdescription;
            }
            set
            {
                _jobdescription = value;
            }
        }

        public void InitControlsForNewJob()
        {
        }

        public void SetControlsWithSection(JobSettings pJobSettings)
        {
            SetControlsWithSection(new ISection[] { pJobSettings.AudioDesignSection });
        }

        public void SetControlsWithSection(ISection[] pSection)
        {
            AudioDesignSection s;
            // Only the first array element is read, and it must be an AudioDesignSection or the
            // cast throws.
            s = (AudioDesignSection)pSection[0];

            _audioDesign = s;

            if (s.AudioDesignMode == AudioDesignMode.DoNotDesign)
            {
                RadioButtonDoNotDesign.Checked = true;
            }
            else if (s.AudioDesignMode == AudioDesignMode.SplitAudioItems)
            {
                RadioButtonSplitAudio.Checked = true;
            }
            else
            {
                RadioButtonDesignAudio.Checked = true;
            }

            NumericUpDownAudioDesignSplitThreshold.Value = (decimal)s.Threshold;
            // Stored values are milliseconds and the controls show seconds. For example, 50 ms
            // shows as 0.05. The controls reject values above 9.9 seconds.
            NumericUpDownAudioDesignSplitAttackTime.Value = Convert.ToDecimal(s.AttackTime) / 1000;
            NumericUpDownAudioDesignSplitReleaseTime.Value = Convert.ToDecimal(s.ReleaseTime) / 1000;
            NumericUpDownAudioDesignSplitMinItemDuration.Value = Convert.ToDecimal(s.MinItemDuration) / 1000;
            // The checkbox means remove silence, so it is the inverse of KeepSilence.
            CheckBoxRemoveSilence.Checked = (s.KeepSilence == false);
        }

        public void GetSectionData(ref JobSettings pJobSettings)
        {

            if (RadioButtonDoNotDesign.Checked)
            {
                _audioDesign.AudioDesignMode = AudioDesignMode.DoNotDesign;
            }
            else if (RadioButtonSplitAudio.Checked)
            {
                _audioDesign.AudioDesignMode = AudioDesignMode.SplitAudioItems;
            }
            else
            {
                _audioDesign.AudioDesignMode = AudioDesignMode.DesignAudio;
            }

            // The (int) cast truncates any fraction of the decibel value toward zero.
            _audioDesign.Threshold = (int)NumericUpDownAudioDesignSplitThreshold.Value;
            // Converts seconds back to milliseconds. For example, 0.05 becomes 50, and
            // Convert.ToInt32 rounds any fraction that is left.
            _audioDesign.AttackTime = Convert.ToInt32(NumericUpDownAudioDesignSplitAttackTime.Value * 1000);
            _audioDesign.ReleaseTime = Convert.ToInt32(NumericUpDownAudioDesignSplitReleaseTime.Value * 1000);
            _audioDesign.MinItemDuration = Convert.ToInt32(NumericUpDownAudioDesignSplitMinItemDuration.Value * 1000);
            _audioDesign.KeepSilence = (CheckBoxRemoveSilence.Checked == false);
            pJobSettings.AudioDesignSection = _audioDesign;
        }

        public void HideControls(string[] pControlsToHide)
        {
            StaticFunctionsUserControlInput.HideControls(this.Controls, pControlsToHide);
        }

        public void ChangeLabels(Dictionary<string, string> pChangeLabels)
        {
            StaticFunctionsUserControlInput.ChangeLabels(this.Controls, pChangeLabels);
        }

        public FormJob FormJobObject { get; set; }

        private void labelX13_Click(object sender, EventArgs e)
        {
            Lib.Website.GoToWebsiteJalleRioWithId(215);
        }
    }
}
