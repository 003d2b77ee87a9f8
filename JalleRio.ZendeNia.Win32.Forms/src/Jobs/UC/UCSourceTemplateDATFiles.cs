/*
 * Job source editor for the DAT files template: the user picks a DAT profile name in an editable
 * combo filled from the user configuration's DAT profiles. A job's source section is read into the
 * combo through SetControlsWithSection, checked by ValidateChildren and written back by
 * GetSectionData as template id, description and a single "profile" setting. Both a new job and a
 * section without "profile" start from DATFilesConfiguration.DefaultName, so the combo is never
 * left empty by these two paths.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.DATFiles;
using JalleRio.ZendeNia.Lib.Job.Execution.Sources;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    /// <summary>
    /// Audioleverancier 'DAT Files': de opdracht volgt de DAT map van een DAT profiel (zie
    /// Instellingen, tabblad DAT bestanden). Het profiel staat in de sjabloon instelling "profile".
    /// </summary>
    public class UCSourceTemplateDATFiles : UCBase, IUserControlJobSettingsInput, IUserControlSourceTemplate
    {
        private IContainer components;
        private ErrorProvider errorProvider1;
        private LabelX labelX10;
        private JalleRio.Lib.UserControls.Drawing.Line line2;
        private LabelX labelX1;
        private ComboBoxEx comboBoxExProfile;
        private LabelX labelX2;

        /// <summary>
        /// The profile list is read once here from the user configuration; profiles added later
        /// appear only in a newly built control, though any name can still be typed.
        /// </summary>
        public UCSourceTemplateDATFiles()
        {
            InitializeComponent();
            base.Titel = DATFilesProcess.DATFILES_TEMPLATENAME;
            foreach (DATFilesConfiguration iProfile in UserConfiguration.DefaultUserConfiguration.DATProfiles)
            {
                this.comboBoxExProfile.Items.Add(iProfile.DATProfile);
            }
        }

        public new void InitControlsForNewJob()
        {
            this.comboBoxExProfile.Text = DATFilesConfiguration.DefaultName;
        }

        /// <summary>
        /// Wraps the job's source section in a one-element array for the overload below.
        /// </summary>
        public new void SetControlsWithSection(JobSettings pJobSettings)
        {
            this.SetControlsWithSection(new ISection[] { pJobSettings.SourceSection });
        }

        /// <summary>
        /// Only pSection[0] is read and it must be a SourceSection; if "profile" occurs more than
        /// once, the last value is the one shown.
        /// </summary>
        public void SetControlsWithSection(ISection[] pSection)
        {
            // Zonder "profile" gebruikt de opdracht het profiel "Standaard".
            this.comboBoxExProfile.Text = DATFilesConfiguration.DefaultName;
            foreach (KeyValuePair<string, string> setting in ((SourceSection)pSection[0]).TemplateSettingsGet)
            {
                if (setting.Key == "profile")
                {
                    this.comboBoxExProfile.Text = setting.Value;
                }
            }
        }

        /// <summary>
        /// Clears every template setting first, so "profile" is the only one stored; the text is
        /// trimmed, so " Nieuws " is saved as "Nieuws".
        /// </summary>
        public void GetSectionData(ref JobSettings pJobSettings)
        {
            pJobSettings.SourceSection.Source = SourceEnum.Template;
            pJobSettings.SourceSection.TemplateId = DATFilesProcess.DATFILES_TEMPLATEID;
            pJobSettings.SourceSection.TemplateDescription = DATFilesProcess.DATFILES_TEMPLATENAME;
            pJobSettings.SourceSection.TemplateSettingsClear();
            pJobSettings.SourceSection.TemplateSettingsAdd("profile", this.comboBoxExProfile.Text.Trim());
        }

        public void HideControls(string[] pControlsToHide)
        {
            StaticFunctionsUserControlInput.HideControls(this.Controls, pControlsToHide);
        }

        public void ChangeLabels(Dictionary<string, string> pChangeLabels)
        {
            StaticFunctionsUserControlInput.ChangeLabels(this.Controls, pChangeLabels);
        }

        /// <summary>
        /// Only checks for a non-blank name; since the combo is editable, a name that matches no
        /// configured profile still passes.
        /// </summary>
        public override bool ValidateChildren()
        {
            this.errorProvider1.Clear();
            if (this.comboBoxExProfile.Text.Trim().Length == 0)
            {
                this.errorProvider1.SetError(this.comboBoxExProfile, "Selecteer een DAT profiel.");
                return false;
            }
            return true;
        }

        public new FormJob FormJobObject { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.errorProvider1 = new ErrorProvider(this.components);
            this.labelX10 = new LabelX();
            this.line2 = new JalleRio.Lib.UserControls.Drawing.Line();
            this.labelX1 = new LabelX();
            this.comboBoxExProfile = new ComboBoxEx();
            this.labelX2 = new LabelX();
            this.groupPanel1.SuspendLayout();
            ((ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.labelX10);
            this.groupPanel1.Controls.Add(this.line2);
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Controls.Add(this.comboBoxExProfile);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Text = "Bron: DAT bestanden";
            // 
            // labelX10
            // 
            this.labelX10.BackColor = Color.Transparent;
            this.labelX10.Location = new Point(18, 22);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new Size(84, 17);
            this.labelX10.Text = "DAT profiel";
            // 
            // line2
            // 
            this.line2.EndColor = Color.FromArgb(175, 210, 255);
            this.line2.HeightLine = 1;
            this.line2.Location = new Point(85, 34);
            this.line2.Name = "line2";
            this.line2.Size = new Size(369, 1);
            this.line2.StartColor = Color.FromArgb(186, 222, 221);
            // 
            // labelX1
            // 
            this.labelX1.BackColor = Color.Transparent;
            this.labelX1.Location = new Point(18, 55);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(100, 23);
            this.labelX1.Text = "Profiel:";
            // 
            // comboBoxExProfile
            // 
            this.comboBoxExProfile.DropDownStyle = ComboBoxStyle.DropDown;
            this.comboBoxExProfile.Location = new Point(126, 57);
            this.comboBoxExProfile.MaxLength = 50;
            this.comboBoxExProfile.Name = "comboBoxExProfile";
            this.comboBoxExProfile.Size = new Size(254, 21);
            this.comboBoxExProfile.Style = eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxExProfile.TabIndex = 0;
            // 
            // labelX2
            // 
            this.labelX2.BackColor = Color.Transparent;
            this.labelX2.Location = new Point(18, 95);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new Size(436, 80);
            this.labelX2.Text = "De opdracht wordt uitgevoerd bij elk nieuw DAT bestand in de DAT map van dit profiel. " +
                "De mappen en stiltes van een profiel stelt u in via Instellingen, tabblad DAT bestanden.";
            this.labelX2.TextLineAlignment = StringAlignment.Near;
            this.labelX2.WordWrap = true;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // UCSourceTemplateDATFiles
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "UCSourceTemplateDATFiles";
            this.groupPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
