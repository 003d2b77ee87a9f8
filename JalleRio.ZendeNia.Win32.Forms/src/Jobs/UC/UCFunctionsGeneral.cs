/*
 * Edits the general part of a job: its description, the maximum run time per attempt, the number
 * of attempts, and what happens on failure (run a command with parameters, send an SMS, remove the
 * audio file from the destination folders, or start another job). SetControlsWithSection loads a
 * GeneralSection into the controls, ValidateChildren checks the required fields, and
 * GetSectionData writes the controls back into the GeneralSection of the JobSettings it is given.
 * One CheckedChanged handler keeps each dependent input enabled only while its checkbox is ticked.
 * The follow-up job list is filled only in the professional edition; otherwise the loaded
 * follow-up job id is kept in _failedrunjob and written back as it was. Every change to the
 * description is raised as JobDescriptionChangesEvent.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.General.Enums;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    /// <summary>
    /// De omschrijving van de opdracht is gewijzigd.
    /// </summary>
    public delegate void JobDescriptionChangeDelegate(object sender, string Description);

    /// <summary>
    /// Dit is de bedieningsinterface voor de algemene gegevens van de opdracht: omschrijving,
    /// maximale duur, aantal pogingen en wat te doen als de opdracht mislukt.
    /// </summary>
    public class UCFunctionsGeneral : UCBase, IUserControlJobSettingsInput
    {
        private IContainer components;
        private ErrorProvider errorProvider1;
        private LabelX labelX7;
        private JalleRio.Lib.UserControls.Drawing.Line line1;
        private LabelX labelX1;
        private TextBoxX TextBoxDescription;
        private CheckBoxX CheckBoxMaxDuration;
        private IntegerInput IntegerInputMaxDuration;
        private LabelX labelX2;
        private IntegerInput IntegerInputMaxRetry;
        private LabelX labelX8;
        private JalleRio.Lib.UserControls.Drawing.Line line2;
        private CheckBoxX CheckBoxRunCmdFailed;
        private TextBoxX TextBoxRunCmdFailed;
        private LabelX labelX3;
        private TextBoxX TextBoxRunCmdFailedParam;
        private CheckBoxX CheckBoxSMSWhenFailed;
        private CheckBoxX CheckBoxRemoveDestionationFiles;
        private CheckBoxX CheckBoxFailedRunJob;
        private ComboBox ComboBoxFailedRunJob;
        private LabelX labelX9;

        /// <summary>
        /// De geladen vervolgopdracht; blijft bewaard als er in de lijst niets is gekozen (freeware).
        /// </summary>
        private Guid _failedrunjob = Guid.Empty;

        /// <summary>
        /// Wordt verstuurd bij elke wijziging van de omschrijving.
        /// </summary>
        public event JobDescriptionChangeDelegate JobDescriptionChangesEvent;

        public UCFunctionsGeneral()
        {
            InitializeComponent();
            // Een vervolgopdracht bij mislukken voert alleen de professionele editie uit.
            if (ApplicationConfiguration.RunningEdition != EditionsEnum.Professional)
            {
                // labelX9 shows the red professional-edition note; because this checkbox stays
                // disabled, CheckBox_CheckedChanged never enables the follow-up job combo box in
                // other editions.
                this.CheckBoxFailedRunJob.Enabled = false;
                this.labelX9.Visible = true;
            }
        }

        /// <summary>
        /// De ingevoerde omschrijving.
        /// </summary>
        public string Description
        {
            get { return this.TextBoxDescription.Text; }
        }

        /// <summary>
        /// De omschrijving wordt de bestandsnaam van de opdracht: alleen a-z, A-Z en 0-9 (en
        /// bedieningstoetsen zoals backspace).
        /// </summary>
        public static bool CheckDescriptionInput(char pKeyChar)
        {
            // Only ASCII ranges are compared, so 'a', 'Z', '7' and backspace pass, while a space,
            // '-' or an accented letter such as 'é' returns false.
            return char.IsControl(pKeyChar) || (pKeyChar >= 'a' && pKeyChar <= 'z') || (pKeyChar >= 'A' && pKeyChar <= 'Z') || (pKeyChar >= '0' && pKeyChar <= '9');
        }

        /// <summary>
        /// Controleer de input gegevens.
        /// </summary>
        public override bool ValidateChildren()
        {
            bool iIsValid = true;
            // Old error icons are cleared first, so fields that have been fixed lose their marker;
            // all three rules are then checked without stopping early, so every faulty field is
            // marked at once.
            this.errorProvider1.Clear();
            // Trim makes a description of only whitespace count as empty.
            if (this.TextBoxDescription.Text.Trim().Length == 0)
            {
                this.errorProvider1.SetError(this.TextBoxDescription, "Verplicht veld.");
                iIsValid = false;
            }
            if (this.CheckBoxRunCmdFailed.Checked && this.TextBoxRunCmdFailed.Text.Trim().Length == 0)
            {
                this.errorProvider1.SetError(this.TextBoxRunCmdFailed, "Verplicht veld of de-selecteer de optie.");
                iIsValid = false;
            }
            // The combo box is enabled only when its checkbox is both enabled and ticked, so this
            // rule applies only in the professional edition with the option switched on.
            if (this.ComboBoxFailedRunJob.Enabled && this.ComboBoxFailedRunJob.SelectedItem == null)
            {
                this.errorProvider1.SetError(this.ComboBoxFailedRunJob, "Selecteer een opdracht.");
                iIsValid = false;
            }
            return iIsValid;
        }

        #region Event Procedures

        private void TextBoxDescription_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true drops the keystroke, so a rejected character is never added
            // to the box.
            e.Handled = !CheckDescriptionInput(e.KeyChar);
        }

        private void TextBoxDescription_TextChanged(object sender, EventArgs e)
        {
            // This also fires when SetControlsWithSection fills in a loaded description, not only
            // when the user types.
            JobDescriptionChangesEvent?.Invoke(this, this.TextBoxDescription.Text);
        }

        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // All three checkboxes share this handler, which recomputes every dependent control,
            // so it does not matter which box raised the event.
            this.IntegerInputMaxDuration.Enabled = this.CheckBoxMaxDuration.Checked;
            this.TextBoxRunCmdFailed.Enabled = this.CheckBoxRunCmdFailed.Checked;
            this.TextBoxRunCmdFailedParam.Enabled = this.CheckBoxRunCmdFailed.Checked;
            // Checking Enabled as well keeps the combo box off in other editions, even when a
            // loaded section ticks FailedRunJobEnabled and that raises this event.
            this.ComboBoxFailedRunJob.Enabled = this.CheckBoxFailedRunJob.Enabled && this.CheckBoxFailedRunJob.Checked;
        }

        #endregion Event Procedures

        #region IUserControlJobSettingsInput

        /// <summary>
        /// Nothing is prepared here, so a new job starts with the designer defaults: 10 minutes
        /// maximum duration (switched off) and 3 attempts.
        /// </summary>
        public new void InitControlsForNewJob()
        {
        }

        public new void SetControlsWithSection(JobSettings pJobSettings)
        {
            // The section is wrapped in a one-element array; the overload reads only index 0.
            this.SetControlsWithSection(new ISection[] { pJobSettings.GeneralSection });
        }

        public void SetControlsWithSection(ISection[] pSection)
        {
            // An empty array, or a first element that is not a GeneralSection, throws here before
            // any control is changed.
            GeneralSection iGeneralSection = (GeneralSection)pSection[0];

            this.TextBoxDescription.Text = iGeneralSection.Description;
            this.CheckBoxMaxDuration.Checked = iGeneralSection.MaxDurationEnabled;
            this.IntegerInputMaxDuration.Value = iGeneralSection.MaxDuration;
            this.IntegerInputMaxRetry.Value = iGeneralSection.MaxRetry;
            // Setting Checked raises CheckBox_CheckedChanged, so the dependent inputs are enabled
            // or disabled to match the loaded values.
            this.CheckBoxRunCmdFailed.Checked = iGeneralSection.RunCmdWhenFailedEnabled;
            this.TextBoxRunCmdFailed.Text = iGeneralSection.CmdToExecuteWhenFailed.Command;
            this.TextBoxRunCmdFailedParam.Text = iGeneralSection.CmdToExecuteWhenFailed.Parameters;
            this.CheckBoxSMSWhenFailed.Checked = iGeneralSection.SMSWhenFailed;
            this.CheckBoxRemoveDestionationFiles.Checked = iGeneralSection.FailedRemoveDestionationJobs;
            this.CheckBoxFailedRunJob.Checked = iGeneralSection.FailedRunJobEnabled;

            // De keuzelijst bevat alle andere opdrachten; de opdracht zelf staat er niet in.
            this._failedrunjob = iGeneralSection.FailedRunJob;
            if (ApplicationConfiguration.RunningEdition == EditionsEnum.Professional)
            {
                // The job being edited is left out by comparing Guids, so it cannot be chosen as
                // its own follow-up job.
                List<JobSettings> iJobs = JobAdmin.DefaultInstance.GetAvailableJobs().Where(j => j.GeneralSection.Guid != iGeneralSection.Guid).ToList();
                this.ComboBoxFailedRunJob.DataSource = iJobs;
                // FirstOrDefault returns null when the stored id matches no listed job, for
                // example Guid.Empty, so nothing is selected and _failedrunjob still holds the
                // loaded id.
                this.ComboBoxFailedRunJob.SelectedItem = iJobs.FirstOrDefault(j => j.GeneralSection.Guid == iGeneralSection.FailedRunJob);
            }
        }

        /// <summary>
        /// The GeneralSection object inside pJobSettings is changed in place and the ref parameter
        /// is never reassigned. Only the description is trimmed; the command and its parameters are
        /// stored exactly as typed.
        /// </summary>
        public void GetSectionData(ref JobSettings pJobSettings)
        {
            GeneralSection iGeneralSection = pJobSettings.GeneralSection;
            iGeneralSection.Description = this.TextBoxDescription.Text.Trim();
            iGeneralSection.MaxDurationEnabled = this.CheckBoxMaxDuration.Checked;
            iGeneralSection.MaxDuration = this.IntegerInputMaxDuration.Value;
            iGeneralSection.MaxRetry = this.IntegerInputMaxRetry.Value;
            iGeneralSection.RunCmdWhenFailedEnabled = this.CheckBoxRunCmdFailed.Checked;
            iGeneralSection.CmdToExecuteWhenFailed.Command = this.TextBoxRunCmdFailed.Text;
            iGeneralSection.CmdToExecuteWhenFailed.Parameters = this.TextBoxRunCmdFailedParam.Text;
            iGeneralSection.SMSWhenFailed = this.CheckBoxSMSWhenFailed.Checked;
            iGeneralSection.FailedRemoveDestionationJobs = this.CheckBoxRemoveDestionationFiles.Checked;
            iGeneralSection.FailedRunJobEnabled = this.CheckBoxFailedRunJob.Checked;
            // For example, with job X selected in the professional edition, X's Guid is stored; in
            // other editions the combo box has no DataSource, so SelectedItem is null and the id
            // loaded earlier is kept.
            iGeneralSection.FailedRunJob = (this.ComboBoxFailedRunJob.SelectedItem as JobSettings)?.GeneralSection.Guid ?? this._failedrunjob;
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
        /// components owns errorProvider1, so disposing it releases the error provider together
        /// with this control.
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

        /// <summary>
        /// The description is limited to 25 characters to match its watermark. The maximum duration
        /// allows 1 to 60 minutes and the attempt count 1 to 20. The command, parameter and
        /// follow-up job inputs start disabled until their checkbox is ticked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.errorProvider1 = new ErrorProvider(this.components);
            this.labelX7 = new LabelX();
            this.line1 = new JalleRio.Lib.UserControls.Drawing.Line();
            this.labelX1 = new LabelX();
            this.TextBoxDescription = new TextBoxX();
            this.CheckBoxMaxDuration = new CheckBoxX();
            this.IntegerInputMaxDuration = new IntegerInput();
            this.labelX2 = new LabelX();
            this.IntegerInputMaxRetry = new IntegerInput();
            this.labelX8 = new LabelX();
            this.line2 = new JalleRio.Lib.UserControls.Drawing.Line();
            this.CheckBoxRunCmdFailed = new CheckBoxX();
            this.TextBoxRunCmdFailed = new TextBoxX();
            this.labelX3 = new LabelX();
            this.TextBoxRunCmdFailedParam = new TextBoxX();
            this.CheckBoxSMSWhenFailed = new CheckBoxX();
            this.CheckBoxRemoveDestionationFiles = new CheckBoxX();
            this.CheckBoxFailedRunJob = new CheckBoxX();
            this.ComboBoxFailedRunJob = new ComboBox();
            this.labelX9 = new LabelX();
            this.groupPanel1.SuspendLayout();
            ((ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((ISupportInitialize)(this.IntegerInputMaxDuration)).BeginInit();
            ((ISupportInitialize)(this.IntegerInputMaxRetry)).BeginInit();
            this.SuspendLayout();
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.labelX7);
            this.groupPanel1.Controls.Add(this.line1);
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Controls.Add(this.TextBoxDescription);
            this.groupPanel1.Controls.Add(this.CheckBoxMaxDuration);
            this.groupPanel1.Controls.Add(this.IntegerInputMaxDuration);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.IntegerInputMaxRetry);
            this.groupPanel1.Controls.Add(this.labelX8);
            this.groupPanel1.Controls.Add(this.line2);
            this.groupPanel1.Controls.Add(this.CheckBoxRunCmdFailed);
            this.groupPanel1.Controls.Add(this.TextBoxRunCmdFailed);
            this.groupPanel1.Controls.Add(this.labelX3);
            this.groupPanel1.Controls.Add(this.TextBoxRunCmdFailedParam);
            this.groupPanel1.Controls.Add(this.CheckBoxSMSWhenFailed);
            this.groupPanel1.Controls.Add(this.CheckBoxRemoveDestionationFiles);
            this.groupPanel1.Controls.Add(this.CheckBoxFailedRunJob);
            this.groupPanel1.Controls.Add(this.ComboBoxFailedRunJob);
            this.groupPanel1.Controls.Add(this.labelX9);
            this.groupPanel1.Text = "Algemeen";
            // 
            // labelX7
            // 
            this.labelX7.BackColor = Color.Transparent;
            this.labelX7.Location = new Point(11, 10);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new Size(60, 17);
            this.labelX7.Text = "Opdracht";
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
            this.labelX1.Location = new Point(12, 40);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(110, 20);
            this.labelX1.Text = "Omschrijving:";
            // 
            // TextBoxDescription
            // 
            this.TextBoxDescription.Border.Class = "TextBoxBorder";
            this.TextBoxDescription.Location = new Point(130, 40);
            this.TextBoxDescription.MaxLength = 25;
            this.TextBoxDescription.Name = "TextBoxDescription";
            this.TextBoxDescription.Size = new Size(250, 20);
            this.TextBoxDescription.TabIndex = 0;
            this.TextBoxDescription.WatermarkText = "<Verplicht veld, max. 25 karakters (a-z, 0-9)>";
            this.TextBoxDescription.KeyPress += new KeyPressEventHandler(this.TextBoxDescription_KeyPress);
            this.TextBoxDescription.TextChanged += new EventHandler(this.TextBoxDescription_TextChanged);
            // 
            // CheckBoxMaxDuration
            // 
            this.CheckBoxMaxDuration.BackColor = Color.Transparent;
            this.CheckBoxMaxDuration.Location = new Point(12, 70);
            this.CheckBoxMaxDuration.Name = "CheckBoxMaxDuration";
            this.CheckBoxMaxDuration.Size = new Size(250, 20);
            this.CheckBoxMaxDuration.TabIndex = 1;
            this.CheckBoxMaxDuration.Text = "Maximale uitvoertijd per poging (minuten):";
            this.CheckBoxMaxDuration.TextColor = Color.Black;
            this.CheckBoxMaxDuration.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            // 
            // IntegerInputMaxDuration
            // 
            this.IntegerInputMaxDuration.Enabled = false;
            this.IntegerInputMaxDuration.Location = new Point(270, 70);
            this.IntegerInputMaxDuration.MinValue = 1;
            this.IntegerInputMaxDuration.MaxValue = 60;
            this.IntegerInputMaxDuration.Name = "IntegerInputMaxDuration";
            this.IntegerInputMaxDuration.ShowUpDown = true;
            this.IntegerInputMaxDuration.Size = new Size(60, 20);
            this.IntegerInputMaxDuration.TabIndex = 2;
            this.IntegerInputMaxDuration.Value = 10;
            // 
            // labelX2
            // 
            this.labelX2.BackColor = Color.Transparent;
            this.labelX2.Location = new Point(12, 100);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new Size(250, 20);
            this.labelX2.Text = "Maximaal aantal pogingen:";
            // 
            // IntegerInputMaxRetry
            // 
            this.IntegerInputMaxRetry.Location = new Point(270, 100);
            this.IntegerInputMaxRetry.MinValue = 1;
            this.IntegerInputMaxRetry.MaxValue = 20;
            this.IntegerInputMaxRetry.Name = "IntegerInputMaxRetry";
            this.IntegerInputMaxRetry.ShowUpDown = true;
            this.IntegerInputMaxRetry.Size = new Size(60, 20);
            this.IntegerInputMaxRetry.TabIndex = 3;
            this.IntegerInputMaxRetry.Value = 3;
            // 
            // labelX8
            // 
            this.labelX8.BackColor = Color.Transparent;
            this.labelX8.Location = new Point(11, 140);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new Size(90, 17);
            this.labelX8.Text = "Bij mislukken";
            // 
            // line2
            // 
            this.line2.EndColor = Color.FromArgb(175, 210, 255);
            this.line2.HeightLine = 1;
            this.line2.Location = new Point(96, 151);
            this.line2.Name = "line2";
            this.line2.Size = new Size(364, 1);
            this.line2.StartColor = Color.FromArgb(186, 222, 221);
            // 
            // CheckBoxRunCmdFailed
            // 
            this.CheckBoxRunCmdFailed.BackColor = Color.Transparent;
            this.CheckBoxRunCmdFailed.Location = new Point(12, 170);
            this.CheckBoxRunCmdFailed.Name = "CheckBoxRunCmdFailed";
            this.CheckBoxRunCmdFailed.Size = new Size(130, 20);
            this.CheckBoxRunCmdFailed.TabIndex = 4;
            this.CheckBoxRunCmdFailed.Text = "Voer commando uit:";
            this.CheckBoxRunCmdFailed.TextColor = Color.Black;
            this.CheckBoxRunCmdFailed.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            // 
            // TextBoxRunCmdFailed
            // 
            this.TextBoxRunCmdFailed.Border.Class = "TextBoxBorder";
            this.TextBoxRunCmdFailed.Enabled = false;
            this.TextBoxRunCmdFailed.Location = new Point(150, 170);
            this.TextBoxRunCmdFailed.MaxLength = 255;
            this.TextBoxRunCmdFailed.Name = "TextBoxRunCmdFailed";
            this.TextBoxRunCmdFailed.Size = new Size(310, 20);
            this.TextBoxRunCmdFailed.TabIndex = 5;
            // 
            // labelX3
            // 
            this.labelX3.BackColor = Color.Transparent;
            this.labelX3.Location = new Point(30, 196);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new Size(110, 20);
            this.labelX3.Text = "Parameters:";
            // 
            // TextBoxRunCmdFailedParam
            // 
            this.TextBoxRunCmdFailedParam.Border.Class = "TextBoxBorder";
            this.TextBoxRunCmdFailedParam.Enabled = false;
            this.TextBoxRunCmdFailedParam.Location = new Point(150, 196);
            this.TextBoxRunCmdFailedParam.MaxLength = 255;
            this.TextBoxRunCmdFailedParam.Name = "TextBoxRunCmdFailedParam";
            this.TextBoxRunCmdFailedParam.Size = new Size(310, 20);
            this.TextBoxRunCmdFailedParam.TabIndex = 6;
            // 
            // CheckBoxSMSWhenFailed
            // 
            this.CheckBoxSMSWhenFailed.BackColor = Color.Transparent;
            this.CheckBoxSMSWhenFailed.Location = new Point(12, 230);
            this.CheckBoxSMSWhenFailed.Name = "CheckBoxSMSWhenFailed";
            this.CheckBoxSMSWhenFailed.Size = new Size(448, 20);
            this.CheckBoxSMSWhenFailed.TabIndex = 7;
            this.CheckBoxSMSWhenFailed.Text = "Verstuur een SMS bericht (zie Instellingen, tabblad SMS).";
            this.CheckBoxSMSWhenFailed.TextColor = Color.Black;
            // 
            // CheckBoxRemoveDestionationFiles
            // 
            this.CheckBoxRemoveDestionationFiles.BackColor = Color.Transparent;
            this.CheckBoxRemoveDestionationFiles.Location = new Point(12, 256);
            this.CheckBoxRemoveDestionationFiles.Name = "CheckBoxRemoveDestionationFiles";
            this.CheckBoxRemoveDestionationFiles.Size = new Size(448, 20);
            this.CheckBoxRemoveDestionationFiles.TabIndex = 8;
            this.CheckBoxRemoveDestionationFiles.Text = "Verwijder het audiobestand uit de doelmappen.";
            this.CheckBoxRemoveDestionationFiles.TextColor = Color.Black;
            // 
            // CheckBoxFailedRunJob
            // 
            this.CheckBoxFailedRunJob.BackColor = Color.Transparent;
            this.CheckBoxFailedRunJob.Location = new Point(12, 282);
            this.CheckBoxFailedRunJob.Name = "CheckBoxFailedRunJob";
            this.CheckBoxFailedRunJob.Size = new Size(130, 20);
            this.CheckBoxFailedRunJob.TabIndex = 9;
            this.CheckBoxFailedRunJob.Text = "Voer opdracht uit:";
            this.CheckBoxFailedRunJob.TextColor = Color.Black;
            this.CheckBoxFailedRunJob.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            // 
            // ComboBoxFailedRunJob
            // 
            this.ComboBoxFailedRunJob.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboBoxFailedRunJob.Enabled = false;
            this.ComboBoxFailedRunJob.Location = new Point(150, 282);
            this.ComboBoxFailedRunJob.Name = "ComboBoxFailedRunJob";
            this.ComboBoxFailedRunJob.Size = new Size(250, 21);
            this.ComboBoxFailedRunJob.TabIndex = 10;
            // 
            // labelX9
            // 
            this.labelX9.BackColor = Color.Transparent;
            this.labelX9.Location = new Point(150, 308);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new Size(310, 20);
            this.labelX9.Text = "<font color='red'>Uitsluitend beschikbaar voor de professionele editie.</font>";
            this.labelX9.Visible = false;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // UCFunctionsGeneral
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "UCFunctionsGeneral";
            this.groupPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.errorProvider1)).EndInit();
            ((ISupportInitialize)(this.IntegerInputMaxDuration)).EndInit();
            ((ISupportInitialize)(this.IntegerInputMaxRetry)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
