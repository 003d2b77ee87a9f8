/*
 * Drives the job-management windows on a real WinForms UI thread and checks the job files the
 * library writes. Each test gets a fresh jobs folder under a per-run temp root and a cleared
 * JobAdmin singleton, and gets the configured folder and edition back afterwards. FormListJobs
 * runs under Application.Run on an STA thread, while the test thread finds dialogs by polling
 * Application.OpenForms and reaches private controls by reflection with Field. Edits go through On
 * (Invoke), and clicks go through Post (BeginInvoke), so a modal window never blocks the test
 * thread. Results are checked by loading the jobs back from the folder through a new JobAdmin.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.General.Enums;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using JalleRio.ZendeNia.Win32.Forms.Jobs;
using JalleRio.ZendeNia.Win32.Forms.Jobs.NewJobWizard;
using Xunit;

namespace JalleRio.ZendeNia.Forms.Tests
{
    /// <summary>
    /// "Beheer opdrachten": jobs made, changed and removed through FormListJobs, the wizard and
    /// FormJob, each ending in a job file that the library loads back.
    /// </summary>
    public class JobFormsTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each test process keeps files from an earlier run apart. The static root
        /// holds the WAV files and the destination folder that all tests in this class share.
        /// </summary>
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "ZendeNiaJobFormsTests", Guid.NewGuid().ToString("N"));
        private readonly string _jobsDirectory;
        /// <summary>
        /// Field initializers run before the constructor body, so these hold the values from before
        /// the test and Dispose can put them back.
        /// </summary>
        private readonly string _oldJobsDirectory = ApplicationConfiguration.JobsDirectory;
        private readonly EditionsEnum _oldEdition = ApplicationConfiguration.RunningEdition;
        /// <summary>
        /// Set by Start and joined by CloseListJobs, so the list window's thread must have ended
        /// before a test checks results.
        /// </summary>
        private Thread _ui;

        static JobFormsTests()
        {
            // Before the library reads LocalApplicationData, when this class runs first.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "data"));
        }

        public JobFormsTests()
        {
            // A new jobs folder and a new JobAdmin for each test.
            _jobsDirectory = Path.Combine(Root, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_jobsDirectory);
            ApplicationConfiguration.JobsDirectory = _jobsDirectory;
            ApplicationConfiguration.RunningEdition = EditionsEnum.Freeware;
            // The cached instance is cleared after JobsDirectory is set, so a JobAdmin left over
            // from an earlier test's folder is not reused.
            ResetJobAdmin();
        }

        public void Dispose()
        {
            ApplicationConfiguration.JobsDirectory = _oldJobsDirectory;
            ApplicationConfiguration.RunningEdition = _oldEdition;
            // Cleared again so code running after this test does not get the instance bound to
            // this test's temporary folder.
            ResetJobAdmin();
        }

        private static void ResetJobAdmin()
        {
            // Writes null into the private static field by reflection. If that field is ever
            // renamed, GetField returns null and SetValue throws NullReferenceException.
            typeof(JobAdmin).GetField("_defaultinstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        private static T Field<T>(object owner, string name)
        {
            // Walks from the runtime type up through the base types, because GetField with
            // Instance does not return private fields declared on a base class. A wrong T makes
            // the cast throw InvalidCastException.
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        private static void Call(object owner, string method)
        {
            // Invokes a private handler with the usual (sender, EventArgs) pair. This reaches the
            // code behind a button even when the button is disabled, where PerformClick raises no
            // Click.
            owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { owner, EventArgs.Empty });
        }

        /// <summary>
        /// Waits for a visible window (FormListJobs, a dialog or a message box) that matches.
        /// </summary>
        private static Form WaitForm(Func<Form, bool> match, int seconds = 30)
        {
            // Polls every 200 ms, seconds * 5 + 1 times, so the default of 30 gives 151 checks
            // over about 30 s. With seconds = 0 it makes one check and never sleeps, which is how
            // WaitClosed uses it.
            for (int i = 0; i <= seconds * 5; i++)
            {
                try
                {
                    // ToArray takes a snapshot, but enumerating OpenForms can still throw
                    // InvalidOperationException while the UI thread opens or closes a form. The
                    // catch below drops that round and tries again.
                    Form form = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f => f.Visible && match(f));
                    if (form != null)
                    {
                        return form;
                    }
                }
                catch (InvalidOperationException)
                {
                }
                // No sleep after the last check, so a failed wait returns null at once.
                if (i < seconds * 5)
                {
                    Thread.Sleep(200);
                }
            }
            return null;
        }

        /// <summary>
        /// Waits until no window matches (a dialog has closed).
        /// </summary>
        private static void WaitClosed(Func<Form, bool> match)
        {
            // Up to 150 rounds of 200 ms, about 30 s, before the final check turns a window that
            // is still open into a test failure.
            for (int i = 0; i < 150 && WaitForm(match, 0) != null; i++)
            {
                Thread.Sleep(200);
            }
            Assert.Null(WaitForm(match, 0));
        }

        private static T Wait<T>() where T : Form
        {
            // A null from WaitForm casts to null, so the timeout surfaces as a failed NotNull
            // rather than an exception.
            T form = (T)WaitForm(f => f is T);
            Assert.NotNull(form);
            return form;
        }

        private static void On(Control control, Action action)
        {
            // Invoke runs the action on the control's UI thread and blocks until it is done.
            // Exceptions thrown there, assertion failures included, are rethrown on the test
            // thread. An empty action therefore waits until work queued before it has finished.
            control.Invoke(action);
        }

        /// <summary>
        /// For clicks that open a modal window: the call returns at once.
        /// </summary>
        private static void Post(Control control, Action action)
        {
            // With Invoke, the test thread would wait for a modal window that only the test thread
            // can close, so it would hang.
            control.BeginInvoke(action);
        }

        /// <summary>
        /// Clicks a button of the message box with this caption; returns the message.
        /// </summary>
        private static string Answer(string caption, string button)
        {
            // The box is matched by its runtime type name and its caption.
            Form box = WaitForm(f => f.GetType().Name == "MessageBoxForm" && f.Text == caption);
            Assert.True(box != null, "Geen melding '" + caption + "'.");
            // The message is read from a private field before the click, because the click closes
            // the box.
            string text = Field<string>(box, "msgbox_text");
            // Ampersands are removed so that a mnemonic caption such as "&Yes" matches "Yes".
            // First throws if no such button exists.
            On(box, () => box.Controls.OfType<Button>().First(b => b.Text.Replace("&", string.Empty) == button).PerformClick());
            return text;
        }

        /// <summary>
        /// Runs FormListJobs on a new UI thread; the event is set once it is shown.
        /// </summary>
        private ManualResetEventSlim Start(FormListJobs list)
        {
            ManualResetEventSlim shown = new ManualResetEventSlim();
            // The Shown handler is attached before the thread starts, so the event cannot fire
            // unobserved.
            list.Shown += (sender, e) => shown.Set();
            // Application.Run ties the message loop to this form, so the thread ends when the form
            // closes. The thread is set to STA because WinForms needs a single-threaded apartment.
            _ui = new Thread(() => Application.Run(list));
            _ui.SetApartmentState(ApartmentState.STA);
            _ui.Start();
            return shown;
        }

        private FormListJobs OpenListJobs()
        {
            FormListJobs list = new FormListJobs();
            Assert.True(Start(list).Wait(30000));
            return list;
        }

        private void CloseListJobs(FormListJobs list)
        {
            // Closing the form ends Application.Run. The join then proves the UI thread has exited
            // and that its writes to captured variables are visible here.
            On(list, () => ((Button)list.Controls.Find("ButtonClose", true)[0]).PerformClick());
            Assert.True(_ui.Join(30000));
        }

        private static void Click(Form form, string button)
        {
            // Every button click is posted because many buttons open modal windows, so callers
            // must wait for the effect themselves.
            Post(form, () => ((Button)form.Controls.Find(button, true)[0]).PerformClick());
        }

        private static string Wav(string name)
        {
            string wav = Path.Combine(Root, name + ".wav");
            // Only the path and the existence of the file matter here; its bytes are all zero. A
            // second call with the same name overwrites the file.
            File.WriteAllBytes(wav, new byte[44]);
            return wav;
        }

        /// <summary>
        /// Saves straight through the library without any form; the Save error text becomes the
        /// assertion message. The description also names the WAV file.
        /// </summary>
        private static JobSettings SavedJob(string description)
        {
            JobSettings job = new JobSettings();
            job.GeneralSection.Description = description;
            job.SourceSection.Source = SourceEnum.LocalNetwork;
            job.SourceSection.File = Wav(description);
            job.ExecutionSection.ExecutionMethod = ExecutionEnum.Manual;
            job.DestionationSection.DestionationDirectories.Add(Root);
            Assert.True(JobAdmin.DefaultInstance.Save(job, out string error), error);
            return job;
        }

        /// <summary>
        /// The jobs as the library loads them from the job files.
        /// </summary>
        private static JobSettings Loaded(string description)
        {
            // A fresh JobAdmin reads the folder as it is now rather than going through the
            // instance the forms used. SingleOrDefault gives null when nothing matches and throws
            // when two jobs share a description.
            return new JobAdmin().GetAvailableJobs().SingleOrDefault(j => j.GeneralSection.Description == description);
        }

        /// <summary>
        /// Opens FormJob from "Toevoegen" with "Handmatig", fills the general, source, destination
        /// and run pages, then lets fill do the rest.
        /// </summary>
        private static FormJob NewManualJob(FormListJobs list, string description, string wav, Action<FormJob> fill)
        {
            // The add-job flow is to press Add, pick "manual" in FormNewJob, confirm, and then
            // wait for the FormJob editor.
            Click(list, "ButtonAddJob");
            FormNewJob choice = Wait<FormNewJob>();
            On(choice, () => Field<CheckBox>(choice, "radioButtonManual").Checked = true);
            Click(choice, "buttonOK");
            FormJob form = Wait<FormJob>();
            // All the fields are filled in a single Invoke. Each RaiseClick on a menu item
            // switches the editor to that page before the page's user control is filled.
            On(form, () =>
            {
                Field<TextBox>(Field<object>(form, "_ucGeneral"), "TextBoxDescription").Text = description;
                Field<ButtonItem>(form, "ButtonItemSourceLocal").RaiseClick();
                Field<TextBox>(Field<object>(form, "_ucSourceLocal"), "TextBoxAudioFile").Text = wav;
                Field<ButtonItem>(form, "ButtonItemDestionation").RaiseClick();
                Field<ListBox>(Field<object>(form, "_ucDestionation"), "ListBoxDestionationDirectorys").Items.Add(Root);
                // The dictionary keyed by ExecutionEnum picks the menu item for manual execution.
                Field<Dictionary<ExecutionEnum, ButtonItem>>(form, "_whenexecutesubitems")[ExecutionEnum.Manual].RaiseClick();
                fill(form);
            });
            return form;
        }

        [Fact]
        public void WizardJobIsSavedAndLoadedBack()
        {
            string wav = Wav("Wizard");
            FormListJobs list = OpenListJobs();
            JobSettings added = null;
            // Subscribed before any click. The event value is read only after the UI thread has
            // been joined.
            list.AddOrModifyJobEvent += (sender, job) => added = job;

            Click(list, "ButtonAddJob");
            Click(Wait<FormNewJob>(), "buttonOK");
            FormNewJobWizard wizard = Wait<FormNewJobWizard>();
            Control wizard1 = wizard.Controls.Find("wizard1", true)[0];
            // Buttons are found by their Dutch captions, so a change in the UI text breaks this
            // test.
            Action next = () => wizard1.Controls.OfType<Button>().First(b => b.Text == "Volgende >").PerformClick();
            On(wizard, () =>
            {
                next();
                Field<TextBox>(wizard, "txtDescription").Text = "Wizard";
                ComboBox sources = Field<ComboBox>(wizard, "ComboboxSources");
                sources.SelectedItem = sources.Items.Cast<string>().First(s => s.Contains("lokale systeem"));
                Field<TextBox>(Field<Panel>(wizard, "panelUCSource").Controls[0], "TextBoxAudioFile").Text = wav;
                next();
                Field<ListBox>(Field<Panel>(wizard, "panelUCDestionation").Controls[0], "ListBoxDestionationDirectorys").Items.Add(Root);
                next();
                // The start minute of 17 is the only execution setting made. The assertions below
                // expect the wizard to produce a time-schema job with that minute.
                Field<DevComponents.Editors.IntegerInput>(Field<Panel>(wizard, "panelUCExecute").Controls[0], "IntegerInputStartMinute").Value = 17;
                next();
            });
            // Posted because this click ends the wizard's modal run, and any window it opens would
            // block Invoke.
            Post(wizard, () => wizard1.Controls.OfType<Button>().First(b => b.Text == "Gereed").PerformClick());

            WaitClosed(f => f == wizard);
            CloseListJobs(list);
            // Checked after CloseListJobs, because the join makes the handler's write to added
            // visible here.
            Assert.NotNull(added);
            JobSettings loaded = Loaded("Wizard");
            Assert.NotNull(loaded);
            Assert.Equal(SourceEnum.LocalNetwork, loaded.SourceSection.Source);
            Assert.Equal(wav, loaded.SourceSection.File);
            Assert.Equal(new[] { Root }, loaded.DestionationSection.DestionationDirectories.ToArray());
            Assert.Equal(ExecutionEnum.Timeschema, loaded.ExecutionSection.ExecutionMethod);
            Assert.Equal(17, loaded.ExecutionSection.StartMinute);
        }

        [Fact]
        public void FormJobWithSplitAndTrimIsSavedAndLoadedBack()
        {
            // An existing job with the same description makes saving the new one ask for
            // confirmation to overwrite.
            JobSettings existing = SavedJob("Knippen");
            FormListJobs list = OpenListJobs();
            FormJob form = NewManualJob(list, "Knippen", Wav("Bron"), f =>
            {
                Field<ButtonItem>(f, "buttonItemAudioDesign").RaiseClick();
                object design = Field<object>(f, "_ucAudioDesign");
                Field<CheckBox>(design, "RadioButtonSplitAudio").Checked = true;
                Field<NumericUpDown>(design, "NumericUpDownAudioDesignSplitThreshold").Value = -40;
                Field<ButtonItem>(f, "buttonItemAudioEditing").RaiseClick();
                object edit = Field<object>(f, "_ucAudioEdit");
                Field<CheckBox>(edit, "CheckBoxTrimEnabled").Checked = true;
                // NumericUpDown takes a decimal. The loaded TrimSilenceBegin is compared as the
                // double 0.5 below.
                Field<NumericUpDown>(edit, "NumericUpDownSilenceBegin").Value = 0.5m;
            });
            Click(form, "ButtonOK");

            // Declining the overwrite reopens the editor, whose menu still shows its pages.
            Assert.Contains("Knippen", Answer("Bevestiging", "No"));
            // The editor must still be open after "No".
            Assert.True(WaitForm(f => f == form) != null);
            On(form, () =>
            {
                Field<ButtonItem>(form, "ButtonItemSettings").RaiseClick();
                // The settings page must be the control actually shown in PanelUC.
                Assert.Same(Field<object>(form, "_ucSettings"), Field<Panel>(form, "PanelUC").Controls[0]);
                // The new description no longer clashes, so the second OK saves without asking.
                Field<TextBox>(Field<object>(form, "_ucGeneral"), "TextBoxDescription").Text = "Knippen2";
            });
            Click(form, "ButtonOK");

            WaitClosed(f => f is FormJob);
            CloseListJobs(list);
            // The original job keeps its Guid, which shows that declining did not overwrite it.
            // Loaded would also throw if two "Knippen" jobs existed.
            Assert.Equal(existing.GeneralSection.Guid, Loaded("Knippen").GeneralSection.Guid);
            AudioDesignSection loaded = Loaded("Knippen2").AudioDesignSection;
            Assert.Equal(AudioDesignMode.SplitAudioItems, loaded.AudioDesignMode);
            Assert.Equal(-40, loaded.Threshold);
            Assert.True(loaded.TrimEnabled);
            Assert.Equal(0.5, loaded.TrimSilenceBegin);
        }

        [Fact]
        public void ModifyAndRemoveFromTheListChangeTheFiles()
        {
            JobSettings job = SavedJob("Oud");
            FormListJobs list = OpenListJobs();
            JobSettings modified = null, removed = null;
            list.AddOrModifyJobEvent += (sender, j) => modified = j;
            list.RemoveJobEvent += (sender, j) => removed = j;
            ListView jobs = (ListView)list.Controls.Find("ListViewJobs", true)[0];

            // Only one job exists, so the first item is "Oud".
            On(list, () => jobs.Items[0].Selected = true);
            Click(list, "ButtonJobModify");
            FormJob form = Wait<FormJob>();
            On(form, () => Field<TextBox>(Field<object>(form, "_ucGeneral"), "TextBoxDescription").Text = "Nieuw");
            Click(form, "ButtonOK");
            WaitClosed(f => f is FormJob);
            // The empty Invoke is queued behind the click handler, which continues after its modal
            // FormJob closes, so it returns only once that handler has returned.
            On(list, () => { }); // the click handler has saved
            // The rename leaves no file under the old description's name, and the Guid below shows
            // it is the same job.
            Assert.False(File.Exists(Path.Combine(_jobsDirectory, "Oud.job")));
            Assert.Equal(job.GeneralSection.Guid, Loaded("Nieuw").GeneralSection.Guid);
            Assert.Equal("Nieuw", modified.GeneralSection.Description);

            // After the rename the single item is the job now named "Nieuw".
            On(list, () => jobs.Items[0].Selected = true);
            Click(list, "ButtonJobRemove");
            Assert.Contains("Nieuw", Answer("Bevestiging", "Yes"));
            On(list, () => { }); // the click handler has removed
            CloseListJobs(list);
            Assert.Empty(Directory.GetFiles(_jobsDirectory));
            Assert.Equal(job.GeneralSection.Guid, removed.GeneralSection.Guid);
        }

        [Fact]
        public void FreewareRefusesOneJobTooMany()
        {
            // Fills the folder up to the freeware limit before the list opens.
            for (int i = 1; i <= ApplicationConfiguration.MaxJobsByFreeware; i++)
            {
                SavedJob("Opdracht" + i);
            }
            FormListJobs list = new FormListJobs();
            // The limit message appears while the list is loading, before Shown fires. So Start is
            // not waited on until the box has been answered.
            ManualResetEventSlim shown = Start(list);
            // The message text states 3, so this test and the file count below depend on
            // MaxJobsByFreeware being 3.
            Assert.Contains("maximaal 3 opdrachten", Answer("Informatie", "OK"));
            Assert.True(shown.Wait(30000));

            Assert.False((bool)list.Invoke(new Func<bool>(() => list.Controls.Find("ButtonAddJob", true)[0].Enabled)));
            // The handler is called directly because PerformClick does nothing on a disabled
            // button. The handler itself must refuse, so no FormNewJob appears within 2 s.
            Post(list, () => Call(list, "ButtonAddJob_Click"));
            Assert.Null(WaitForm(f => f is FormNewJob, 2));
            CloseListJobs(list);
            Assert.Equal(3, Directory.GetFiles(_jobsDirectory).Length);
        }

        [Fact]
        public void JobWithoutDescriptionIsRefused()
        {
            FormListJobs list = OpenListJobs();
            FormJob form = NewManualJob(list, string.Empty, Wav("Leeg"), f => { });
            Click(form, "ButtonOK");

            // Answering the validation box leaves the editor open with the errors marked.
            Assert.Contains("veplichte velden", Answer("Validatie mislukt", "OK"));
            On(form, () =>
            {
                object general = Field<object>(form, "_ucGeneral");
                Assert.Equal("Verplicht veld.", Field<ErrorProvider>(general, "errorProvider1").GetError(Field<TextBox>(general, "TextBoxDescription")));
                // The General menu item's text carries red colour markup that flags the page with
                // the error.
                Assert.Contains("color='red'", Field<ButtonItem>(form, "ButtonItemGeneral").Text);
            });
            Click(form, "ButtonCancel");
            WaitClosed(f => f is FormJob);
            CloseListJobs(list);
            // Cancelling after a failed validation must write nothing.
            Assert.Empty(Directory.GetFiles(_jobsDirectory));
        }
    }
}
