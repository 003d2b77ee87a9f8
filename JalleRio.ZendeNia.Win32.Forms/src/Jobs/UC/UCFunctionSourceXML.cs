/*
 * Edits the XML source of a job: the address of an XML document, an XPath expression that selects
 * the audio file, and an optional XPath for its 'valid until' moment. SetControlsWithSection fills
 * the fields from SourceSection, and GetSectionData writes them back trimmed. ValidateChildren
 * marks missing required input with the error provider. The checkbox enables the valid-until
 * field, which starts disabled in InitializeComponent.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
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
    /// Dit is de bedieningsinterface voor de bronactie 'XML': een XML document op een webserver
    /// geeft met XPath het audiobestand en eventueel tot wanneer het geldig is.
    /// </summary>
    public class UCFunctionSourceXML : UCBase, IUserControlJobSettingsInput
    {
        private IContainer components;
        private ErrorProvider errorProvider1;
        private LabelX labelX7;
        private JalleRio.Lib.UserControls.Drawing.Line line1;
        private LabelX labelX1;
        private TextBoxX TextBoxXmlUrl;
        private LabelX labelX2;
        private TextBoxX TextBoxXPathAudioFile;
        private CheckBoxX CheckBoxXmlAudioValidate;
        private TextBoxX TextBoxXPathAudioValidateUntil;
        private LabelX labelX3;

        public UCFunctionSourceXML()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Controleer de input gegevens.
        /// </summary>
        public override bool ValidateChildren()
        {
            bool iIsValid = true;
            // Clears old markers first and then runs every check, so all missing fields are marked
            // in one pass.
            this.errorProvider1.Clear();
            if (this.TextBoxXmlUrl.Text.Trim().Length == 0)
            {
                this.errorProvider1.SetError(this.TextBoxXmlUrl, "Verplicht veld.");
                iIsValid = false;
            }
            // The expression is not parsed, so a non-empty but invalid XPath passes.
            if (this.TextBoxXPathAudioFile.Text.Trim().Length == 0)
            {
                this.errorProvider1.SetError(this.TextBoxXPathAudioFile, "Verplicht veld.");
                iIsValid = false;
            }
            // The valid-until expression is required only while the option is checked; with the
            // option off, its text is not checked.
            if (this.CheckBoxXmlAudioValidate.Checked && this.TextBoxXPathAudioValidateUntil.Text.Trim().Length == 0)
            {
                this.errorProvider1.SetError(this.TextBoxXPathAudioValidateUntil, "Verplicht veld of de-selecteer de optie.");
                iIsValid = false;
            }
            return iIsValid;
        }

        /// <summary>
        /// Attached to CheckedChanged, so loading a checked setting in SetControlsWithSection also
        /// enables the field.
        /// </summary>
        private void CheckBoxXmlAudioValidate_CheckedChanged(object sender, EventArgs e)
        {
            this.TextBoxXPathAudioValidateUntil.Enabled = this.CheckBoxXmlAudioValidate.Checked;
        }

        #region IUserControlJobSettingsInput

        public new void InitControlsForNewJob()
        {
        }

        public new void SetControlsWithSection(JobSettings pJobSettings)
        {
            this.SetControlsWithSection(new ISection[] { pJobSettings.SourceSection });
        }

        public void SetControlsWithSection(ISection[] pSection)
        {
            // Expects the SourceSection at index 0; later elements are ignored, and another type
            // throws an InvalidCastException.
            SourceSection iSourceSection = (SourceSection)pSection[0];
            this.TextBoxXmlUrl.Text = iSourceSection.XmlUrl;
            this.TextBoxXPathAudioFile.Text = iSourceSection.XmlXPathAudioFile;
            this.CheckBoxXmlAudioValidate.Checked = iSourceSection.XmlAudioValidateEnabled;
            // The text is loaded even when the option is off, so a stored expression survives
            // unchecking and checking again.
            this.TextBoxXPathAudioValidateUntil.Text = iSourceSection.XmlXPathAudioValidateUntil;
        }

        /// <summary>
        /// All text is trimmed, and the valid-until expression is stored even when the option is
        /// off.
        /// </summary>
        public void GetSectionData(ref JobSettings pJobSettings)
        {
            pJobSettings.SourceSection.XmlUrl = this.TextBoxXmlUrl.Text.Trim();
            pJobSettings.SourceSection.XmlXPathAudioFile = this.TextBoxXPathAudioFile.Text.Trim();
            pJobSettings.SourceSection.XmlAudioValidateEnabled = this.CheckBoxXmlAudioValidate.Checked;
            pJobSettings.SourceSection.XmlXPathAudioValidateUntil = this.TextBoxXPathAudioValidateUntil.Text.Trim();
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
            this.TextBoxXmlUrl = new TextBoxX();
            this.labelX2 = new LabelX();
            this.TextBoxXPathAudioFile = new TextBoxX();
            this.CheckBoxXmlAudioValidate = new CheckBoxX();
            this.TextBoxXPathAudioValidateUntil = new TextBoxX();
            this.labelX3 = new LabelX();
            this.groupPanel1.SuspendLayout();
            ((ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.labelX7);
            this.groupPanel1.Controls.Add(this.line1);
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Controls.Add(this.TextBoxXmlUrl);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.TextBoxXPathAudioFile);
            this.groupPanel1.Controls.Add(this.CheckBoxXmlAudioValidate);
            this.groupPanel1.Controls.Add(this.TextBoxXPathAudioValidateUntil);
            this.groupPanel1.Controls.Add(this.labelX3);
            this.groupPanel1.Text = "Bron: XML";
            // 
            // labelX7
            // 
            this.labelX7.BackColor = Color.Transparent;
            this.labelX7.Location = new Point(11, 10);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new Size(80, 17);
            this.labelX7.Text = "XML document";
            // 
            // line1
            // 
            this.line1.EndColor = Color.FromArgb(175, 210, 255);
            this.line1.HeightLine = 1;
            this.line1.Location = new Point(91, 21);
            this.line1.Name = "line1";
            this.line1.Size = new Size(369, 1);
            this.line1.StartColor = Color.FromArgb(186, 222, 221);
            // 
            // labelX1
            // 
            this.labelX1.BackColor = Color.Transparent;
            this.labelX1.Location = new Point(12, 47);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(120, 20);
            this.labelX1.Text = "Webadres (URL):";
            // 
            // TextBoxXmlUrl
            // 
            this.TextBoxXmlUrl.Border.Class = "TextBoxBorder";
            this.TextBoxXmlUrl.Location = new Point(140, 47);
            this.TextBoxXmlUrl.MaxLength = 1024;
            this.TextBoxXmlUrl.Name = "TextBoxXmlUrl";
            this.TextBoxXmlUrl.Size = new Size(320, 20);
            this.TextBoxXmlUrl.TabIndex = 0;
            this.TextBoxXmlUrl.WatermarkText = "<Verplicht veld, bv. http://www.server.nl/nieuws.xml>";
            // 
            // labelX2
            // 
            this.labelX2.BackColor = Color.Transparent;
            this.labelX2.Location = new Point(12, 73);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new Size(120, 20);
            this.labelX2.Text = "XPath audiobestand:";
            // 
            // TextBoxXPathAudioFile
            // 
            this.TextBoxXPathAudioFile.Border.Class = "TextBoxBorder";
            this.TextBoxXPathAudioFile.Location = new Point(140, 73);
            this.TextBoxXPathAudioFile.MaxLength = 1024;
            this.TextBoxXPathAudioFile.Name = "TextBoxXPathAudioFile";
            this.TextBoxXPathAudioFile.Size = new Size(320, 20);
            this.TextBoxXPathAudioFile.TabIndex = 1;
            this.TextBoxXPathAudioFile.WatermarkText = "<Verplicht veld, bv. /nieuws/bulletin/bestand>";
            // 
            // CheckBoxXmlAudioValidate
            // 
            this.CheckBoxXmlAudioValidate.BackColor = Color.Transparent;
            this.CheckBoxXmlAudioValidate.Location = new Point(12, 105);
            this.CheckBoxXmlAudioValidate.Name = "CheckBoxXmlAudioValidate";
            this.CheckBoxXmlAudioValidate.Size = new Size(128, 20);
            this.CheckBoxXmlAudioValidate.TabIndex = 2;
            this.CheckBoxXmlAudioValidate.Text = "XPath geldig tot:";
            this.CheckBoxXmlAudioValidate.TextColor = Color.Black;
            this.CheckBoxXmlAudioValidate.CheckedChanged += new EventHandler(this.CheckBoxXmlAudioValidate_CheckedChanged);
            // 
            // TextBoxXPathAudioValidateUntil
            // 
            this.TextBoxXPathAudioValidateUntil.Border.Class = "TextBoxBorder";
            this.TextBoxXPathAudioValidateUntil.Enabled = false;
            this.TextBoxXPathAudioValidateUntil.Location = new Point(140, 105);
            this.TextBoxXPathAudioValidateUntil.MaxLength = 1024;
            this.TextBoxXPathAudioValidateUntil.Name = "TextBoxXPathAudioValidateUntil";
            this.TextBoxXPathAudioValidateUntil.Size = new Size(320, 20);
            this.TextBoxXPathAudioValidateUntil.TabIndex = 3;
            // 
            // labelX3
            // 
            this.labelX3.BackColor = Color.Transparent;
            this.labelX3.Location = new Point(12, 140);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new Size(448, 80);
            this.labelX3.Text = "Het XML document geeft de naam of het webadres van het audiobestand. Met 'geldig tot' wijst u een datum/tijdstip aan; " +
                "daarna wordt het audiobestand niet meer gebruikt.<br/><br/>Voor uitvoeren bij een nieuw audiobestand: zie 'Wanneer uitvoeren', 'XML'.";
            this.labelX3.TextLineAlignment = StringAlignment.Near;
            this.labelX3.WordWrap = true;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // UCFunctionSourceXML
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "UCFunctionSourceXML";
            this.groupPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
