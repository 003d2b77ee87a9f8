/*
 * Edits the validation part of a job's SettingsSection: a minimum playtime check, a maximum file
 * age check, the action taken when either check fails, and the file actions that can follow a
 * stop. SetControlsWithSection pushes each stored value into a control, and GetSectionData copies
 * the controls back into the section in the same shape. In between, every CheckedChanged handler
 * calls SetStateControls, which recomputes the enabled state of all dependent controls from the
 * current choices and the running edition. The controls themselves are the only state carried from
 * load to save, and ValidateChildren checks them before they are read back.
 */
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.General.Enums;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using JalleRio.ZendeNia.Win32.Forms.Jobs.Support;
using JalleRio.ZendeNia.Win32.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    /// <summary>
    /// This panel sets the playtime and age checks of a job and the actions taken when a check
    /// fails. It reads and writes only the SettingsSection of the JobSettings.
    /// </summary>
    public class UCFunctionSettings : UserControl, IUserControlJobSettingsInput
    {
        /// <summary>
        /// Holds the JobSettings last passed to SetControlsWithSection(JobSettings); the array
        /// overload leaves it unchanged.
        /// </summary>
        private JobSettings _job;

        /// <summary>
        /// Owns both ErrorProviders, which are created with it in InitializeComponent, and is
        /// disposed in Dispose.
        /// </summary>
        private IContainer components = null;

        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxValidateMinPlaytime;

        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;

        private ErrorProvider errorProvider1;

        private DevComponents.DotNetBar.LabelX labelX2;

        private JalleRio.Lib.UserControls.Drawing.Line line1;

        /// <summary>
        /// Drawn as a radio button; together with radiobuttonPlaytimeStop it decides which
        /// ActionWhenNotValid value GetSectionData stores.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX radiobuttonPlaytimeError;

        private DevComponents.DotNetBar.Controls.CheckBoxX radiobuttonPlaytimeStop;

        private DevComponents.DotNetBar.LabelX labelX5;

        private DevComponents.DotNetBar.LabelX labelX4;

        /// <summary>
        /// Accepts 0 to 99, so the seconds part can hold more than a full minute; GetSectionData
        /// relies on TimeSpan to carry the excess.
        /// </summary>
        private DevComponents.Editors.IntegerInput integerInputPlaytimeSec;

        private DevComponents.DotNetBar.LabelX labelX3;

        private DevComponents.DotNetBar.LabelX labelX1;

        /// <summary>
        /// Accepts 0 to 99 minutes, so the largest playtime that can be entered is 99 min 99 s.
        /// </summary>
        private DevComponents.Editors.IntegerInput integerInputPlaytimeMin;

        private DevComponents.DotNetBar.Controls.CheckBoxX radiobuttonNotPlayTimeFileActionCopyEnabled;

        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxNotPlayTimeRemoveDestionationFiles;

        private DevComponents.DotNetBar.LabelX labelX6;

        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxNotPlayTimeFileAction;

        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxNotPlayTimeCopyFileName;

        private ErrorProvider errorProvider2;

        private DevComponents.DotNetBar.ButtonX ButtonSelectFileOpener;

        private LinkLabel linkLabel1;

        private DevComponents.DotNetBar.LabelX labelX9;

        private Panel panel1;

        private DevComponents.DotNetBar.Controls.CheckBoxX radiobuttonNotPlayTimeFileActionSilenceEnabled;

        /// <summary>
        /// Shows seconds with one decimal, from 0 to 60 in steps of 0.1; the stored value is in
        /// milliseconds.
        /// </summary>
        private NumericUpDown numericNotPlayTimeMakeSilenceTime;

        private LinkLabel linkLabel2;

        private DevComponents.DotNetBar.LabelX labelX7;

        private DevComponents.DotNetBar.LabelX labelX8;

        private DevComponents.Editors.IntegerInput integerInputUpdateCheckMinutes;

        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxValidateOnLastUpdate;

        public FormJob FormJobObject { get; set; }

        public UCFunctionSettings()
        {
            InitializeComponent();
            // This handler is attached outside InitializeComponent. The call below then sets the
            // first enabled states from the designer defaults.
            this.CheckBoxValidateMinPlaytime.CheckedChanged += new EventHandler(CheckBoxValidateMinPlaytime_CheckedChanged);
            this.SetStateControls();
            // The Professional edition does not need the notice and its link. The panel moves up
            // by their height so no gap is left.
            if (ApplicationConfiguration.RunningEdition == EditionsEnum.Professional)
            {
                labelX9.Hide();
                linkLabel1.Hide();
                panel1.Location = new Point(panel1.Location.X, panel1.Location.Y - 24);
            }
        }

        /// <summary>
        /// Every CheckedChanged handler in this control calls SetStateControls, so any toggle
        /// recomputes the whole enabled state, not only the controls that depend on the box that
        /// changed.
        /// </summary>
        private void CheckBoxValidateMinPlaytime_CheckedChanged(object sender, EventArgs e)
        {
            this.SetStateControls();
        }

        private void checkBoxNotPlayTimeRemoveDestionationFiles_CheckedChanged(object sender, EventArgs e)
        {
            this.SetStateControls();
        }

        /// <summary>
        /// Wired to checkBoxNotPlayTimeFileAction, which gates both the silence option and the copy
        /// option.
        /// </summary>
        private void checkBoxNotPlayTimeMakeSilence_CheckedChanged(object sender, EventArgs e)
        {
            this.SetStateControls();
        }

        /// <summary>
        /// Wired to the copy radio button, whose state decides whether the file name box and browse
        /// button are enabled.
        /// </summary>
        private void checkBoxNotPlayTimeCopyFileEnabled_CheckedChanged(object sender, EventArgs e)
        {
            this.SetStateControls();
        }

        /// <summary>
        /// Wired to the silence radio button, whose state decides whether the silence time input is
        /// enabled.
        /// </summary>
        private void checkBoxNotPlayTimeFileActionSilenceEnabled_CheckedChanged(object sender, EventArgs e)
        {
            this.SetStateControls();
        }

        private void checkBoxPlaytimeError_CheckedChanged(object sender, EventArgs e)
        {
            this.SetStateControls();
        }

        private void checkBoxPlaytimeStop_CheckedChanged(object sender, EventArgs e)
        {
            this.SetStateControls();
        }

        private void CheckBoxValidateOnLastUpdate_CheckedChanged(object sender, EventArgs e)
        {
            this.SetStateControls();
        }

        /// <summary>
        /// Replaces the base check entirely: base.ValidateChildren is not called, so the children's
        /// own Validating handlers do not run here, and errorProvider1 is the only provider used.
        /// </summary>
        public override bool ValidateChildren()
        {
            // This clears earlier messages so a fixed field no longer shows one.
            errorProvider1.Clear();
            // When the playtime check is off, nothing is validated, even if the copy option is
            // still checked.
            if (!CheckBoxValidateMinPlaytime.Checked)
            {
                return true;
            }
            // A file name is required only when the copy option is checked. A name made only of
            // spaces counts as empty.
            if (radiobuttonNotPlayTimeFileActionCopyEnabled.Checked && TextBoxNotPlayTimeCopyFileName.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(TextBoxNotPlayTimeCopyFileName, "Vul hier een bestandsnaam in.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// A new job keeps the designer defaults, which have Stop selected and every check off.
        /// </summary>
        public void InitControlsForNewJob()
        {
        }

        /// <summary>
        /// This sets which controls are enabled from the current choices. The age check and the
        /// playtime check share the Error and Stop options.
        /// </summary>
        public void SetStateControls()
        {
            this.integerInputPlaytimeMin.Enabled = this.CheckBoxValidateMinPlaytime.Checked;
            this.integerInputPlaytimeSec.Enabled = this.CheckBoxValidateMinPlaytime.Checked;
            this.integerInputUpdateCheckMinutes.Enabled = this.CheckBoxValidateOnLastUpdate.Checked;
            // Either check alone is enough to enable the shared Error and Stop choice, because
            // both checks lead to the same failure action.
            this.radiobuttonPlaytimeError.Enabled = (this.CheckBoxValidateMinPlaytime.Checked || this.CheckBoxValidateOnLastUpdate.Checked);
            this.radiobuttonPlaytimeStop.Enabled = (this.CheckBoxValidateMinPlaytime.Checked || this.CheckBoxValidateOnLastUpdate.Checked);
            // The stop actions need both Stop and the Professional edition; in any other edition
            // these stay disabled even when they are checked.
            this.checkBoxNotPlayTimeRemoveDestionationFiles.Enabled = (this.radiobuttonPlaytimeStop.Checked && ApplicationConfiguration.RunningEdition == EditionsEnum.Professional);
            this.checkBoxNotPlayTimeFileAction.Enabled = (this.radiobuttonPlaytimeStop.Checked && ApplicationConfiguration.RunningEdition == EditionsEnum.Professional);
            // This line reads the Enabled value assigned just above, and the chain continues
            // below: the silence time follows this option, the copy option repeats this rule, the
            // name box follows the copy option, and the browse button follows the name box. Moving
            // these lines out of order would leave a control with a stale state. For example, in
            // Professional with the playtime check on, Stop, the file action and copy all checked,
            // the name box and button are enabled, but turning on only the age check leaves them
            // disabled.
            this.radiobuttonNotPlayTimeFileActionSilenceEnabled.Enabled = (this.CheckBoxValidateMinPlaytime.Checked && this.checkBoxNotPlayTimeFileAction.Enabled && this.checkBoxNotPlayTimeFileAction.Checked);
            this.numericNotPlayTimeMakeSilenceTime.Enabled = (this.radiobuttonNotPlayTimeFileActionSilenceEnabled.Enabled && this.radiobuttonNotPlayTimeFileActionSilenceEnabled.Checked);
            this.radiobuttonNotPlayTimeFileActionCopyEnabled.Enabled = (this.CheckBoxValidateMinPlaytime.Checked && this.checkBoxNotPlayTimeFileAction.Enabled && this.checkBoxNotPlayTimeFileAction.Checked);
            this.TextBoxNotPlayTimeCopyFileName.Enabled = (this.radiobuttonNotPlayTimeFileActionCopyEnabled.Enabled && this.radiobuttonNotPlayTimeFileActionCopyEnabled.Checked);
            this.ButtonSelectFileOpener.Enabled = this.TextBoxNotPlayTimeCopyFileName.Enabled;
        }

        private void ButtonSelectFileOpener_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // Any file type can be picked; the file is not checked here.
            openFileDialog.Filter = "Alle bestanden (*.*)|*.*";
            openFileDialog.Title = "Selecteer een audiobestand.";
            openFileDialog.Multiselect = false;
            // The dialog starts at the current file only when that file exists.
            if (this.TextBoxNotPlayTimeCopyFileName.Text != string.Empty && File.Exists(this.TextBoxNotPlayTimeCopyFileName.Text))
            {
                openFileDialog.FileName = this.TextBoxNotPlayTimeCopyFileName.Text;
            }
            // On Cancel the text box keeps its current value.
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.TextBoxNotPlayTimeCopyFileName.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Wraps the job's SettingsSection in a one-element array and hands it to the overload
        /// below, so both entry points load the same way.
        /// </summary>
        public void SetControlsWithSection(JobSettings pJobSettings)
        {
            this._job = pJobSettings;
            this.SetControlsWithSection(new Lib.Job.Setting.Section.ISection[]
            {
                pJobSettings.SettingsSection
            });
        }

        public void SetControlsWithSection(Lib.Job.Setting.Section.ISection[] pSection)
        {
            // Only the first element is read. It must be a SettingsSection, or the cast throws.
            SettingsSection settingsSection = (SettingsSection)pSection[0];
            // Setting Checked raises CheckedChanged and so runs SetStateControls before the
            // remaining values are loaded.
            this.CheckBoxValidateMinPlaytime.Checked = settingsSection.MinPlaytimeEnabled;
            // TotalMinutes is truncated, and Seconds holds only the remainder. For example, 150 s
            // loads as 2 min and 30 s.
            this.integerInputPlaytimeMin.Value = (int)settingsSection.MinPlaytime.TotalMinutes;
            this.integerInputPlaytimeSec.Value = settingsSection.MinPlaytime.Seconds;
            this.CheckBoxValidateOnLastUpdate.Checked = settingsSection.CheckAgeOfAudiofileEnabled;
            // The value must be between 0 and 1440 minutes to fit the input.
            this.integerInputUpdateCheckMinutes.Value = (int)settingsSection.CheckAgeOfAudiofileMinutes;
            // Any action other than Stop selects the Error option.
            if (settingsSection.MinPlaytimeAction == SettingsSection.ActionWhenNotValid.StopRunning)
            {
                this.radiobuttonPlaytimeStop.Checked = true;
            }
            else
            {
                this.radiobuttonPlaytimeError.Checked = true;
            }
            this.checkBoxNotPlayTimeRemoveDestionationFiles.Checked = settingsSection.MinPlaytimeActionRemoveDestionationFiles;
            this.checkBoxNotPlayTimeFileAction.Checked = settingsSection.MinPlaytimeActionFileEnabled;
            // The silence and copy radio buttons are loaded from two separate flags, so both may
            // end up checked at once.
            this.radiobuttonNotPlayTimeFileActionSilenceEnabled.Checked = settingsSection.MinPlaytimeActionFileEnabledAddSilenceFileTimeEnabled;
            // Milliseconds are shown as seconds with one decimal, so 2500 shows as 2.5.
            // NumericUpDown throws when Value is outside 0 to 60, so the stored value must be
            // between 0 and 60000 ms.
            this.numericNotPlayTimeMakeSilenceTime.Value = (decimal)settingsSection.MinPlaytimeActionFileEnabledAddSilenceFileTimeMs / 1000m;
            this.radiobuttonNotPlayTimeFileActionCopyEnabled.Checked = settingsSection.MinPlaytimeActionFileEnabledCopyFileEnabled;
            this.TextBoxNotPlayTimeCopyFileName.Text = settingsSection.MinPlaytimeActionFileEnabledCopyFile;
            // Each Checked change above has already updated the states using a mix of old and new
            // values. This call runs after all values are set, so the final state is right.
            this.SetStateControls();
        }

        /// <summary>
        /// Only the fields of pJobSettings.SettingsSection are changed; the reference itself is
        /// never reassigned, and SettingsSection must not be null. Nothing here runs
        /// ValidateChildren, so an empty copy file name is stored as it is.
        /// </summary>
        public void GetSectionData(ref JobSettings pJobSettings)
        {
            // Every value is written back, including values from disabled controls, so hidden
            // choices are kept with the job.
            pJobSettings.SettingsSection.MinPlaytimeEnabled = this.CheckBoxValidateMinPlaytime.Checked;
            // Seconds can be up to 99, and TimeSpan carries the overflow. So 1 min and 90 s is
            // saved as 150 s and loads back as 2 min and 30 s.
            pJobSettings.SettingsSection.MinPlaytime = new TimeSpan(0, this.integerInputPlaytimeMin.Value, this.integerInputPlaytimeSec.Value);
            pJobSettings.SettingsSection.CheckAgeOfAudiofileEnabled = this.CheckBoxValidateOnLastUpdate.Checked;
            // Stores the input's whole minutes; when loading, the stored value is cast back to
            // int.
            pJobSettings.SettingsSection.CheckAgeOfAudiofileMinutes = this.integerInputUpdateCheckMinutes.Value;
            // Error is stored whenever Stop is not checked.
            if (this.radiobuttonPlaytimeStop.Checked)
            {
                pJobSettings.SettingsSection.MinPlaytimeAction = SettingsSection.ActionWhenNotValid.StopRunning;
            }
            else
            {
                pJobSettings.SettingsSection.MinPlaytimeAction = SettingsSection.ActionWhenNotValid.Error;
            }
            pJobSettings.SettingsSection.MinPlaytimeActionRemoveDestionationFiles = this.checkBoxNotPlayTimeRemoveDestionationFiles.Checked;
            pJobSettings.SettingsSection.MinPlaytimeActionFileEnabled = this.checkBoxNotPlayTimeFileAction.Checked;
            pJobSettings.SettingsSection.MinPlaytimeActionFileEnabledAddSilenceFileTimeEnabled = this.radiobuttonNotPlayTimeFileActionSilenceEnabled.Checked;
            // This converts the seconds back to milliseconds, so 2.5 becomes 2500.
            pJobSettings.SettingsSection.MinPlaytimeActionFileEnabledAddSilenceFileTimeMs = (int)TimeSpan.FromSeconds((double)this.numericNotPlayTimeMakeSilenceTime.Value).TotalMilliseconds;
            pJobSettings.SettingsSection.MinPlaytimeActionFileEnabledCopyFileEnabled = this.radiobuttonNotPlayTimeFileActionCopyEnabled.Checked;
            // Stores the text exactly as shown, including any leading or trailing spaces that
            // ValidateChildren ignores.
            pJobSettings.SettingsSection.MinPlaytimeActionFileEnabledCopyFile = this.TextBoxNotPlayTimeCopyFileName.Text;
        }

        public void HideControls(string[] pControlsToHide)
        {
            // Passes only this control's own collection, whose single direct child is groupPanel1;
            // the matching of names against pControlsToHide is done by
            // StaticFunctionsUserControlInput.
            StaticFunctionsUserControlInput.HideControls(base.Controls, pControlsToHide);
        }

        public void ChangeLabels(Dictionary<string, string> pChangeLabels)
        {
            // Passes this control's own collection, as HideControls does; each entry in
            // pChangeLabels is applied by StaticFunctionsUserControlInput.
            StaticFunctionsUserControlInput.ChangeLabels(base.Controls, pChangeLabels);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Handles the "meer info" link next to the edition notice, which the constructor hides
            // in the Professional edition.
            SupportInput.UserClickOnMoreInfo();
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Handles the "meer info" link next to the file age check.
            SupportInput.UserClickOnMoreInfoAboutUpdateCheck();
        }

        // Dispose voor de hele component.
        protected override void Dispose(bool disposing)
        {
            // disposing is false when this runs from a finalizer; managed members such as the
            // ErrorProviders in components are released only when it is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout between SuspendLayout and BeginInit calls and their matching
        /// ResumeLayout and EndInit calls, so properties are applied without layout passes in
        /// between. These defaults are what a new job keeps: every dependent control starts
        /// disabled, Stop starts checked, and the file age input is limited to 0 to 1440 minutes.
        /// Every CheckedChanged handler is attached here except the one for
        /// CheckBoxValidateMinPlaytime, which the constructor adds after this method returns. The
        /// copy file name box accepts at most 100 typed characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            CheckBoxValidateMinPlaytime = new DevComponents.DotNetBar.Controls.CheckBoxX();
            groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            linkLabel2 = new LinkLabel();
            labelX7 = new DevComponents.DotNetBar.LabelX();
            labelX8 = new DevComponents.DotNetBar.LabelX();
            integerInputUpdateCheckMinutes = new DevComponents.Editors.IntegerInput();
            CheckBoxValidateOnLastUpdate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            panel1 = new Panel();
            numericNotPlayTimeMakeSilenceTime = new NumericUpDown();
            radiobuttonNotPlayTimeFileActionSilenceEnabled = new DevComponents.DotNetBar.Controls.CheckBoxX();
            checkBoxNotPlayTimeRemoveDestionationFiles = new DevComponents.DotNetBar.Controls.CheckBoxX();
            radiobuttonNotPlayTimeFileActionCopyEnabled = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ButtonSelectFileOpener = new DevComponents.DotNetBar.ButtonX();
            TextBoxNotPlayTimeCopyFileName = new DevComponents.DotNetBar.Controls.TextBoxX();
            labelX6 = new DevComponents.DotNetBar.LabelX();
            checkBoxNotPlayTimeFileAction = new DevComponents.DotNetBar.Controls.CheckBoxX();
            radiobuttonPlaytimeError = new DevComponents.DotNetBar.Controls.CheckBoxX();
            linkLabel1 = new LinkLabel();
            labelX9 = new DevComponents.DotNetBar.LabelX();
            radiobuttonPlaytimeStop = new DevComponents.DotNetBar.Controls.CheckBoxX();
            labelX5 = new DevComponents.DotNetBar.LabelX();
            labelX4 = new DevComponents.DotNetBar.LabelX();
            integerInputPlaytimeSec = new DevComponents.Editors.IntegerInput();
            labelX3 = new DevComponents.DotNetBar.LabelX();
            labelX1 = new DevComponents.DotNetBar.LabelX();
            integerInputPlaytimeMin = new DevComponents.Editors.IntegerInput();
            labelX2 = new DevComponents.DotNetBar.LabelX();
            line1 = new JalleRio.Lib.UserControls.Drawing.Line();
            errorProvider1 = new ErrorProvider(components);
            errorProvider2 = new ErrorProvider(components);
            groupPanel1.SuspendLayout();
            ((ISupportInitialize)integerInputUpdateCheckMinutes).BeginInit();
            panel1.SuspendLayout();
            ((ISupportInitialize)numericNotPlayTimeMakeSilenceTime).BeginInit();
            ((ISupportInitialize)integerInputPlaytimeSec).BeginInit();
            ((ISupportInitialize)integerInputPlaytimeMin).BeginInit();
            ((ISupportInitialize)errorProvider1).BeginInit();
            ((ISupportInitialize)errorProvider2).BeginInit();
            SuspendLayout();
            CheckBoxValidateMinPlaytime.BackColor = Color.Transparent;
            CheckBoxValidateMinPlaytime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            CheckBoxValidateMinPlaytime.Location = new Point(11, 31);
            CheckBoxValidateMinPlaytime.Name = "CheckBoxValidateMinPlaytime";
            CheckBoxValidateMinPlaytime.Size = new Size(437, 27);
            CheckBoxValidateMinPlaytime.TabIndex = 0;
            CheckBoxValidateMinPlaytime.Text = "Controleer het gedownloade audiobestand op minimale afspeelduur:";
            CheckBoxValidateMinPlaytime.TextColor = Color.Black;
            groupPanel1.CanvasColor = SystemColors.Control;
            groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            groupPanel1.Controls.Add(linkLabel2);
            groupPanel1.Controls.Add(labelX7);
            groupPanel1.Controls.Add(labelX8);
            groupPanel1.Controls.Add(integerInputUpdateCheckMinutes);
            groupPanel1.Controls.Add(CheckBoxValidateOnLastUpdate);
            groupPanel1.Controls.Add(panel1);
            groupPanel1.Controls.Add(radiobuttonPlaytimeError);
            groupPanel1.Controls.Add(linkLabel1);
            groupPanel1.Controls.Add(labelX9);
            groupPanel1.Controls.Add(radiobuttonPlaytimeStop);
            groupPanel1.Controls.Add(labelX5);
            groupPanel1.Controls.Add(labelX4);
            groupPanel1.Controls.Add(integerInputPlaytimeSec);
            groupPanel1.Controls.Add(labelX3);
            groupPanel1.Controls.Add(labelX1);
            groupPanel1.Controls.Add(integerInputPlaytimeMin);
            groupPanel1.Controls.Add(labelX2);
            groupPanel1.Controls.Add(line1);
            groupPanel1.Controls.Add(CheckBoxValidateMinPlaytime);
            groupPanel1.DisabledBackColor = Color.Empty;
            groupPanel1.Dock = DockStyle.Fill;
            groupPanel1.Location = new Point(0, 0);
            groupPanel1.Name = "groupPanel1";
            groupPanel1.Size = new Size(477, 466);
            groupPanel1.Style.BackColor = Color.FromArgb(239, 239, 239);
            groupPanel1.Style.BackColor2 = Color.FromArgb(239, 239, 239);
            groupPanel1.Style.BackColorGradientAngle = 90;
            groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderBottomWidth = 1;
            groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderLeftWidth = 1;
            groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderRightWidth = 1;
            groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderTopWidth = 1;
            groupPanel1.Style.CornerDiameter = 4;
            groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel1.TabIndex = 3;
            groupPanel1.Text = "Instellingen en validaties";
            linkLabel2.AutoSize = true;
            linkLabel2.BackColor = Color.Transparent;
            linkLabel2.Cursor = Cursors.Hand;
            linkLabel2.Location = new Point(327, 94);
            linkLabel2.Name = "linkLabel2";
            linkLabel2.Size = new Size(50, 13);
            linkLabel2.TabIndex = 155;
            linkLabel2.TabStop = true;
            linkLabel2.Text = "meer info";
            linkLabel2.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel2_LinkClicked);
            labelX7.BackColor = Color.Transparent;
            labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX7.ForeColor = Color.Black;
            labelX7.Location = new Point(208, 115);
            labelX7.Name = "labelX7";
            labelX7.Size = new Size(44, 23);
            labelX7.TabIndex = 154;
            labelX7.Text = "minuten";
            labelX8.BackColor = Color.Transparent;
            labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX8.ForeColor = Color.Black;
            labelX8.Location = new Point(32, 115);
            labelX8.Name = "labelX8";
            labelX8.Size = new Size(109, 23);
            labelX8.TabIndex = 153;
            labelX8.Text = "Maximale ouderdom:";
            integerInputUpdateCheckMinutes.BackgroundStyle.Class = "DateTimeInputBackground";
            integerInputUpdateCheckMinutes.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            integerInputUpdateCheckMinutes.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            integerInputUpdateCheckMinutes.Enabled = false;
            integerInputUpdateCheckMinutes.Location = new Point(145, 118);
            integerInputUpdateCheckMinutes.MaxValue = 1440;
            integerInputUpdateCheckMinutes.MinValue = 0;
            integerInputUpdateCheckMinutes.Name = "integerInputUpdateCheckMinutes";
            integerInputUpdateCheckMinutes.ShowUpDown = true;
            integerInputUpdateCheckMinutes.Size = new Size(57, 20);
            integerInputUpdateCheckMinutes.TabIndex = 152;
            CheckBoxValidateOnLastUpdate.BackColor = Color.Transparent;
            CheckBoxValidateOnLastUpdate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            CheckBoxValidateOnLastUpdate.Location = new Point(11, 86);
            CheckBoxValidateOnLastUpdate.Name = "CheckBoxValidateOnLastUpdate";
            CheckBoxValidateOnLastUpdate.Size = new Size(437, 27);
            CheckBoxValidateOnLastUpdate.TabIndex = 151;
            CheckBoxValidateOnLastUpdate.Text = "Controleer of het gedownloade audiobestand niet te oud is:";
            CheckBoxValidateOnLastUpdate.TextColor = Color.Black;
            CheckBoxValidateOnLastUpdate.CheckedChanged += new EventHandler(CheckBoxValidateOnLastUpdate_CheckedChanged);
            panel1.BackColor = Color.Transparent;
            panel1.Controls.Add(numericNotPlayTimeMakeSilenceTime);
            panel1.Controls.Add(radiobuttonNotPlayTimeFileActionSilenceEnabled);
            panel1.Controls.Add(checkBoxNotPlayTimeRemoveDestionationFiles);
            panel1.Controls.Add(radiobuttonNotPlayTimeFileActionCopyEnabled);
            panel1.Controls.Add(ButtonSelectFileOpener);
            panel1.Controls.Add(TextBoxNotPlayTimeCopyFileName);
            panel1.Controls.Add(labelX6);
            panel1.Controls.Add(checkBoxNotPlayTimeFileAction);
            panel1.Location = new Point(32, 280);
            panel1.Name = "panel1";
            panel1.Size = new Size(338, 158);
            panel1.TabIndex = 150;
            numericNotPlayTimeMakeSilenceTime.DecimalPlaces = 1;
            numericNotPlayTimeMakeSilenceTime.Enabled = false;
            numericNotPlayTimeMakeSilenceTime.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            numericNotPlayTimeMakeSilenceTime.Location = new Point(168, 72);
            numericNotPlayTimeMakeSilenceTime.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            numericNotPlayTimeMakeSilenceTime.Name = "numericNotPlayTimeMakeSilenceTime";
            numericNotPlayTimeMakeSilenceTime.Size = new Size(54, 20);
            numericNotPlayTimeMakeSilenceTime.TabIndex = 151;
            numericNotPlayTimeMakeSilenceTime.TextAlign = HorizontalAlignment.Center;
            radiobuttonNotPlayTimeFileActionSilenceEnabled.BackColor = Color.Transparent;
            radiobuttonNotPlayTimeFileActionSilenceEnabled.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            radiobuttonNotPlayTimeFileActionSilenceEnabled.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            radiobuttonNotPlayTimeFileActionSilenceEnabled.Enabled = false;
            radiobuttonNotPlayTimeFileActionSilenceEnabled.Location = new Point(31, 66);
            radiobuttonNotPlayTimeFileActionSilenceEnabled.Name = "radiobuttonNotPlayTimeFileActionSilenceEnabled";
            radiobuttonNotPlayTimeFileActionSilenceEnabled.Size = new Size(128, 27);
            radiobuttonNotPlayTimeFileActionSilenceEnabled.TabIndex = 148;
            radiobuttonNotPlayTimeFileActionSilenceEnabled.Text = "Een stilte bestand van";
            radiobuttonNotPlayTimeFileActionSilenceEnabled.TextColor = Color.Black;
            radiobuttonNotPlayTimeFileActionSilenceEnabled.CheckedChanged += new EventHandler(checkBoxNotPlayTimeFileActionSilenceEnabled_CheckedChanged);
            checkBoxNotPlayTimeRemoveDestionationFiles.BackColor = Color.Transparent;
            checkBoxNotPlayTimeRemoveDestionationFiles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxNotPlayTimeRemoveDestionationFiles.Enabled = false;
            checkBoxNotPlayTimeRemoveDestionationFiles.Location = new Point(13, 3);
            checkBoxNotPlayTimeRemoveDestionationFiles.Name = "checkBoxNotPlayTimeRemoveDestionationFiles";
            checkBoxNotPlayTimeRemoveDestionationFiles.Size = new Size(298, 27);
            checkBoxNotPlayTimeRemoveDestionationFiles.TabIndex = 139;
            checkBoxNotPlayTimeRemoveDestionationFiles.Text = "Verwijder bestaande doelbestand uit alle doel mappen";
            checkBoxNotPlayTimeRemoveDestionationFiles.TextColor = Color.Black;
            checkBoxNotPlayTimeRemoveDestionationFiles.CheckedChanged += new EventHandler(checkBoxNotPlayTimeRemoveDestionationFiles_CheckedChanged);
            radiobuttonNotPlayTimeFileActionCopyEnabled.BackColor = Color.Transparent;
            radiobuttonNotPlayTimeFileActionCopyEnabled.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            radiobuttonNotPlayTimeFileActionCopyEnabled.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            radiobuttonNotPlayTimeFileActionCopyEnabled.Enabled = false;
            radiobuttonNotPlayTimeFileActionCopyEnabled.Location = new Point(31, 98);
            radiobuttonNotPlayTimeFileActionCopyEnabled.Name = "radiobuttonNotPlayTimeFileActionCopyEnabled";
            radiobuttonNotPlayTimeFileActionCopyEnabled.Size = new Size(277, 27);
            radiobuttonNotPlayTimeFileActionCopyEnabled.TabIndex = 140;
            radiobuttonNotPlayTimeFileActionCopyEnabled.Text = "Het volgende audiobestand:";
            radiobuttonNotPlayTimeFileActionCopyEnabled.TextColor = Color.Black;
            radiobuttonNotPlayTimeFileActionCopyEnabled.CheckedChanged += new EventHandler(checkBoxNotPlayTimeCopyFileEnabled_CheckedChanged);
            ButtonSelectFileOpener.AccessibleRole = AccessibleRole.PushButton;
            ButtonSelectFileOpener.Image = (Image)Resources.ResourceManager.GetObject("FolderOpenSmall", Resources.Culture);
            ButtonSelectFileOpener.Location = new Point(288, 129);
            ButtonSelectFileOpener.Name = "ButtonSelectFileOpener";
            ButtonSelectFileOpener.Size = new Size(23, 20);
            ButtonSelectFileOpener.TabIndex = 147;
            ButtonSelectFileOpener.Click += new EventHandler(ButtonSelectFileOpener_Click);
            TextBoxNotPlayTimeCopyFileName.Border.Class = "TextBoxBorder";
            TextBoxNotPlayTimeCopyFileName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            TextBoxNotPlayTimeCopyFileName.Enabled = false;
            TextBoxNotPlayTimeCopyFileName.Location = new Point(50, 129);
            TextBoxNotPlayTimeCopyFileName.MaxLength = 100;
            TextBoxNotPlayTimeCopyFileName.Name = "TextBoxNotPlayTimeCopyFileName";
            TextBoxNotPlayTimeCopyFileName.Size = new Size(232, 20);
            TextBoxNotPlayTimeCopyFileName.TabIndex = 143;
            labelX6.BackColor = Color.Transparent;
            labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX6.ForeColor = Color.Black;
            labelX6.Location = new Point(228, 69);
            labelX6.Name = "labelX6";
            labelX6.Size = new Size(56, 23);
            labelX6.TabIndex = 146;
            labelX6.Text = "seconden";
            checkBoxNotPlayTimeFileAction.BackColor = Color.Transparent;
            checkBoxNotPlayTimeFileAction.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxNotPlayTimeFileAction.Enabled = false;
            checkBoxNotPlayTimeFileAction.Location = new Point(13, 35);
            checkBoxNotPlayTimeFileAction.Name = "checkBoxNotPlayTimeFileAction";
            checkBoxNotPlayTimeFileAction.Size = new Size(314, 27);
            checkBoxNotPlayTimeFileAction.TabIndex = 144;
            checkBoxNotPlayTimeFileAction.Text = "Plaats een audiobestand in doel mappen:";
            checkBoxNotPlayTimeFileAction.TextColor = Color.Black;
            checkBoxNotPlayTimeFileAction.CheckedChanged += new EventHandler(checkBoxNotPlayTimeMakeSilence_CheckedChanged);
            radiobuttonPlaytimeError.BackColor = Color.Transparent;
            radiobuttonPlaytimeError.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            radiobuttonPlaytimeError.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            radiobuttonPlaytimeError.Enabled = false;
            radiobuttonPlaytimeError.Location = new Point(32, 181);
            radiobuttonPlaytimeError.Name = "radiobuttonPlaytimeError";
            radiobuttonPlaytimeError.Size = new Size(364, 23);
            radiobuttonPlaytimeError.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            radiobuttonPlaytimeError.TabIndex = 138;
            radiobuttonPlaytimeError.Text = "Opdracht als fout afhandelen (zie opdracht 'Algemeen' voor opties)";
            radiobuttonPlaytimeError.TextColor = Color.Black;
            radiobuttonPlaytimeError.CheckedChanged += new EventHandler(checkBoxPlaytimeError_CheckedChanged);
            linkLabel1.AutoSize = true;
            linkLabel1.BackColor = Color.Transparent;
            linkLabel1.Cursor = Cursors.Hand;
            linkLabel1.Location = new Point(366, 254);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new Size(50, 13);
            linkLabel1.TabIndex = 149;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "meer info";
            linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel1_LinkClicked);
            labelX9.BackColor = Color.Transparent;
            labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX9.Location = new Point(52, 249);
            labelX9.Name = "labelX9";
            labelX9.Size = new Size(311, 23);
            labelX9.TabIndex = 148;
            labelX9.Text = "<font color='red'>Onderstaande opties uitsluitend voor de professionele editie.</font>";
            radiobuttonPlaytimeStop.BackColor = Color.Transparent;
            radiobuttonPlaytimeStop.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            radiobuttonPlaytimeStop.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            radiobuttonPlaytimeStop.Checked = true;
            radiobuttonPlaytimeStop.CheckState = CheckState.Checked;
            radiobuttonPlaytimeStop.CheckValue = "Y";
            radiobuttonPlaytimeStop.Enabled = false;
            radiobuttonPlaytimeStop.Location = new Point(32, 197);
            radiobuttonPlaytimeStop.Name = "radiobuttonPlaytimeStop";
            radiobuttonPlaytimeStop.Size = new Size(311, 44);
            radiobuttonPlaytimeStop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            radiobuttonPlaytimeStop.TabIndex = 137;
            radiobuttonPlaytimeStop.Text = "Opdracht niet verder uitvoeren. \r\nVoer eventueel de volgende acties uit:";
            radiobuttonPlaytimeStop.TextColor = Color.Black;
            radiobuttonPlaytimeStop.CheckedChanged += new EventHandler(checkBoxPlaytimeStop_CheckedChanged);
            labelX5.BackColor = Color.Transparent;
            labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX5.ForeColor = Color.Black;
            labelX5.Location = new Point(11, 146);
            labelX5.Name = "labelX5";
            labelX5.Size = new Size(446, 34);
            labelX5.TabIndex = 136;
            labelX5.Text = "Wanneer het audiobestand niet de minimale afspeelduur heeft, of audiobestand is ouder dan ingesteld:";
            labelX5.WordWrap = true;
            labelX4.BackColor = Color.Transparent;
            labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX4.ForeColor = Color.Black;
            labelX4.Location = new Point(321, 61);
            labelX4.Name = "labelX4";
            labelX4.Size = new Size(56, 23);
            labelX4.TabIndex = 135;
            labelX4.Text = "seconden";
            integerInputPlaytimeSec.BackgroundStyle.Class = "DateTimeInputBackground";
            integerInputPlaytimeSec.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            integerInputPlaytimeSec.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            integerInputPlaytimeSec.Enabled = false;
            integerInputPlaytimeSec.Location = new Point(258, 64);
            integerInputPlaytimeSec.MaxValue = 99;
            integerInputPlaytimeSec.MinValue = 0;
            integerInputPlaytimeSec.Name = "integerInputPlaytimeSec";
            integerInputPlaytimeSec.ShowUpDown = true;
            integerInputPlaytimeSec.Size = new Size(57, 20);
            integerInputPlaytimeSec.TabIndex = 134;
            labelX3.BackColor = Color.Transparent;
            labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX3.ForeColor = Color.Black;
            labelX3.Location = new Point(208, 61);
            labelX3.Name = "labelX3";
            labelX3.Size = new Size(44, 23);
            labelX3.TabIndex = 133;
            labelX3.Text = "minuten";
            labelX1.BackColor = Color.Transparent;
            labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX1.ForeColor = Color.Black;
            labelX1.Location = new Point(32, 61);
            labelX1.Name = "labelX1";
            labelX1.Size = new Size(109, 23);
            labelX1.TabIndex = 132;
            labelX1.Text = "Minimale afspeelduur:";
            integerInputPlaytimeMin.BackgroundStyle.Class = "DateTimeInputBackground";
            integerInputPlaytimeMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            integerInputPlaytimeMin.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            integerInputPlaytimeMin.Enabled = false;
            integerInputPlaytimeMin.Location = new Point(145, 64);
            integerInputPlaytimeMin.MaxValue = 99;
            integerInputPlaytimeMin.MinValue = 0;
            integerInputPlaytimeMin.Name = "integerInputPlaytimeMin";
            integerInputPlaytimeMin.ShowUpDown = true;
            integerInputPlaytimeMin.Size = new Size(57, 20);
            integerInputPlaytimeMin.TabIndex = 131;
            labelX2.BackColor = Color.Transparent;
            labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX2.Location = new Point(8, 6);
            labelX2.Name = "labelX2";
            labelX2.Size = new Size(50, 17);
            labelX2.TabIndex = 129;
            labelX2.Text = "Validaties";
            line1.EndColor = Color.FromArgb(175, 210, 255);
            line1.HeightLine = 1;
            line1.Location = new Point(64, 19);
            line1.Name = "line1";
            line1.Size = new Size(393, 1);
            line1.StartColor = Color.FromArgb(186, 222, 221);
            line1.TabIndex = 130;
            errorProvider1.ContainerControl = this;
            errorProvider2.ContainerControl = this;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(groupPanel1);
            base.Name = "UCFunctionSettings";
            base.Size = new Size(477, 466);
            groupPanel1.ResumeLayout(false);
            groupPanel1.PerformLayout();
            ((ISupportInitialize)integerInputUpdateCheckMinutes).EndInit();
            panel1.ResumeLayout(false);
            ((ISupportInitialize)numericNotPlayTimeMakeSilenceTime).EndInit();
            ((ISupportInitialize)integerInputPlaytimeSec).EndInit();
            ((ISupportInitialize)integerInputPlaytimeMin).EndInit();
            ((ISupportInitialize)errorProvider1).EndInit();
            ((ISupportInitialize)errorProvider2).EndInit();
            ResumeLayout(false);
        }
    }
}
