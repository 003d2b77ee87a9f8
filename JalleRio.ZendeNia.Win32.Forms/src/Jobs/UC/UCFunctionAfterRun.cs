/*
 * Holds the settings page for what a job does after a successful run: run a command with
 * parameters, start another job, and generate an XML document. SetControlsWithSection copies these
 * from a job's GeneralSection into the controls, and GetSectionData writes them back through the
 * same properties. In the Freeware edition the job-chaining and XML controls are disabled, and the
 * job-chaining getters return values kept in private fields, so loaded settings are written back
 * unchanged. SetControlsWithSection must store the job's own Guid before SuccessRunJob is set,
 * because that setter uses it to drop the job from the list of follow-up jobs.
 */
namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using JalleRio.ZendeNia.Lib.Configuration;
    using JalleRio.ZendeNia.Lib.General.Enums;
    using JalleRio.ZendeNia.Lib.Job.Setting;
    using JalleRio.ZendeNia.Lib.Job.Setting.Section;
    using JalleRio.ZendeNia.Win32.Forms.Jobs.Support;

    public partial class UCFunctionAfterRun : UserControl, IUserControlJobSettingsInput
    {
        /// <summary>
        /// Guid of the job being edited, taken from its GeneralSection; SuccessRunJob's setter
        /// removes this job from the follow-up choices so a job cannot be chained to itself.
        /// </summary>
        private Guid _guidofjob = Guid.Empty;
        /// <summary>
        /// These two fields keep the last values given to SuccessRunJobEnabled and SuccessRunJob;
        /// in Freeware the getters return them instead of reading the disabled controls.
        /// </summary>
        private bool _guidofsuccessenabled = false;
        private Guid _guidofsuccessjob = Guid.Empty;

        public UCFunctionAfterRun()
        {
            InitializeComponent();

            // In Freeware the XML and follow-up job options are disabled and the professional-only
            // notice and info link are shown.
            if (ApplicationConfiguration.RunningEdition == EditionsEnum.Freeware)
            {
                this.CheckboxXmlDoc.Enabled = false;
                this.labelX3.Text += "<br/><font color='red'>Uitsluitend beschikbaar voor de professionele editie.</font>";
                this.comboBoxSuccessRunJob.Enabled = false;
                this.checkBoxXSuccessRunJob.Enabled = false;
                this.labelX9.Visible = true;
                this.linkLabel1.Visible = true;
            }
        }

        private void CheckBoxRunCmd_CheckedChanged(object sender, EventArgs e)
        {
            this.EditBoxRunCmd.Enabled = this.CheckBoxRunCmd.Checked;
            this.EditBoxRunCmdParam.Enabled = this.CheckBoxRunCmd.Checked;
            // The watermark marks the command as required only while the option is on, matching
            // the check in ValidateChildren.
            this.EditBoxRunCmd.WatermarkText = this.CheckBoxRunCmd.Checked ? "Verplicht veld" : string.Empty;
        }

        private void checkBoxXFailedRunJob_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to checkBoxXSuccessRunJob in the designer; the job list is usable only in the
            // Professional edition and only while that checkbox is ticked.
            this.comboBoxSuccessRunJob.Enabled = (ApplicationConfiguration.RunningEdition == EditionsEnum.Professional) && this.checkBoxXSuccessRunJob.Checked;
        }

        /// <summary>
        /// Clears earlier errors, then runs both checks without stopping at the first. With the
        /// command option ticked, an empty command and no job selected, both controls get an error
        /// and the result is false.
        /// </summary>
        public override bool ValidateChildren()
        {
            bool lReturn = true;

            this.errorProvider1.Clear();
            // Only an exactly empty string fails here; a command made of spaces passes.
            if (this.CheckBoxRunCmd.Checked && this.EditBoxRunCmd.Text == String.Empty)
            {
                this.errorProvider1.SetError(this.EditBoxRunCmd, "Verplicht veld of de-selecteer de optie.");
                lReturn = false;
            }

            if (ApplicationConfiguration.RunningEdition == EditionsEnum.Professional && (this.checkBoxXSuccessRunJob.Checked && this.comboBoxSuccessRunJob.SelectedItem == null))
            {
                this.errorProvider1.SetError(this.comboBoxSuccessRunJob, "Selecteer een opdracht.");
                lReturn = false;
            }

            return lReturn;
        }

        public bool RunCmdWhenSuccessfullyEnable
        {
            get { return this.CheckBoxRunCmd.Checked; }
            set { this.CheckBoxRunCmd.Checked = value; }
        }

        public string RunCmdWhenSuccessfullyCmd
        {
            get { return this.EditBoxRunCmd.Text; }
            set { this.EditBoxRunCmd.Text = value; }
        }

        public string RunCmdWhenSuccessfullyParam
        {
            get { return this.EditBoxRunCmdParam.Text; }
            set { this.EditBoxRunCmdParam.Text = value; }
        }

        public bool CreateXMLDoc
        {
            get { return this.CheckboxXmlDoc.Checked; }
            set { this.CheckboxXmlDoc.Checked = value; }
        }

        public bool SuccessRunJobEnabled
        {
            get
            {
                if (ApplicationConfiguration.RunningEdition == EditionsEnum.Freeware)
                {
                    return this._guidofsuccessenabled;
                }
                else
                {
                    return this.checkBoxXSuccessRunJob.Checked;
                }
            }
            set
            {
                // Both the field and the checkbox are set, so the value survives in Freeware even
                // though SuccessRunJob's setter later unticks the checkbox there.
                this._guidofsuccessenabled = value;
                this.checkBoxXSuccessRunJob.Checked = value;
            }
        }


        public Guid SuccessRunJob
        {
            get
            {
                if (ApplicationConfiguration.RunningEdition == EditionsEnum.Freeware)
                {
                    return this._guidofsuccessjob;
                }
                else
                {
                    if (this.comboBoxSuccessRunJob.SelectedItem == null)
                    {
                        return Guid.Empty;
                    }
                    else
                    {
                        // Items in the combo are JobSettings objects from the DataSource bound in
                        // the setter, so the cast holds for any selected item.
                        return ((JalleRio.ZendeNia.Lib.Job.Setting.JobSettings)this.comboBoxSuccessRunJob.SelectedItem).GeneralSection.Guid;
                    }
                }
            }
            set
            {
                this._guidofsuccessjob = value;
                // Clears the old selection first, so a Guid that matches no listed job leaves
                // nothing selected and the getter returns Guid.Empty.
                this.comboBoxSuccessRunJob.SelectedItem = null;

                if (ApplicationConfiguration.RunningEdition == EditionsEnum.Professional)
                {
                    List<JobSettings> lJobs = JobAdmin.DefaultInstance.GetAvailableJobs();
                    JobSettings lSelected = lJobs.Where(lJob => lJob._generalsection.Guid == this._guidofjob).FirstOrDefault();
                    if (lSelected != null)
                    {
                        lJobs.Remove(lSelected);
                    }
                    // Binding a new DataSource can select its first item, so the index is reset to
                    // -1 before the matching job is searched for; if several jobs share the Guid,
                    // the last one found stays selected.
                    this.comboBoxSuccessRunJob.DataSource = lJobs;
                    this.comboBoxSuccessRunJob.SelectedIndex = -1;
                    foreach (JalleRio.ZendeNia.Lib.Job.Setting.JobSettings lSetting in this.comboBoxSuccessRunJob.Items)
                    {
                        if (lSetting._generalsection.Guid == value)
                        {
                            this.comboBoxSuccessRunJob.SelectedItem = lSetting;
                        }
                    }
                }
                else
                {
                    // Outside the Professional edition the checkbox is unticked here, which is why
                    // the Enabled getter reads the field in Freeware.
                    this.checkBoxXSuccessRunJob.Checked = false;
                }
            }
        }

        public void InitControlsForNewJob()
        {
        }

        public void SetControlsWithSection(JobSettings pJobSettings)
        {
            this.SetControlsWithSection(new ISection[] { pJobSettings.GeneralSection });
        }

        /// <summary>
        /// Expects the first array element to be a GeneralSection; a different section type makes
        /// the cast throw. The job Guid is stored before the follow-up job is set, and the Enabled
        /// flag is set before the job, because the job setter may untick the checkbox.
        /// </summary>
        public void SetControlsWithSection(ISection[] pSection)
        {
            JalleRio.ZendeNia.Lib.Job.Setting.Section.GeneralSection lGeneralSection = (JalleRio.ZendeNia.Lib.Job.Setting.Section.GeneralSection)pSection[0];
            this._guidofjob = lGeneralSection.Guid;

            this.CheckBoxRunCmd.Checked = lGeneralSection.RunCmdWhenSucceedEndabled;
            this.EditBoxRunCmd.Text = lGeneralSection.CmdToExecuteWhenSucceed.Command;
            this.EditBoxRunCmdParam.Text = lGeneralSection.CmdToExecuteWhenSucceed.Parameters;

            this.SuccessRunJobEnabled = lGeneralSection.SuccessRunJobEnabled;
            this.SuccessRunJob = lGeneralSection.SuccessRunJob;
            this.CheckboxXmlDoc.Checked = lGeneralSection.CreateXMLDoc;
        }

        /// <summary>
        /// Reads the follow-up job through the properties rather than the controls, so Freeware
        /// keeps the values that were loaded.
        /// </summary>
        public void GetSectionData(ref JobSettings pJobSettings)
        {
            pJobSettings.GeneralSection.RunCmdWhenSucceedEndabled = this.CheckBoxRunCmd.Checked;

            pJobSettings.GeneralSection.CmdToExecuteWhenSucceed.Command = this.EditBoxRunCmd.Text;
            pJobSettings.GeneralSection.CmdToExecuteWhenSucceed.Parameters = this.EditBoxRunCmdParam.Text;

            pJobSettings.GeneralSection.SuccessRunJobEnabled = this.SuccessRunJobEnabled;
            pJobSettings.GeneralSection.SuccessRunJob = this.SuccessRunJob;

            pJobSettings.GeneralSection.CreateXMLDoc = this.CheckboxXmlDoc.Checked;
        }

        /// <summary>
        /// Both helpers are passed this.Controls, whose only direct child is groupPanel1.
        /// </summary>
        public void HideControls(string[] pControlsToHide)
        {
            StaticFunctionsUserControlInput.HideControls(this.Controls, pControlsToHide);
        }

        public void ChangeLabels(Dictionary<string, string> pChangeLabels)
        {
            StaticFunctionsUserControlInput.ChangeLabels(this.Controls, pChangeLabels);
        }

        public FormJob FormJobObject { get; set; }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SupportInput.UserClickOnMoreInfo();
        }
    }
}
