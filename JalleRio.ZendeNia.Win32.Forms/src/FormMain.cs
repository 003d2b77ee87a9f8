/*
 * Main window shared by both editions. It subscribes to the scheduler that a derived form passes
 * in, starts job runs manually or on the scheduler's request, and keeps the running ones in
 * _executions. Messages and ends of runs reach the UI thread through RunOnUI; a 500 ms UI timer
 * collects finished runs, shows their state and, for automatic runs, starts the scheduler again.
 * Changes made in the jobs dialog stop and restart the scheduler. Closing the window stops the
 * scheduler, cancels the runs still going and removes the static event handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.Diagnostics;
using JalleRio.ZendeNia.Lib.Email;
using JalleRio.ZendeNia.Lib.Email.Data;
using JalleRio.ZendeNia.Lib.Job.ExecuteAutomatic;
using JalleRio.ZendeNia.Lib.Job.Execution;
using JalleRio.ZendeNia.Lib.Job.Execution.Sources;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Win32.Forms.Jobs;
using JalleRio.ZendeNia.Win32.Forms.Settings;
using Microsoft.Win32;

namespace JalleRio.ZendeNia.Win32.Forms
{
    /// <summary>
    /// Hoofdvenster van beide edities: menu, handmatig uitvoeren, de status van iedere opdracht en
    /// de meldingen. De editie levert de automatische aansturing; hier gedraagt die zich als de
    /// freeware aansturing (opnieuw laden na iedere wijziging of uitvoering).
    /// </summary>
    public class FormMain : Office2007Form
    {
        #region "FIELDS"
        protected readonly IExecuteAutomatic Automatic;
        /// <summary>
        /// Used here only to be disposed in OnFormClosed; reports arrive through the static
        /// EmailSendReport event.
        /// </summary>
        private readonly EmailController _emailcontroller;
        /// <summary>
        /// Lopende uitvoeringen; de timer haalt afgeronde uitvoeringen eruit.
        /// </summary>
        private readonly List<JobExecution> _executions = new List<JobExecution>();
        /// <summary>
        /// Set by CloseWithoutQuestion so that OnFormClosing skips the confirmation box.
        /// </summary>
        private bool _closewithoutquestion;

        private MenuStrip menuStrip1;
        private ToolStripMenuItem MenuItemJobs;
        private ToolStripMenuItem MenuItemSettings;
        private ToolStripMenuItem MenuItemInfo;
        private ToolStripMenuItem MenuItemClose;
        private LabelX labelX1;
        private ComboBoxEx ComboBoxJobs;
        private ButtonX ButtonStart;
        private ButtonX ButtonCancel;
        protected LabelX LabelAutomatic;
        private ListViewEx ListViewJobs;
        private ListViewEx ListViewMessages;
        private StatusStrip statusStrip1;
        protected ToolStripStatusLabel StatusLabel;
        private NotifyIcon NotifyIcon;
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread and can touch _executions and the
        /// list views without RunOnUI.
        /// </summary>
        private Timer TimerExecutions;
        #endregion

        protected FormMain(IExecuteAutomatic automatic)
        {
            InitializeComponent();
            // Title example: "PELLAREL AudioDownload Tool Freeware" for the default edition.
            Text = ApplicationConfiguration.ApplicationName + " " + ApplicationConfiguration.RunningEdition;

            // The schedulers and the e-mail timer raise their events on timer threads, without
            // null checks: every event is subscribed and handed to the UI thread.
            Automatic = automatic;
            // Runs started here carry the Automatic trigger, which makes their end call
            // AutomaticRunEnded; they get no DAT file.
            Automatic.ExecuteJobEvent += (sender, job, distributionIdAnp) => RunOnUI(() => RunJob(job, distributionIdAnp, null, StartTrigger.Automatic));
            Automatic.WaitingEventMessageJobEvent += (sender, job, type, message) => RunOnUI(() => ShowWaitingMessage(job, type, message));
            // The busy flag only writes the Status column; the final text of a run comes from
            // TimerExecutions_Tick.
            Automatic.JobIsBusyEvent += (sender, job, busy) => RunOnUI(() => SetJobColumn(job, 1, busy ? "Bezig" : "Wachten"));

            // The controller sends the queued e-mail reports for as long as the window lives.
            _emailcontroller = new EmailController();
            // A static event keeps the window referenced, so OnFormClosed must remove this handler
            // and the SessionEnding handler below.
            EmailController.EmailSendReport += EmailController_EmailSendReport;
            SystemEvents.SessionEnding += SystemEvents_SessionEnding;

            // A handle now lets timer threads (e.g. the licence check) post before the window shows.
            CreateHandle();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Jobs are listed before the scheduler starts, because SetJobColumn writes only to
            // rows that already exist.
            RefreshJobs();
            StartAutomatic();
        }

        #region "AUTOMATIC"
        protected void StartAutomatic()
        {
            // Called again after every job change and every automatic run; the bool result picks
            // the status text.
            ShowAutomatic(Automatic.Start());
        }

        /// <summary>
        /// Says whether the scheduler runs the jobs, or why not.
        /// </summary>
        protected void ShowAutomatic(bool started)
        {
            if (started)
            {
                LabelAutomatic.Text = "Opdrachten worden automatisch uitgevoerd.";
            }
            else
            {
                // A false start without an error message means that no job qualifies for automatic
                // runs.
                LabelAutomatic.Text = string.IsNullOrEmpty(Automatic.ErrorMessage) ? "Er zijn geen opdrachten die automatisch kunnen worden uitgevoerd." : Automatic.ErrorMessage;
            }
        }

        /// <summary>
        /// After a change in 'Beheer opdrachten'.
        /// </summary>
        protected virtual void JobChanged(JobSettings job, bool removed)
        {
            // Stop followed by Start makes the scheduler load the job list again, whatever the
            // change was.
            Automatic.Stop();
            StartAutomatic();
        }

        /// <summary>
        /// After an automatic run ended (or could not start): schedule the next one.
        /// </summary>
        protected virtual void AutomaticRunEnded(JobSettings job)
        {
            StartAutomatic();
        }

        protected virtual void StopAutomatic()
        {
            Automatic.Stop();
        }
        #endregion

        #region "RUN JOBS"
        protected void RunJob(JobSettings job, Guid distributionIdAnp, string datFile, StartTrigger trigger)
        {
            // Only one run per job at a time. A refused automatic start still calls
            // AutomaticRunEnded, so the scheduler starts again as it would after a finished run.
            if (_executions.Exists(x => x.Job.GeneralSection.Guid == job.GeneralSection.Guid))
            {
                AddMessage(job, "Opdracht is al bezig en wordt niet opnieuw gestart.");
                if (trigger == StartTrigger.Automatic)
                {
                    AutomaticRunEnded(job);
                }
                return;
            }

            // Handlers are attached before the run is added and started, so messages from its
            // first steps are not missed.
            JobExecution execution = new JobExecution(job, distributionIdAnp, datFile);
            execution.EventMessage += (sender, eventjob, type, message) => RunOnUI(() => ShowMessage(eventjob, type, message));
            // Both outcomes use one handler, which loads and starts the job whose Guid the run
            // passes.
            execution.ExecuteNextJobWhenCurrentSuccessEvent += Execution_ExecuteNextJob;
            execution.ExecuteNextJobWhenCurrentFailedEvent += Execution_ExecuteNextJob;
            _executions.Add(execution);
            SetJobColumn(job, 1, "Bezig");
            try
            {
                // A start that throws is undone: the run leaves _executions, so the busy check no
                // longer blocks the job, and the row shows "Niet gestart".
                execution.StartExecuting(DateTime.Now, trigger);
            }
            catch (Exception ex)
            {
                _executions.Remove(execution);
                SetJobColumn(job, 1, "Niet gestart");
                AddMessage(job, "Opdracht kan niet worden gestart: " + ex.Message);
            }
        }

        /// <summary>
        /// The run waits until this handler returns, so the chained job is only posted to the UI.
        /// </summary>
        private void Execution_ExecuteNextJob(object sender, Guid pRunJob)
        {
            RunOnUI(() =>
            {
                // A Guid that no longer loads a job starts nothing. A chained job counts as
                // automatic, so its end also calls AutomaticRunEnded.
                JobSettings next = JobAdmin.DefaultInstance.Load(pRunJob);
                if (next != null)
                {
                    RunJob(next, Guid.Empty, null, StartTrigger.Automatic);
                }
            });
        }

        private void TimerExecutions_Tick(object sender, EventArgs e)
        {
            // FindAll returns a new list, so removing entries from _executions inside this loop is
            // allowed.
            foreach (JobExecution execution in _executions.FindAll(x => !x.JobBusy))
            {
                _executions.Remove(execution);
                string state = StateText(execution.StatusExecuting);
                SetJobColumn(execution.Job, 1, state);
                AddMessage(execution.Job, string.IsNullOrEmpty(execution.ErrorMessage) ? state : state + ": " + execution.ErrorMessage);
                if (UserConfiguration.DefaultUserConfiguration.ShowInformationWindow)
                {
                    NotifyIcon.Visible = true;
                    // Only FinishedWithoutError gets the info icon; every other end state, such as
                    // Cancelled, gets the warning icon.
                    NotifyIcon.ShowBalloonTip(5000, ApplicationConfiguration.ApplicationName, string.Format("Opdracht '{0}': {1}", execution.Job, state),
                        execution.StatusExecuting == StatusExecutionEnum.FinishedWithoutError ? ToolTipIcon.Info : ToolTipIcon.Warning);
                }
                // Manual runs leave the scheduler alone.
                if (execution.StartTrigger == StartTrigger.Automatic)
                {
                    AutomaticRunEnded(execution.Job);
                }
                // Disposed last, after its state and error message were read.
                execution.Dispose();
            }
        }

        /// <summary>
        /// Texts for the Status column and the messages; a state not listed here shows its enum
        /// name.
        /// </summary>
        private static string StateText(StatusExecutionEnum status)
        {
            switch (status)
            {
                case StatusExecutionEnum.FinishedWithoutError: return "Met succes uitgevoerd";
                case StatusExecutionEnum.FinishedButNotDone: return "Uitgevoerd, niets te doen";
                case StatusExecutionEnum.FinishedWithError: return "Mislukt";
                case StatusExecutionEnum.MaxDurationReached: return "Maximale tijdsduur bereikt";
                case StatusExecutionEnum.Cancelled: return "Geannuleerd";
                case StatusExecutionEnum.CannotRun: return "Kan niet worden uitgevoerd";
                default: return status.ToString();
            }
        }

        private void ButtonStart_Click(object sender, EventArgs e)
        {
            // With no jobs there is no selection, so nothing starts.
            if (ComboBoxJobs.SelectedItem is JobSettings job)
            {
                RunJob(job, Guid.Empty, null, StartTrigger.Manual);
            }
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            if (ComboBoxJobs.SelectedItem is JobSettings job)
            {
                // Cancels every run of the selected job. When none is running, nothing happens and
                // no message is added.
                foreach (JobExecution execution in _executions.FindAll(x => x.Job.GeneralSection.Guid == job.GeneralSection.Guid))
                {
                    AddMessage(job, "Opdracht wordt geannuleerd.");
                    execution.Cancel();
                }
            }
        }
        #endregion

        #region "MESSAGES AND STATES"
        /// <summary>
        /// Posts to the UI thread; a window that is already closed drops the call.
        /// </summary>
        protected void RunOnUI(MethodInvoker action)
        {
            try
            {
                // BeginInvoke throws without a handle or after disposal; the catch covers the
                // window closing between this check and the call.
                if (IsHandleCreated && !IsDisposed)
                {
                    BeginInvoke(action);
                }
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// Diagnostic messages go to the log file, display, error and warning messages to the window.
        /// </summary>
        private void ShowMessage(JobSettings job, TypeEventMessage type, string message)
        {
            // The flags combine. For example, Error|DiagnosticMessage|DisplayEvent is logged as an
            // error and also listed in the window.
            if ((type & TypeEventMessage.DiagnosticMessage) != 0)
            {
                Logfile.WriteLine(job == null ? message : job + ": " + message, (type & TypeEventMessage.Error) != 0);
            }
            if ((type & (TypeEventMessage.DisplayEvent | TypeEventMessage.Error | TypeEventMessage.Warning)) != 0)
            {
                AddMessage(job, message);
            }
        }

        /// <summary>
        /// Countdowns of the schedulers go to the job's "Volgende start" column; a freeware countdown
        /// (WaitingTime) concerns only the next job, so the others are cleared.
        /// </summary>
        private void ShowWaitingMessage(JobSettings job, TypeEventMessage type, string message)
        {
            // Example: a WaitingTime countdown for job A first blanks column 2 in every row and
            // then writes A's row.
            if ((type & TypeEventMessage.WaitingTime) != 0)
            {
                SetJobColumn(null, 2, string.Empty);
            }
            // Only a bare DisplayEvent goes to the column; DisplayEvent combined with any other
            // flag goes to ShowMessage.
            if ((type & TypeEventMessage.WaitingTime) != 0 || type == TypeEventMessage.DisplayEvent)
            {
                SetJobColumn(job, 2, message);
            }
            else
            {
                ShowMessage(job, type, message);
            }
        }

        protected void AddMessage(JobSettings job, string message)
        {
            // Newest first: each message is inserted at the top; "T" is the long time pattern of
            // the current culture.
            ListViewItem item = new ListViewItem(DateTime.Now.ToString("T"));
            item.SubItems.Add(job == null ? string.Empty : job.ToString());
            // "<br/>" markers are flattened to spaces for the single-line list.
            item.SubItems.Add(message.Replace("<br/>", " "));
            ListViewMessages.Items.Insert(0, item);
        }

        /// <summary>
        /// Sets a column of the job's row; without a job, of every row.
        /// </summary>
        private void SetJobColumn(JobSettings job, int column, string text)
        {
            foreach (ListViewItem item in ListViewJobs.Items)
            {
                // Column 1 is Status and column 2 is "Volgende start". Only a changed text is
                // written, so a repeated countdown leaves the row alone.
                if ((job == null || item.Name == job.GeneralSection.Guid.ToString()) && item.SubItems[column].Text != text)
                {
                    item.SubItems[column].Text = text;
                }
            }
        }

        private void RefreshJobs()
        {
            List<JobSettings> jobs = JobAdmin.DefaultInstance.GetAvailableJobs();
            ComboBoxJobs.Items.Clear();
            ComboBoxJobs.Items.AddRange(jobs.ToArray());
            if (jobs.Count > 0)
            {
                ComboBoxJobs.SelectedIndex = 0;
            }
            ButtonStart.Enabled = ButtonCancel.Enabled = jobs.Count > 0;

            // A job that is still there keeps its "Volgende start": a countdown is only sent again when it changes.
            Dictionary<string, string> nextstart = new Dictionary<string, string>();
            foreach (ListViewItem item in ListViewJobs.Items)
            {
                nextstart[item.Name] = item.SubItems[2].Text;
            }
            // Rows are rebuilt and named by job Guid. The old Status text is not kept: a job still
            // in _executions gets "Bezig" back, and every other job gets an empty status.
            ListViewJobs.Items.Clear();
            foreach (JobSettings job in jobs)
            {
                ListViewItem item = new ListViewItem(job.ToString());
                item.Name = job.GeneralSection.Guid.ToString();
                item.SubItems.Add(_executions.Exists(x => x.Job.GeneralSection.Guid == job.GeneralSection.Guid) ? "Bezig" : string.Empty);
                item.SubItems.Add(nextstart.TryGetValue(item.Name, out string text) ? text : string.Empty);
                ListViewJobs.Items.Add(item);
            }
        }

        private void EmailController_EmailSendReport(object sender, EmailSendData SendDataObject, bool Success, string Error)
        {
            // The report can lack a run, and then the message has no job name.
            RunOnUI(() => AddMessage(SendDataObject.JobExecutionObject?.Job,
                Success ? "E-mail rapport is verstuurd." : "E-mail rapport is niet verstuurd: " + Error));
        }
        #endregion

        #region "MENU"
        private void MenuItemJobs_Click(object sender, EventArgs e)
        {
            using (FormListJobs form = new FormListJobs())
            {
                // Each add, change or removal restarts the scheduler while the dialog is still
                // open; the job list is refreshed only after the dialog closes.
                form.AddOrModifyJobEvent += (s, job) => JobChanged(job, false);
                form.RemoveJobEvent += (s, job) => JobChanged(job, true);
                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowDialog(this);
            }
            RefreshJobs();
        }

        private void MenuItemSettings_Click(object sender, EventArgs e)
        {
            // The settings dialog is told whether any job uses the DAT template, found by
            // comparing each job's TemplateId with DATFILES_TEMPLATEID.
            using (FormSettings form = new FormSettings(JobAdmin.DefaultInstance.GetAvailableJobs().Exists(job => job.SourceSection.TemplateId == DATFilesProcess.DATFILES_TEMPLATEID)))
            {
                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowDialog(this);
            }
        }

        private void MenuItemInfo_Click(object sender, EventArgs e)
        {
            using (FormInfo form = new FormInfo(false))
            {
                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowDialog(this);
            }
        }
        #endregion

        #region "WINDOW"
        /// <summary>
        /// Closes without the close question (licence stop).
        /// </summary>
        protected void CloseWithoutQuestion()
        {
            _closewithoutquestion = true;
            Close();
        }

        private void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e)
        {
            // OnFormClosing reads this flag so that a logoff or shutdown closes without the
            // question.
            Program.SystemIsShuttingDown = true;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Minimising to the tray hides the window and shows the icon; NotifyIcon_DoubleClick
            // brings the window back.
            if (WindowState == FormWindowState.Minimized && UserConfiguration.DefaultUserConfiguration.MinimalizeToSystemTray)
            {
                NotifyIcon.Visible = true;
                Hide();
            }
        }

        private void NotifyIcon_DoubleClick(object sender, EventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
            Activate();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The question is asked only for a user close that is neither a CloseWithoutQuestion
            // close nor part of a session ending, and only when the user setting asks for it; any
            // answer but Yes cancels. When runs are busy, it adds that they will be stopped.
            if (!_closewithoutquestion && !Program.SystemIsShuttingDown && e.CloseReason == CloseReason.UserClosing &&
                UserConfiguration.DefaultUserConfiguration.ConfirmToCloseApplication &&
                MessageBoxEx.Show(this, ApplicationConfiguration.ApplicationName + " afsluiten?" + (_executions.Count > 0 ? " Lopende opdrachten worden afgebroken." : string.Empty),
                    "Bevestiging", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The timer stops first so that no finished run calls AutomaticRunEnded and starts the
            // scheduler again after it has been stopped.
            TimerExecutions.Stop();
            StopAutomatic();
            (Automatic as IDisposable)?.Dispose();
            foreach (JobExecution execution in _executions)
            {
                // Remaining runs are cancelled at once rather than waited for.
                execution.CancelImmmediatly();
            }
            EmailController.EmailSendReport -= EmailController_EmailSendReport;
            SystemEvents.SessionEnding -= SystemEvents_SessionEnding;
            _emailcontroller.Dispose();
            // Hiding the icon before disposing it removes it from the notification area together
            // with the window.
            NotifyIcon.Visible = false;
            NotifyIcon.Dispose();
            base.OnFormClosed(e);
        }
        #endregion

        #region "DESIGNER"
        /// <summary>
        /// The layout is built in code. TimerExecutions is enabled here, so its 500 ms polling
        /// starts with construction.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.MenuItemJobs = new ToolStripMenuItem("Beheer opdrachten", null, this.MenuItemJobs_Click) { Name = "MenuItemJobs" };
            this.MenuItemSettings = new ToolStripMenuItem("Instellingen", null, this.MenuItemSettings_Click) { Name = "MenuItemSettings" };
            this.MenuItemInfo = new ToolStripMenuItem("Info", null, this.MenuItemInfo_Click) { Name = "MenuItemInfo" };
            this.MenuItemClose = new ToolStripMenuItem("Afsluiten", null, (sender, e) => Close()) { Name = "MenuItemClose" };
            this.labelX1 = new LabelX();
            this.ComboBoxJobs = new ComboBoxEx();
            this.ButtonStart = new ButtonX();
            this.ButtonCancel = new ButtonX();
            this.LabelAutomatic = new LabelX();
            this.ListViewJobs = new ListViewEx();
            this.ListViewMessages = new ListViewEx();
            this.statusStrip1 = new StatusStrip();
            this.StatusLabel = new ToolStripStatusLabel();
            this.NotifyIcon = new NotifyIcon();
            this.TimerExecutions = new Timer();
            this.SuspendLayout();
            // menuStrip1
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.MenuItemJobs, this.MenuItemSettings, this.MenuItemInfo, this.MenuItemClose });
            this.menuStrip1.Name = "menuStrip1";
            // labelX1
            this.labelX1.Location = new System.Drawing.Point(12, 34);
            this.labelX1.Size = new System.Drawing.Size(126, 21);
            this.labelX1.Text = "Handmatig uitvoeren:";
            // ComboBoxJobs
            this.ComboBoxJobs.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboBoxJobs.Location = new System.Drawing.Point(138, 34);
            this.ComboBoxJobs.Name = "ComboBoxJobs";
            this.ComboBoxJobs.Size = new System.Drawing.Size(300, 21);
            // ButtonStart
            this.ButtonStart.Location = new System.Drawing.Point(446, 33);
            this.ButtonStart.Name = "ButtonStart";
            this.ButtonStart.Size = new System.Drawing.Size(75, 23);
            this.ButtonStart.Text = "Start";
            this.ButtonStart.Click += new EventHandler(this.ButtonStart_Click);
            // ButtonCancel
            this.ButtonCancel.Location = new System.Drawing.Point(527, 33);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.Text = "Annuleer";
            this.ButtonCancel.Click += new EventHandler(this.ButtonCancel_Click);
            // LabelAutomatic
            this.LabelAutomatic.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.LabelAutomatic.Location = new System.Drawing.Point(12, 64);
            this.LabelAutomatic.Name = "LabelAutomatic";
            this.LabelAutomatic.Size = new System.Drawing.Size(736, 150);
            this.LabelAutomatic.WordWrap = true;
            this.LabelAutomatic.TextLineAlignment = System.Drawing.StringAlignment.Near;
            // ListViewJobs
            this.ListViewJobs.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ListViewJobs.Columns.Add("Opdracht", 250);
            this.ListViewJobs.Columns.Add("Status", 200);
            this.ListViewJobs.Columns.Add("Volgende start", 270);
            this.ListViewJobs.FullRowSelect = true;
            this.ListViewJobs.Location = new System.Drawing.Point(12, 220);
            this.ListViewJobs.Name = "ListViewJobs";
            this.ListViewJobs.Size = new System.Drawing.Size(736, 140);
            this.ListViewJobs.View = View.Details;
            // ListViewMessages
            this.ListViewMessages.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ListViewMessages.Columns.Add("Tijd", 70);
            this.ListViewMessages.Columns.Add("Opdracht", 150);
            this.ListViewMessages.Columns.Add("Melding", 500);
            this.ListViewMessages.FullRowSelect = true;
            this.ListViewMessages.Location = new System.Drawing.Point(12, 370);
            this.ListViewMessages.Name = "ListViewMessages";
            this.ListViewMessages.Size = new System.Drawing.Size(736, 210);
            this.ListViewMessages.View = View.Details;
            // statusStrip1
            this.statusStrip1.Items.Add(this.StatusLabel);
            this.statusStrip1.Name = "statusStrip1";
            this.StatusLabel.Name = "StatusLabel";
            // NotifyIcon
            this.NotifyIcon.Icon = this.Icon;
            this.NotifyIcon.Text = ApplicationConfiguration.ApplicationName;
            this.NotifyIcon.DoubleClick += new EventHandler(this.NotifyIcon_DoubleClick);
            // TimerExecutions
            this.TimerExecutions.Interval = 500;
            this.TimerExecutions.Tick += new EventHandler(this.TimerExecutions_Tick);
            this.TimerExecutions.Enabled = true;
            // FormMain
            this.ClientSize = new System.Drawing.Size(760, 610);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.ComboBoxJobs);
            this.Controls.Add(this.ButtonStart);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.LabelAutomatic);
            this.Controls.Add(this.ListViewJobs);
            this.Controls.Add(this.ListViewMessages);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "FormMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
