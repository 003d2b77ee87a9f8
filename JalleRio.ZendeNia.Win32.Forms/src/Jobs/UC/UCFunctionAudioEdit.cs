/*
 * Edits the trim settings held in a job's AudioDesignSection: whether silence is cut at the start
 * and end, the dB thresholds below which sound counts as silence, and the seconds of silence added
 * back afterwards. SetControlsWithSection copies the section into the controls, and GetSectionData
 * writes them back into the same section object. The four inputs start disabled, and only the
 * checkbox's CheckedChanged handler enables them.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    /// <summary>
    /// Dit is de bedieningsinterface voor 'audio bewerken': stilte aan begin en einde van het
    /// audiobestand wegknippen (trimmen) en daarna een vaste stilte toevoegen.
    /// </summary>
    public class UCFunctionAudioEdit : UCBase, IUserControlJobSettingsInput
    {
        private LabelX labelX7;
        private JalleRio.Lib.UserControls.Drawing.Line line1;
        private CheckBoxX CheckBoxTrimEnabled;
        private LabelX labelX1;
        private IntegerInput IntegerInputThresholdDbBegin;
        private LabelX labelX2;
        private NumericUpDown NumericUpDownSilenceBegin;
        private LabelX labelX3;
        private IntegerInput IntegerInputThresholdDbEnd;
        private LabelX labelX4;
        private NumericUpDown NumericUpDownSilenceEnd;
        private LabelX labelX5;

        public UCFunctionAudioEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The values are still saved by GetSectionData while the inputs are disabled.
        /// </summary>
        private void CheckBoxTrimEnabled_CheckedChanged(object sender, EventArgs e)
        {
            this.IntegerInputThresholdDbBegin.Enabled = this.CheckBoxTrimEnabled.Checked;
            this.NumericUpDownSilenceBegin.Enabled = this.CheckBoxTrimEnabled.Checked;
            this.IntegerInputThresholdDbEnd.Enabled = this.CheckBoxTrimEnabled.Checked;
            this.NumericUpDownSilenceEnd.Enabled = this.CheckBoxTrimEnabled.Checked;
        }

        #region IUserControlJobSettingsInput

        /// <summary>
        /// Nothing is reset here, so the designer defaults remain: trimming off, thresholds of -45
        /// dB and -80 dB, and 0 seconds of silence.
        /// </summary>
        public new void InitControlsForNewJob()
        {
        }

        public new void SetControlsWithSection(JobSettings pJobSettings)
        {
            // Wraps the job's section in an array so the template overload does the work.
            this.SetControlsWithSection(new ISection[] { pJobSettings.AudioDesignSection });
        }

        public void SetControlsWithSection(ISection[] pSection)
        {
            // Only the first element is read, and it is cast directly, so it must be an
            // AudioDesignSection or the cast throws.
            AudioDesignSection iAudioDesignSection = (AudioDesignSection)pSection[0];
            // Setting Checked raises CheckedChanged only when the value changes, which enables the
            // inputs for a job with trimming on. A false value leaves them disabled.
            this.CheckBoxTrimEnabled.Checked = iAudioDesignSection.TrimEnabled;
            this.IntegerInputThresholdDbBegin.Value = iAudioDesignSection.TrimThresholdDbBegin;
            this.IntegerInputThresholdDbEnd.Value = iAudioDesignSection.TrimThresholdDbEnd;
            // The value is clamped to 0..Maximum (10) because NumericUpDown.Value throws outside
            // its range. For example, 12.5 becomes 10 and -1 becomes 0.
            this.NumericUpDownSilenceBegin.Value = Math.Min(this.NumericUpDownSilenceBegin.Maximum, Math.Max(0, (decimal)iAudioDesignSection.TrimSilenceBegin));
            this.NumericUpDownSilenceEnd.Value = Math.Min(this.NumericUpDownSilenceEnd.Maximum, Math.Max(0, (decimal)iAudioDesignSection.TrimSilenceEnd));
        }

        /// <summary>
        /// Schrijft in de bestaande AudioDesignSection: UCFunctionAudioDesign heeft daar net de
        /// vormgeving in gezet.
        /// </summary>
        public void GetSectionData(ref JobSettings pJobSettings)
        {
            // Changes the existing section in place, so its other settings stay intact and the ref
            // parameter is never reassigned.
            AudioDesignSection iAudioDesignSection = pJobSettings.AudioDesignSection;
            iAudioDesignSection.TrimEnabled = this.CheckBoxTrimEnabled.Checked;
            iAudioDesignSection.TrimThresholdDbBegin = this.IntegerInputThresholdDbBegin.Value;
            iAudioDesignSection.TrimThresholdDbEnd = this.IntegerInputThresholdDbEnd.Value;
            iAudioDesignSection.TrimSilenceBegin = (double)this.NumericUpDownSilenceBegin.Value;
            iAudioDesignSection.TrimSilenceEnd = (double)this.NumericUpDownSilenceEnd.Value;
        }

        public void HideControls(string[] pControlsToHide)
        {
            StaticFunctionsUserControlInput.HideControls(this.Controls, pControlsToHide);
        }

        public void ChangeLabels(Dictionary<string, string> pChangeLabels)
        {
            StaticFunctionsUserControlInput.ChangeLabels(this.Controls, pChangeLabels);
        }

        public new FormJob FormJobObject { get; set; }

        #endregion IUserControlJobSettingsInput

        #region Component Designer generated code

        /// <summary>
        /// Een label met een invoer voor drempel (dB) of stilte (seconden).
        /// </summary>
        private LabelX NewLabel(string pName, string pText, int pTop)
        {
            // Each label sits at x 30 and its input at x 240 with the same pTop (70, 96, 130,
            // 156), which keeps every label on one line with its input.
            return new LabelX { BackColor = Color.Transparent, Location = new Point(30, pTop), Name = pName, Size = new Size(200, 20), Text = pText };
        }

        private void InitializeComponent()
        {
            this.labelX7 = new LabelX();
            this.line1 = new JalleRio.Lib.UserControls.Drawing.Line();
            this.CheckBoxTrimEnabled = new CheckBoxX();
            this.labelX1 = NewLabel("labelX1", "Begin, drempel voor stilte (dB):", 70);
            this.IntegerInputThresholdDbBegin = new IntegerInput { Enabled = false, Location = new Point(240, 70), MinValue = -90, MaxValue = 0, Name = "IntegerInputThresholdDbBegin", ShowUpDown = true, Size = new Size(50, 20), TabIndex = 1, Value = -45 };
            this.labelX2 = NewLabel("labelX2", "Begin, stilte toevoegen (sec.):", 96);
            this.NumericUpDownSilenceBegin = new NumericUpDown { DecimalPlaces = 1, Enabled = false, Increment = 0.1m, Location = new Point(240, 96), Maximum = 10, Name = "NumericUpDownSilenceBegin", Size = new Size(50, 20), TabIndex = 2 };
            this.labelX3 = NewLabel("labelX3", "Einde, drempel voor stilte (dB):", 130);
            this.IntegerInputThresholdDbEnd = new IntegerInput { Enabled = false, Location = new Point(240, 130), MinValue = -90, MaxValue = 0, Name = "IntegerInputThresholdDbEnd", ShowUpDown = true, Size = new Size(50, 20), TabIndex = 3, Value = -80 };
            this.labelX4 = NewLabel("labelX4", "Einde, stilte toevoegen (sec.):", 156);
            this.NumericUpDownSilenceEnd = new NumericUpDown { DecimalPlaces = 1, Enabled = false, Increment = 0.1m, Location = new Point(240, 156), Maximum = 10, Name = "NumericUpDownSilenceEnd", Size = new Size(50, 20), TabIndex = 4 };
            this.labelX5 = new LabelX();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.labelX7);
            this.groupPanel1.Controls.Add(this.line1);
            this.groupPanel1.Controls.Add(this.CheckBoxTrimEnabled);
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Controls.Add(this.IntegerInputThresholdDbBegin);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.NumericUpDownSilenceBegin);
            this.groupPanel1.Controls.Add(this.labelX3);
            this.groupPanel1.Controls.Add(this.IntegerInputThresholdDbEnd);
            this.groupPanel1.Controls.Add(this.labelX4);
            this.groupPanel1.Controls.Add(this.NumericUpDownSilenceEnd);
            this.groupPanel1.Controls.Add(this.labelX5);
            this.groupPanel1.Text = "Audio bewerken";
            // 
            // labelX7
            // 
            this.labelX7.BackColor = Color.Transparent;
            this.labelX7.Location = new Point(11, 10);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new Size(60, 17);
            this.labelX7.Text = "Trimmen";
            // 
            // line1
            // 
            this.line1.EndColor = Color.FromArgb(175, 210, 255);
            this.line1.HeightLine = 1;
            this.line1.Location = new Point(71, 21);
            this.line1.Name = "line1";
            this.line1.Size = new Size(389, 1);
            this.line1.StartColor = Color.FromArgb(186, 222, 221);
            // 
            // CheckBoxTrimEnabled
            // 
            this.CheckBoxTrimEnabled.BackColor = Color.Transparent;
            this.CheckBoxTrimEnabled.Location = new Point(12, 40);
            this.CheckBoxTrimEnabled.Name = "CheckBoxTrimEnabled";
            this.CheckBoxTrimEnabled.Size = new Size(448, 20);
            this.CheckBoxTrimEnabled.TabIndex = 0;
            this.CheckBoxTrimEnabled.Text = "Verwijder de stilte aan het begin en einde van het audiobestand.";
            this.CheckBoxTrimEnabled.TextColor = Color.Black;
            this.CheckBoxTrimEnabled.CheckedChanged += new EventHandler(this.CheckBoxTrimEnabled_CheckedChanged);
            // 
            // labelX5
            // 
            this.labelX5.BackColor = Color.Transparent;
            this.labelX5.Location = new Point(12, 195);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new Size(448, 60);
            this.labelX5.Text = "Geluid onder de drempel geldt als stilte en wordt weggeknipt. Daarna wordt de opgegeven stilte (in seconden) weer toegevoegd.";
            this.labelX5.TextLineAlignment = StringAlignment.Near;
            this.labelX5.WordWrap = true;
            // 
            // UCFunctionAudioEdit
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "UCFunctionAudioEdit";
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
