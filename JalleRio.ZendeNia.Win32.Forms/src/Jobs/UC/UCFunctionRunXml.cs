/*
 * Edits the settings for running a job when the XML document reports a new audio version: the
 * XPath to the version stamp, whether to also run at start-up, the normal check interval, and an
 * optional faster interval within a minute range of each hour. It loads from the ExecutionSection
 * and SourceSection, checks the input with an ErrorProvider, and writes both sections back. Saving
 * also forces the execution method to XmlUpdate. The three fast-check inputs start disabled and
 * follow their checkbox through CheckedChanged.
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
    /// Dit is de bedieningsinterface voor 'wanneer uitvoeren: XML' (bij een nieuw bronbestand): het
    /// XML document wordt regelmatig gelezen en bij een ander datum/tijdstip van het audiobestand
    /// wordt de opdracht uitgevoerd. Dit werkt alleen met bron 'XML'.
    /// </summary>
    public class UCFunctionRunXml : UCBase, IUserControlJobSettingsInput
    {
        private IContainer components;
        private ErrorProvider errorProvider1;
        private LabelX labelX7;
        private JalleRio.Lib.UserControls.Drawing.Line line1;
        private LabelX labelX1;
        private TextBoxX TextBoxXPathAudioVersion;
        private CheckBoxX CheckBoxRunApplicationStart;
        private LabelX labelX8;
        private JalleRio.Lib.UserControls.Drawing.Line line2;
        private LabelX labelX2;
        private IntegerInput IntegerInputPoolingTime;
        private CheckBoxX CheckBoxFastPooling;
        private IntegerInput IntegerInputFastPoolingStartMinute;
        private LabelX labelX3;
        private IntegerInput IntegerInputFastPoolingEndMinute;
        private LabelX labelX4;
        private IntegerInput IntegerInputFastPoolingTime;

        public UCFunctionRunXml()
        {
            InitializeComponent();
        }

        /// <summary>
        /// XPath naar datum/tijdstip van het audiobestand. Is deze ingevuld terwijl de bron niet
        /// 'XML' is, dan biedt FormJob aan de bron te wijzigen.
        /// </summary>
        public string XPathAudioVersion
        {
            // Trimming makes input with only spaces count as empty in validation, and the value is
            // stored trimmed.
            get { return this.TextBoxXPathAudioVersion.Text.Trim(); }
        }

        /// <summary>
        /// Controleer de input gegevens.
        /// </summary>
        public override bool ValidateChildren()
        {
            bool iIsValid = true;
            // Old error marks are cleared first so fields fixed since the last call lose their
            // mark. Both checks always run, so both fields can be marked at once.
            this.errorProvider1.Clear();
            if (this.XPathAudioVersion.Length == 0)
            {
                this.errorProvider1.SetError(this.TextBoxXPathAudioVersion, "Verplicht veld.");
                iIsValid = false;
            }
            // Checked only while fast checking is on. Equal minutes pass (53 to 53), while a start
            // after the end fails (55 to 50). Each input allows 0..59.
            if (this.CheckBoxFastPooling.Checked && this.IntegerInputFastPoolingStartMinute.Value > this.IntegerInputFastPoolingEndMinute.Value)
            {
                this.errorProvider1.SetError(this.IntegerInputFastPoolingEndMinute, "De eind minuut ligt voor de start minuut.");
                iIsValid = false;
            }
            return iIsValid;
        }

        /// <summary>
        /// The inputs stay usable only while fast checking is on; GetSectionData still saves their
        /// values when they are disabled.
        /// </summary>
        private void CheckBoxFastPooling_CheckedChanged(object sender, EventArgs e)
        {
            this.IntegerInputFastPoolingStartMinute.Enabled = this.CheckBoxFastPooling.Checked;
            this.IntegerInputFastPoolingEndMinute.Enabled = this.CheckBoxFastPooling.Checked;
            this.IntegerInputFastPoolingTime.Enabled = this.CheckBoxFastPooling.Checked;
        }

        #region IUserControlJobSettingsInput

        /// <summary>
        /// Nothing is reset, so the designer defaults remain: checks every 60 seconds, fast
        /// checking off, minute 53 to 59 every 10 seconds.
        /// </summary>
        public new void InitControlsForNewJob()
        {
        }

        public new void SetControlsWithSection(JobSettings pJobSettings)
        {
            // The order of the two sections does not matter, because the loop matches each element
            // by type.
            this.SetControlsWithSection(new ISection[] { pJobSettings.ExecutionSection, pJobSettings.SourceSection });
        }

        /// <summary>
        /// Leest de ExecutionSection en, indien meegegeven, de SourceSection (XPath versie).
        /// </summary>
        public void SetControlsWithSection(ISection[] pSection)
        {
            // Every element is tested by type, so a template array may hold only one of the two
            // sections. Elements of any other type, and null elements, are skipped.
            foreach (ISection iSection in pSection)
            {
                if (iSection is SourceSection iSourceSection)
                {
                    this.TextBoxXPathAudioVersion.Text = iSourceSection.XmlXPathAudioVersion;
                }
                if (iSection is ExecutionSection iExecutionSection)
                {
                    this.CheckBoxRunApplicationStart.Checked = iExecutionSection.XmlRunApplicationStart;
                    // The cast drops fractions of a second: 90.7 seconds becomes 90.
                    this.IntegerInputPoolingTime.Value = (int)iExecutionSection.XmlPoolingTime.TotalSeconds;
                    // Setting Checked raises CheckedChanged only when the value changes, which
                    // enables the fast-check inputs for a job that uses them.
                    this.CheckBoxFastPooling.Checked = iExecutionSection.XmlFastPoolingTimeEnabled;
                    this.IntegerInputFastPoolingStartMinute.Value = iExecutionSection.XmlFastPoolingStartMinute;
                    this.IntegerInputFastPoolingEndMinute.Value = iExecutionSection.XmlFastPoolingEndMinute;
                    this.IntegerInputFastPoolingTime.Value = (int)iExecutionSection.XmlFastPoolingTime.TotalSeconds;
                }
            }
        }

        /// <summary>
        /// Schrijft de controle instellingen en zet de manier van uitvoeren op 'XML' (de wizard zet
        /// die zelf niet).
        /// </summary>
        public void GetSectionData(ref JobSettings pJobSettings)
        {
            // Both sections are changed in place, so their other settings stay intact.
            ExecutionSection iExecutionSection = pJobSettings.ExecutionSection;
            // Set on every save, whatever method the job had before.
            iExecutionSection.ExecutionMethod = ExecutionEnum.XmlUpdate;
            iExecutionSection.XmlRunApplicationStart = this.CheckBoxRunApplicationStart.Checked;
            // Whole seconds become a TimeSpan, for example 60 becomes one minute.
            iExecutionSection.XmlPoolingTime = TimeSpan.FromSeconds(this.IntegerInputPoolingTime.Value);
            iExecutionSection.XmlFastPoolingTimeEnabled = this.CheckBoxFastPooling.Checked;
            iExecutionSection.XmlFastPoolingStartMinute = this.IntegerInputFastPoolingStartMinute.Value;
            iExecutionSection.XmlFastPoolingEndMinute = this.IntegerInputFastPoolingEndMinute.Value;
            iExecutionSection.XmlFastPoolingTime = TimeSpan.FromSeconds(this.IntegerInputFastPoolingTime.Value);
            // The XPath goes into SourceSection, not ExecutionSection, using the trimmed text from
            // XPathAudioVersion.
            pJobSettings.SourceSection.XmlXPathAudioVersion = this.XPathAudioVersion;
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

        /// <summary>
        /// Disposes the container that owns errorProvider1 before the base class disposes the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new Container();
            this.errorProvider1 = new ErrorProvider(this.components);
            this.labelX7 = new LabelX();
            this.line1 = new JalleRio.Lib.UserControls.Drawing.Line();
            this.labelX1 = new LabelX();
            this.TextBoxXPathAudioVersion = new TextBoxX();
            this.CheckBoxRunApplicationStart = new CheckBoxX();
            this.labelX8 = new LabelX();
            this.line2 = new JalleRio.Lib.UserControls.Drawing.Line();
            this.labelX2 = new LabelX();
            this.IntegerInputPoolingTime = new IntegerInput();
            this.CheckBoxFastPooling = new CheckBoxX();
            this.IntegerInputFastPoolingStartMinute = new IntegerInput();
            this.labelX3 = new LabelX();
            this.IntegerInputFastPoolingEndMinute = new IntegerInput();
            this.labelX4 = new LabelX();
            this.IntegerInputFastPoolingTime = new IntegerInput();
            this.groupPanel1.SuspendLayout();
            ((ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.labelX7);
            this.groupPanel1.Controls.Add(this.line1);
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Controls.Add(this.TextBoxXPathAudioVersion);
            this.groupPanel1.Controls.Add(this.CheckBoxRunApplicationStart);
            this.groupPanel1.Controls.Add(this.labelX8);
            this.groupPanel1.Controls.Add(this.line2);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.IntegerInputPoolingTime);
            this.groupPanel1.Controls.Add(this.CheckBoxFastPooling);
            this.groupPanel1.Controls.Add(this.IntegerInputFastPoolingStartMinute);
            this.groupPanel1.Controls.Add(this.labelX3);
            this.groupPanel1.Controls.Add(this.IntegerInputFastPoolingEndMinute);
            this.groupPanel1.Controls.Add(this.labelX4);
            this.groupPanel1.Controls.Add(this.IntegerInputFastPoolingTime);
            this.groupPanel1.Text = "Wanneer uitvoeren: bij een nieuw bronbestand (XML)";
            // 
            // labelX7
            // 
            this.labelX7.BackColor = Color.Transparent;
            this.labelX7.Location = new Point(11, 10);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new Size(110, 17);
            this.labelX7.Text = "Nieuw audiobestand";
            // 
            // line1
            // 
            this.line1.EndColor = Color.FromArgb(175, 210, 255);
            this.line1.HeightLine = 1;
            this.line1.Location = new Point(121, 21);
            this.line1.Name = "line1";
            this.line1.Size = new Size(339, 1);
            this.line1.StartColor = Color.FromArgb(186, 222, 221);
            // 
            // labelX1
            // 
            this.labelX1.BackColor = Color.Transparent;
            this.labelX1.Location = new Point(12, 40);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(448, 20);
            this.labelX1.Text = "XPath naar datum/tijdstip (versie) van het audiobestand:";
            // 
            // TextBoxXPathAudioVersion
            // 
            this.TextBoxXPathAudioVersion.Border.Class = "TextBoxBorder";
            this.TextBoxXPathAudioVersion.Location = new Point(12, 62);
            this.TextBoxXPathAudioVersion.MaxLength = 1024;
            this.TextBoxXPathAudioVersion.Name = "TextBoxXPathAudioVersion";
            this.TextBoxXPathAudioVersion.Size = new Size(448, 20);
            this.TextBoxXPathAudioVersion.TabIndex = 0;
            this.TextBoxXPathAudioVersion.WatermarkText = "<Verplicht veld, bv. /nieuws/bulletin/tijdstip>";
            // 
            // CheckBoxRunApplicationStart
            // 
            this.CheckBoxRunApplicationStart.BackColor = Color.Transparent;
            this.CheckBoxRunApplicationStart.Location = new Point(12, 90);
            this.CheckBoxRunApplicationStart.Name = "CheckBoxRunApplicationStart";
            this.CheckBoxRunApplicationStart.Size = new Size(448, 20);
            this.CheckBoxRunApplicationStart.TabIndex = 1;
            this.CheckBoxRunApplicationStart.Text = "Ook uitvoeren bij het opstarten van de applicatie.";
            this.CheckBoxRunApplicationStart.TextColor = Color.Black;
            // 
            // labelX8
            // 
            this.labelX8.BackColor = Color.Transparent;
            this.labelX8.Location = new Point(11, 125);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new Size(60, 17);
            this.labelX8.Text = "Controle";
            // 
            // line2
            // 
            this.line2.EndColor = Color.FromArgb(175, 210, 255);
            this.line2.HeightLine = 1;
            this.line2.Location = new Point(71, 136);
            this.line2.Name = "line2";
            this.line2.Size = new Size(389, 1);
            this.line2.StartColor = Color.FromArgb(186, 222, 221);
            // 
            // labelX2
            // 
            this.labelX2.BackColor = Color.Transparent;
            this.labelX2.Location = new Point(12, 155);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new Size(250, 20);
            this.labelX2.Text = "Controleer het XML document elke (seconden):";
            // 
            // IntegerInputPoolingTime
            // 
            this.IntegerInputPoolingTime.Location = new Point(270, 155);
            this.IntegerInputPoolingTime.MinValue = 10;
            this.IntegerInputPoolingTime.MaxValue = 3600;
            this.IntegerInputPoolingTime.Name = "IntegerInputPoolingTime";
            this.IntegerInputPoolingTime.ShowUpDown = true;
            this.IntegerInputPoolingTime.Size = new Size(60, 20);
            this.IntegerInputPoolingTime.TabIndex = 2;
            this.IntegerInputPoolingTime.Value = 60;
            // 
            // CheckBoxFastPooling
            // 
            this.CheckBoxFastPooling.BackColor = Color.Transparent;
            this.CheckBoxFastPooling.Location = new Point(12, 185);
            this.CheckBoxFastPooling.Name = "CheckBoxFastPooling";
            this.CheckBoxFastPooling.Size = new Size(170, 20);
            this.CheckBoxFastPooling.TabIndex = 3;
            this.CheckBoxFastPooling.Text = "Versneld vanaf minuut";
            this.CheckBoxFastPooling.TextColor = Color.Black;
            this.CheckBoxFastPooling.CheckedChanged += new EventHandler(this.CheckBoxFastPooling_CheckedChanged);
            // 
            // IntegerInputFastPoolingStartMinute
            // 
            this.IntegerInputFastPoolingStartMinute.Enabled = false;
            this.IntegerInputFastPoolingStartMinute.Location = new Point(185, 185);
            this.IntegerInputFastPoolingStartMinute.MinValue = 0;
            this.IntegerInputFastPoolingStartMinute.MaxValue = 59;
            this.IntegerInputFastPoolingStartMinute.Name = "IntegerInputFastPoolingStartMinute";
            this.IntegerInputFastPoolingStartMinute.ShowUpDown = true;
            this.IntegerInputFastPoolingStartMinute.Size = new Size(45, 20);
            this.IntegerInputFastPoolingStartMinute.TabIndex = 4;
            this.IntegerInputFastPoolingStartMinute.Value = 53;
            // 
            // labelX3
            // 
            this.labelX3.BackColor = Color.Transparent;
            this.labelX3.Location = new Point(235, 185);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new Size(30, 20);
            this.labelX3.Text = "tot";
            // 
            // IntegerInputFastPoolingEndMinute
            // 
            this.IntegerInputFastPoolingEndMinute.Enabled = false;
            this.IntegerInputFastPoolingEndMinute.Location = new Point(270, 185);
            this.IntegerInputFastPoolingEndMinute.MinValue = 0;
            this.IntegerInputFastPoolingEndMinute.MaxValue = 59;
            this.IntegerInputFastPoolingEndMinute.Name = "IntegerInputFastPoolingEndMinute";
            this.IntegerInputFastPoolingEndMinute.ShowUpDown = true;
            this.IntegerInputFastPoolingEndMinute.Size = new Size(45, 20);
            this.IntegerInputFastPoolingEndMinute.TabIndex = 5;
            this.IntegerInputFastPoolingEndMinute.Value = 59;
            // 
            // labelX4
            // 
            this.labelX4.BackColor = Color.Transparent;
            this.labelX4.Location = new Point(30, 211);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new Size(232, 20);
            this.labelX4.Text = "elk uur, elke (seconden):";
            // 
            // IntegerInputFastPoolingTime
            // 
            this.IntegerInputFastPoolingTime.Enabled = false;
            this.IntegerInputFastPoolingTime.Location = new Point(270, 211);
            this.IntegerInputFastPoolingTime.MinValue = 10;
            this.IntegerInputFastPoolingTime.MaxValue = 3600;
            this.IntegerInputFastPoolingTime.Name = "IntegerInputFastPoolingTime";
            this.IntegerInputFastPoolingTime.ShowUpDown = true;
            this.IntegerInputFastPoolingTime.Size = new Size(60, 20);
            this.IntegerInputFastPoolingTime.TabIndex = 6;
            this.IntegerInputFastPoolingTime.Value = 10;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // UCFunctionRunXml
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "UCFunctionRunXml";
            this.groupPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
