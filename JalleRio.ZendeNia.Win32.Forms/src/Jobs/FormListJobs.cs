/*
 * Lists stored jobs from JobAdmin.DefaultInstance and lets the user add, modify or remove them,
 * saving each change through JobAdmin and raising events so a listener can react. Each list row
 * keeps its JobSettings in Tag, and the modify and remove handlers read the job back from there.
 * RefreshListOfJobs rebuilds the rows after every change and resets the status label and button
 * states. Adding and modifying both loop on their editor dialog until the save succeeds or the
 * user cancels. In the freeware edition, jobs are capped by MaxJobsByFreeware: Add is refused once
 * the cap is reached, and the list stops adding rows there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.General.Enums;
using JalleRio.ZendeNia.Lib.Job.Execution;
using JalleRio.ZendeNia.Lib.Job.Setting;
using Section = JalleRio.ZendeNia.Lib.Job.Setting.Section;
using JalleRio.ZendeNia.Win32.Forms.Jobs.NewJobWizard;
using JalleRio.ZendeNia.Win32.Properties;

namespace JalleRio.ZendeNia.Win32.Forms.Jobs
{
    public partial class FormListJobs : Office2007Form
    {
        #region delegate(s) and event(s)

        /// <summary>
        /// Raised after a job is saved, for both add and modify, with the saved settings; each
        /// raise checks for null, so handlers are optional.
        /// </summary>
        public delegate void AddOrModifyJobDelegate(object sender, JobSettings jobSettings);
        public event AddOrModifyJobDelegate AddOrModifyJobEvent;

        /// <summary>
        /// Raised after JobAdmin removes a job, carrying the settings object taken from the
        /// selected row's Tag.
        /// </summary>
        public delegate void RemoveJobDelegate(object sender, JobSettings jobSettings);
        public event RemoveJobDelegate RemoveJobEvent;

        #endregion

        #region enumeration(s)

        /// <summary>
        /// Chosen in FormNewJob; Manual sends ButtonAddJob_Click to FormJob, and any other value
        /// goes to FormNewJobWizard, which receives the option in its constructor.
        /// </summary>
        public enum NewJobMethodOptionsEnum
        {
            Wizard = 0,
            Manual = 1
        }

        #endregion

        public FormListJobs()
        {
            InitializeComponent();

            // Registers the icon under the key "JobIcon", which RefreshListOfJobs assigns as each
            // row's ImageKey, so it must be added before the first refresh in OnLoad.
            this.ImageList.Images.Add("JobIcon", (Image)Resources.JobIcon);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The freeware notice only informs; the list still loads, and the cap itself is
            // applied by RefreshListOfJobs and ButtonAddJob_Click.
            if ((ApplicationConfiguration.RunningEdition == EditionsEnum.Freeware) &&
                (JobAdmin.DefaultInstance.GetAvailableJobs().Count >= ApplicationConfiguration.MaxJobsByFreeware))
            {
                MessageBox.Show(this, string.Format("Met de 'freeware' editie kunnen maximaal {0} opdrachten worden beheert." + Environment.NewLine + Environment.NewLine +
                    "Voor het beheren van meer dan {0} opdrachten dient u de 'Professional' editie te gebruiken.", ApplicationConfiguration.MaxJobsByFreeware.ToString()),
                    "Informatie", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            this.RefreshListOfJobs();
        }

        private void ButtonAddJob_Click(object sender, EventArgs e)
        {
            // Repeats the freeware cap check because the button state comes only from the last
            // refresh; returning silently means this path adds nothing once the cap is reached.
            if ((ApplicationConfiguration.RunningEdition == EditionsEnum.Freeware) &&
                (JobAdmin.DefaultInstance.GetAvailableJobs().Count >= ApplicationConfiguration.MaxJobsByFreeware))
            {
                return;
            }

            JobSettings jobSettings = null;

            FormNewJob formNewJob = new FormNewJob();
            formNewJob.StartPosition = FormStartPosition.CenterParent;
            // FormNewJob only picks the creation method; nothing is created unless it is closed
            // with OK.
            formNewJob.ShowDialog(this);

            if (formNewJob.DialogResult == DialogResult.OK)
            {
                // Both editors are created lazily and kept across loop passes, so a retry after a
                // declined overwrite or a failed save reopens the same form instance rather than a
                // new one.
                FormJob formJob = null;
                FormNewJobWizard formNewJobWizard = null;

                // The loop ends with break only when the editor yields no settings or the save
                // succeeds; cancelling an editor returns at once, skipping the event and the
                // refresh.
                while (true)
                {
                    if (formNewJob.NewJobMethodOption == NewJobMethodOptionsEnum.Manual)
                    {
                        if (formJob == null)
                        {
                            formJob = new FormJob();
                            formJob.StartPosition = FormStartPosition.CenterParent;
                            // NewJob runs only when the form is created, so later loop passes do
                            // not call it again.
                            formJob.NewJob();
                        }
                        formJob.ShowDialog(this);

                        if (formJob.DialogResult == DialogResult.OK)
                        {
                            jobSettings = formJob.Job;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (formNewJobWizard == null)
                        {
                            formNewJobWizard = new FormNewJobWizard(formNewJob.NewJobMethodOption);
                            formNewJobWizard.StartPosition = FormStartPosition.CenterParent;
                        }
                        formNewJobWizard.ShowDialog(this);

                        if (formNewJobWizard.DialogResult == DialogResult.OK)
                        {
                            jobSettings = formNewJobWizard.Jobsettings;
                        }
                        else
                        {
                            return;
                        }
                    }

                    // An OK result with null settings ends the loop without saving; the event
                    // below is then skipped, but the list is still refreshed.
                    if (jobSettings == null)
                    {
                        break;
                    }

                    // When JobAdmin reports a duplicate, answering No clears jobSettings and
                    // reopens the same editor, while Yes falls through and saves over the existing
                    // job.
                    if (JobAdmin.DefaultInstance.JobExist(jobSettings))
                    {
                        // ask for confirmation to overwrite
                        DialogResult dr;

                        // Takes the description from whichever editor produced the settings; the
                        // option never changes inside the loop, so formNewJobWizard is set only on
                        // the wizard path and formJob only on the manual path.
                        if (formNewJobWizard != null)
                        {
                            dr = MessageBox.Show(this, 
                                string.Format("Een opdracht met de naam '{0}' is al reeds aanwezig.", formNewJobWizard.Jobsettings.GeneralSection.Description) + Environment.NewLine + Environment.NewLine +  
                                "Overschrijven?",
                                "Bevestiging", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        }
                        else
                        {
                            dr = MessageBox.Show(this, 
                                string.Format("Een opdracht met de naam '{0}' is al reeds aanwezig.", formJob.Job.GeneralSection.Description) + Environment.NewLine + Environment.NewLine + 
                                "Overschrijven?",
                                "Bevestiging", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        }
                        
                        if (dr == DialogResult.No)
                        {
                            jobSettings = null;
                            continue;
                        }
                    }

                    if (jobSettings != null)
                    {
                        // On a failed save, JobAdmin's message is shown and the loop repeats,
                        // reopening the editor so the user can correct the job or cancel.
                        string errorMessage = string.Empty;

                        /* save the file */
                        if (JobAdmin.DefaultInstance.Save(jobSettings, out errorMessage))
                        {
                            break;
                        }
                        else
                        {
                            /* show error */
                            MessageBox.Show(this, "Kan opdracht niet opslaan." + Environment.NewLine + Environment.NewLine + errorMessage,
                                "Fout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }

                // Reached after a successful save or after a null result from the editor; the null
                // check keeps listeners from receiving the null case.
                if ((AddOrModifyJobEvent != null) && (jobSettings != null))
                {
                    AddOrModifyJobEvent(this, jobSettings);
                }

                this.RefreshListOfJobs();

                // When the wizard reports ModifyJob, the new job is looked up by Guid after the
                // refresh, selected, and opened straight away in the manual editor. If no row
                // matches, for example because the freeware row cap hid it, nothing is selected
                // and ButtonJobModify_Click returns without doing anything.
                if ((formNewJobWizard != null) && (formNewJobWizard.ModifyJob))
                {
                    /* select newly added item in list */
                    foreach (ListViewItem item in this.ListViewJobs.Items)
                    {
                        if (((JobSettings)item.Tag).GeneralSection.Guid.Equals(formNewJobWizard.Jobsettings.GeneralSection.Guid))
                        {
                            item.Selected = true;
                            break;
                        }
                    }

                    ButtonJobModify_Click(this, null);
                }
            }
        }

        /// <summary>
        /// Rebuilds all rows from GetAvailableJobs, shown in the list view's ascending sort, then
        /// sets the status label and the Modify and Remove buttons.
        /// </summary>
        private void RefreshListOfJobs()
        {
            this.ListViewJobs.Items.Clear();

            // Stays true only if every listed job uses NotSelected, Manual or XmlUpdate, because
            // any other method takes the else branch below. The freeware status uses it to warn
            // that no job runs automatically.
            bool noJobsByCsvMinuteDetectionFound = true;
            int jobCount = 0;

            this.ButtonAddJob.Enabled = true;

            // One timestamp is used for the whole refresh, so every Timeschema row computes its
            // start times from the same moment.
            DateTime now = DateTime.Now;

            foreach (JobSettings jobSettings in JobAdmin.DefaultInstance.GetAvailableJobs())
            {
                ListViewItem item = new ListViewItem();

                item.Tag = jobSettings;
                item.Text = jobSettings.GeneralSection.Description;

                item.ImageKey = "JobIcon";

                // The second column shows how the job is started; NotSelected gets a single space.
                if (jobSettings.ExecutionSection.ExecutionMethod == Section.ExecutionEnum.NotSelected)
                {
                    item.SubItems.Add(" ");
                }
                else if (jobSettings.ExecutionSection.ExecutionMethod == Section.ExecutionEnum.Manual)
                {
                    item.SubItems.Add("Handmatig");
                }
                else if (jobSettings.ExecutionSection.ExecutionMethod == Section.ExecutionEnum.XmlUpdate)
                {
                    StringBuilder builder = new StringBuilder("Indien nieuw bronbestand");
                    if (ApplicationConfiguration.RunningEdition == EditionsEnum.Freeware)
                    {
                        builder.Append(" (uitsluitend voor de 'professionele' editie).");
                    }
                    item.SubItems.Add(builder.ToString());
                }
                else
                {
                    if (jobSettings.ExecutionSection.ExecutionMethod == Section.ExecutionEnum.ANWB)
                    {
                        StringBuilder builder = new StringBuilder("Aansturing door ANWB.");
                        if (ApplicationConfiguration.RunningEdition == EditionsEnum.Freeware)
                        {
                            builder.Append(" (werkt uitsluitend met de 'Professional' editie).");
                        }
                        item.SubItems.Add(builder.ToString());
                    }
                    else if (jobSettings.ExecutionSection.ExecutionMethod == Section.ExecutionEnum.ANP)
                    {
                        StringBuilder builder = new StringBuilder("Aansturing door het ANP.");
                        if (ApplicationConfiguration.RunningEdition == EditionsEnum.Freeware)
                        {
                            builder.Append(" (werkt uitsluitend met de 'Professional' editie).");
                        }
                        item.SubItems.Add(builder.ToString());
                    }
                    else if (jobSettings.ExecutionSection.ExecutionMethod == Section.ExecutionEnum.DATFiles)
                    {
                        StringBuilder builder = new StringBuilder("DAT bestanden");
                        if (ApplicationConfiguration.RunningEdition == EditionsEnum.Freeware)
                        {
                            builder.Append(" (werkt uitsluitend met de 'Professional' editie).");
                        }
                        item.SubItems.Add(builder.ToString());
                    }
                    else if (jobSettings.ExecutionSection.ExecutionMethod == Section.ExecutionEnum.Timeschema)
                    {
                        // An empty result means the schedule is set to not run on any day;
                        // otherwise the first returned time is shown.
                        System.Collections.Generic.List<DateTime> result = GeneralFunctions.CountStartTimes(jobSettings, now);

                        if (result.Count == 0)
                        {
                            item.SubItems.Add("Tijdschema. Opdracht wordt niet automatisch uitgevoerd. Staat iedere dag ingesteld op 'niet uitvoeren.");
                        }
                        else
                        {
                            item.SubItems.Add(string.Format("Tijdschema. Start: {0}", result[0]));
                        }
                    }

                    noJobsByCsvMinuteDetectionFound = false;
                }

                this.ListViewJobs.Items.Add(item);

                jobCount++;

                // In freeware the loop stops once the row count reaches MaxJobsByFreeware and Add
                // is disabled. For example, with a cap of 3 and five stored jobs, only the first
                // three returned by JobAdmin are listed.
                if ((this.ListViewJobs.Items.Count >= ApplicationConfiguration.MaxJobsByFreeware) &&
                    (ApplicationConfiguration.RunningEdition == EditionsEnum.Freeware))
                {
                    this.ButtonAddJob.Enabled = false;
                    break;
                }
            }

            // The label is cleared first, so the empty-string test below can tell whether a
            // freeware warning was set.
            this.LabelState.Text = string.Empty;

            if ((ApplicationConfiguration.RunningEdition == EditionsEnum.Freeware) && (this.ListViewJobs.Items.Count > 0))
            {
                DateTime dateTimeSetInListener = DateTime.MinValue;

                // The check covers all stored jobs, not only the listed rows, and a clash in start
                // times takes precedence over the no-automatic-job warning.
                if (GeneralFunctions.CheckJobsOnSameStarttime(JobAdmin.DefaultInstance.GetAvailableJobs(), out dateTimeSetInListener) != null)
                {
                    // The font tag colours the warning red in the label.
                    this.LabelState.Text = "<font color=\"#ED1C24\">Twee of meer opdrachten hebben een gelijke starttijden. Controleer de tijdschema's of gebruik de 'professional' editie.</font>";
                }
                else if (noJobsByCsvMinuteDetectionFound)
                {
                    this.LabelState.Text = "<font color=\"#ED1C24\">Er zijn momenteel geen opdrachten met de status van automatisch uitvoeren.</font>";
                }
            }

            if (this.LabelState.Text == string.Empty)
            {
                // Counts stored jobs again rather than rows; with no jobs at all, the user is
                // pointed to the Add button.
                if (JobAdmin.DefaultInstance.GetAvailableJobs().Count == 0)
                {
                    this.LabelState.Text = "Klik op 'Toevoegen' voor het invoeren van een nieuwe opdracht.";
                }
                else
                {
                    this.LabelState.Text = string.Empty;
                }
            }

            // Called with nulls because the handler ignores its arguments; Clear left nothing
            // selected, so both buttons end up disabled after a refresh.
            this.ListViewJobs_SelectedIndexChanged(null, null);
        }

        private void ListViewJobs_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ButtonJobModify.Enabled = (this.ListViewJobs.SelectedItems.Count != 0);
            this.ButtonJobRemove.Enabled = (this.ListViewJobs.SelectedItems.Count != 0);
        }

        /// <summary>
        /// Reloads the job from storage by Guid instead of using the row's Tag directly, and edits
        /// a clone so a cancelled dialog leaves the loaded object unchanged.
        /// </summary>
        private void ButtonJobModify_Click(object sender, EventArgs e)
        {
            if (this.ListViewJobs.SelectedItems.Count == 0)
            {
                return;
            }

            if (this.ListViewJobs.SelectedItems[0].Tag == null)
            {
                return;
            }

            // error records the last step reached; any exception is rethrown as a plain Exception
            // whose message ends with this marker.
            string error = "error 1";

            try
            {
                /* load settings from file */
                JobSettings jobSettings = JobAdmin.DefaultInstance.Load(((JobSettings)(this.ListViewJobs.SelectedItems[0].Tag)).GeneralSection.Guid);

                error = "error 2 :";

                FormJob formJob = new FormJob();
                formJob.StartPosition = FormStartPosition.CenterParent;
                formJob.Job = (JobSettings)(jobSettings.Clone());

                error = "error 3: ";

                bool jobSaved = false;

                // Same retry pattern as adding: a failed save shows JobAdmin's message and reopens
                // the dialog, and Cancel leaves without saving.
                while (true)
                {
                    formJob.ShowDialog(this);

                    error = "error 4: ";

                    if (formJob.DialogResult == DialogResult.OK)
                    {
                        string errorMessage = string.Empty;

                        /* save the file */
                        if (JobAdmin.DefaultInstance.Save(formJob.Job, out errorMessage))
                        {
                            jobSaved = true;
                            break;
                        }
                        else
                        {
                            
                            error = "error 5: ";

                            /* show error */
                            MessageBox.Show(this, "Kan opdracht niet opslaan." + Environment.NewLine + Environment.NewLine + errorMessage,
                                "Fout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                    }
                    else
                    {
                        break;
                    }
                }

                // The event fires only after a successful save, while the list is refreshed in
                // every case, including cancel.
                if (jobSaved)
                {
                    error = "error 6: ";

                    if (this.AddOrModifyJobEvent != null)
                    {
                        this.AddOrModifyJobEvent(this, formJob.Job);
                    }
                }

                this.RefreshListOfJobs();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " (" + error + ")");
            }
        }

        /// <summary>
        /// Double-clicking a row acts like the Modify button, which ignores the call when nothing
        /// is selected.
        /// </summary>
        private void ListViewJobs_DoubleClick(object sender, EventArgs e)
        {
            this.ButtonJobModify_Click(this, new EventArgs());
        }

        /// <summary>
        /// Removes the selected row's job after confirmation; No is the default button, so pressing
        /// Enter keeps the job.
        /// </summary>
        private void ButtonJobRemove_Click(object sender, EventArgs e)
        {
            if (this.ListViewJobs.SelectedItems.Count == 0)
            {
                return;
            }

            if (this.ListViewJobs.SelectedItems[0].Tag == null)
            {
                return;
            }

            // Uses the Tag object from the last refresh for both the removal and the event.
            JobSettings jobSettings= (JobSettings)(this.ListViewJobs.SelectedItems[0].Tag);

            /* confirmation */
            if (MessageBox.Show(this, string.Format("Opdracht '{0}' verwijderen?", jobSettings.GeneralSection.Description),
                "Bevestiging", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                JobAdmin.DefaultInstance.Remove(jobSettings);

                if (this.RemoveJobEvent != null)
                {
                    this.RemoveJobEvent(this, jobSettings);
                }

                this.RefreshListOfJobs();
            }
        }

        /// <summary>
        /// ButtonClose also has DialogResult Cancel and is the form's CancelButton, so Escape
        /// closes the form as well.
        /// </summary>
        private void ButtonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
