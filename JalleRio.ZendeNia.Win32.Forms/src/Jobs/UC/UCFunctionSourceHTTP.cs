/*
 * Edits the HTTP source of a job: the address of the audio file plus optional credentials.
 * SetControlsWithSection copies the SourceSection values into the fields, and GetSectionData
 * writes them back. ValidateChildren marks empty or malformed input through the error provider.
 * The authorization checkbox controls whether the username and password boxes are enabled; both
 * start disabled in InitializeComponent.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using JalleRio.ZendeNia.Win32.Forms.Jobs.Support;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    /// <summary>
    /// Dit is de bedieningsinterface voor de bronactie 'HTTP': het webadres van het audiobestand,
    /// eventueel met gebruikersnaam en wachtwoord.
    /// </summary>
    public class UCFunctionSourceHTTP : UCBase, IUserControlJobSettingsInput
    {
        /// <summary>
        /// Owns the error provider, so Dispose releases it together with this container.
        /// </summary>
        private IContainer components;
        private ErrorProvider errorProvider1;
        private LabelX labelX7;
        private JalleRio.Lib.UserControls.Drawing.Line line1;
        private LabelX labelX1;
        private TextBoxX TextBoxHTTPUrl;
        private CheckBoxX CheckBoxHTTPAutorisation;
        private LabelX labelX2;
        private TextBoxX TextBoxHTTPUsername;
        private LabelX labelX3;
        private TextBoxX TextBoxHTTPPassword;

        public UCFunctionSourceHTTP()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Controleer de input gegevens.
        /// </summary>
        public override bool ValidateChildren()
        {
            // Every check runs instead of stopping at the first failure, so each wrong field gets
            // its own error marker in one pass.
            bool iIsValid = true;
            // Removes markers left by a previous call; without this, a corrected field would still
            // show its old error.
            this.errorProvider1.Clear();
            string iUrl = this.TextBoxHTTPUrl.Text.Trim();
            if (iUrl.Length == 0)
            {
                this.errorProvider1.SetError(this.TextBoxHTTPUrl, "Verplicht veld.");
                iIsValid = false;
            }
            else if (!iUrl.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !iUrl.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                this.errorProvider1.SetError(this.TextBoxHTTPUrl, "Ongeldig. Adres moet beginnen met 'http://' of 'https://'");
                iIsValid = false;
            }
            // A username is only required when authorization is on; an empty password is accepted.
            if (this.CheckBoxHTTPAutorisation.Checked && this.TextBoxHTTPUsername.Text.Trim().Length == 0)
            {
                this.errorProvider1.SetError(this.TextBoxHTTPUsername, "Verplicht veld.");
                iIsValid = false;
            }
            return iIsValid;
        }

        #region Event Procedures

        /// <summary>
        /// Attached to CheckedChanged, so the credential boxes follow the checkbox both when the
        /// user clicks it and when SetControlsWithSection changes its value.
        /// </summary>
        private void CheckBoxHTTPAutorisation_CheckedChanged(object sender, EventArgs e)
        {
            this.TextBoxHTTPUsername.Enabled = this.CheckBoxHTTPAutorisation.Checked;
            this.TextBoxHTTPPassword.Enabled = this.CheckBoxHTTPAutorisation.Checked;
        }

        /// <summary>
        /// The CancelEventArgs is left untouched, so focus can always leave the field.
        /// </summary>
        private void TextBoxHTTPUrl_Validating(object sender, CancelEventArgs e)
        {
            // Waarschuwt alleen voor een niet ondersteund audiotype.
            SupportInput.ValidateTypeAudiofile(this.TextBoxHTTPUrl.Text);
        }

        #endregion Event Procedures

        #region IUserControlJobSettingsInput

        public new void InitControlsForNewJob()
        {
        }

        /// <summary>
        /// Wraps the job's SourceSection in a one-element array so both overloads share the same
        /// loading code.
        /// </summary>
        public new void SetControlsWithSection(JobSettings pJobSettings)
        {
            this.SetControlsWithSection(new ISection[] { pJobSettings.SourceSection });
        }

        public void SetControlsWithSection(ISection[] pSection)
        {
            // Only the first element is read; any other section type at that index throws an
            // InvalidCastException.
            SourceSection iSourceSection = (SourceSection)pSection[0];
            this.TextBoxHTTPUrl.Text = iSourceSection.HTTPUrl;
            this.CheckBoxHTTPAutorisation.Checked = iSourceSection.HTTPAutorisation;
            this.TextBoxHTTPUsername.Text = iSourceSection.HTTPAutorisationUsername;
            this.TextBoxHTTPPassword.Text = iSourceSection.HTTPAutorisationPassword;
        }

        /// <summary>
        /// Only the SourceSection object is changed, not the JobSettings reference. URL and
        /// username are trimmed, but the password is kept exactly as typed. The credentials are
        /// stored even when authorization is off.
        /// </summary>
        public void GetSectionData(ref JobSettings pJobSettings)
        {
            pJobSettings.SourceSection.HTTPUrl = this.TextBoxHTTPUrl.Text.Trim();
            pJobSettings.SourceSection.HTTPAutorisation = this.CheckBoxHTTPAutorisation.Checked;
            pJobSettings.SourceSection.HTTPAutorisationUsername = this.TextBoxHTTPUsername.Text.Trim();
            pJobSettings.SourceSection.HTTPAutorisationPassword = this.TextBoxHTTPPassword.Text;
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
            this.TextBoxHTTPUrl = new TextBoxX();
            this.CheckBoxHTTPAutorisation = new CheckBoxX();
            this.labelX2 = new LabelX();
            this.TextBoxHTTPUsername = new TextBoxX();
            this.labelX3 = new LabelX();
            this.TextBoxHTTPPassword = new TextBoxX();
            this.groupPanel1.SuspendLayout();
            ((ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.labelX7);
            this.groupPanel1.Controls.Add(this.line1);
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Controls.Add(this.TextBoxHTTPUrl);
            this.groupPanel1.Controls.Add(this.CheckBoxHTTPAutorisation);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.TextBoxHTTPUsername);
            this.groupPanel1.Controls.Add(this.labelX3);
            this.groupPanel1.Controls.Add(this.TextBoxHTTPPassword);
            this.groupPanel1.Text = "Bron: HTTP";
            // 
            // labelX7
            // 
            this.labelX7.BackColor = Color.Transparent;
            this.labelX7.Location = new Point(11, 10);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new Size(60, 17);
            this.labelX7.Text = "Webserver";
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
            // labelX1
            // 
            this.labelX1.BackColor = Color.Transparent;
            this.labelX1.Location = new Point(12, 47);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(92, 20);
            this.labelX1.Text = "Webadres (URL):";
            // 
            // TextBoxHTTPUrl
            // 
            this.TextBoxHTTPUrl.Border.Class = "TextBoxBorder";
            this.TextBoxHTTPUrl.Location = new Point(110, 47);
            this.TextBoxHTTPUrl.MaxLength = 1024;
            this.TextBoxHTTPUrl.Name = "TextBoxHTTPUrl";
            this.TextBoxHTTPUrl.Size = new Size(350, 20);
            this.TextBoxHTTPUrl.TabIndex = 0;
            this.TextBoxHTTPUrl.WatermarkText = "<Verplicht veld, bv. http://www.server.nl/nieuws.mp3>";
            this.TextBoxHTTPUrl.Validating += new CancelEventHandler(this.TextBoxHTTPUrl_Validating);
            // 
            // CheckBoxHTTPAutorisation
            // 
            this.CheckBoxHTTPAutorisation.BackColor = Color.Transparent;
            this.CheckBoxHTTPAutorisation.Location = new Point(12, 85);
            this.CheckBoxHTTPAutorisation.Name = "CheckBoxHTTPAutorisation";
            this.CheckBoxHTTPAutorisation.Size = new Size(448, 20);
            this.CheckBoxHTTPAutorisation.TabIndex = 1;
            this.CheckBoxHTTPAutorisation.Text = "De webserver vraagt om een gebruikersnaam en wachtwoord.";
            this.CheckBoxHTTPAutorisation.TextColor = Color.Black;
            this.CheckBoxHTTPAutorisation.CheckedChanged += new EventHandler(this.CheckBoxHTTPAutorisation_CheckedChanged);
            // 
            // labelX2
            // 
            this.labelX2.BackColor = Color.Transparent;
            this.labelX2.Location = new Point(30, 111);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new Size(92, 20);
            this.labelX2.Text = "Gebruikersnaam:";
            // 
            // TextBoxHTTPUsername
            // 
            this.TextBoxHTTPUsername.Border.Class = "TextBoxBorder";
            this.TextBoxHTTPUsername.Enabled = false;
            this.TextBoxHTTPUsername.Location = new Point(130, 111);
            this.TextBoxHTTPUsername.MaxLength = 255;
            this.TextBoxHTTPUsername.Name = "TextBoxHTTPUsername";
            this.TextBoxHTTPUsername.Size = new Size(180, 20);
            this.TextBoxHTTPUsername.TabIndex = 2;
            // 
            // labelX3
            // 
            this.labelX3.BackColor = Color.Transparent;
            this.labelX3.Location = new Point(30, 137);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new Size(92, 20);
            this.labelX3.Text = "Wachtwoord:";
            // 
            // TextBoxHTTPPassword
            // 
            this.TextBoxHTTPPassword.Border.Class = "TextBoxBorder";
            this.TextBoxHTTPPassword.Enabled = false;
            this.TextBoxHTTPPassword.Location = new Point(130, 137);
            this.TextBoxHTTPPassword.MaxLength = 255;
            this.TextBoxHTTPPassword.Name = "TextBoxHTTPPassword";
            this.TextBoxHTTPPassword.PasswordChar = '*';
            this.TextBoxHTTPPassword.Size = new Size(180, 20);
            this.TextBoxHTTPPassword.TabIndex = 3;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // UCFunctionSourceHTTP
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "UCFunctionSourceHTTP";
            this.groupPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
