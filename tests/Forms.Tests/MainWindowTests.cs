/*
 * Starts the program's main windows on their own STA threads and checks, from the test thread,
 * what they show and what job runs leave on disk. The static constructor points every configured
 * folder under a per-run temp root before any test runs. Jobs are saved through
 * JobAdmin.DefaultInstance, and the window is found by Open, which polls Application.OpenForms.
 * Controls are read with Invoke on the window's thread, and waits are polling loops in 200 ms
 * steps. The tests end by removing their jobs and joining the window's thread, either after
 * closing it in a finally block or after the program closes it itself.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.General.Enums;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using JalleRio.ZendeNia.Win32.Forms;
using JalleRio.ZendeNia.Win32.Forms.Jobs;
using Xunit;

// WinForms under Mono and the library's static configuration: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JalleRio.ZendeNia.Forms.Tests
{
    /// <summary>
    /// The main windows: start of the Freeware program, a run by hand, a run by the scheduler, the
    /// licence stop of the Professional window.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// A new GUID for each test process keeps the folders of separate runs apart.
        /// </summary>
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "ZendeNiaFormsTests", Guid.NewGuid().ToString("N"));

        static MainWindowTests()
        {
            // Before the library reads LocalApplicationData (cache folder, user.config).
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "data"));
            // Set before Program.Main or any form can read them, and left in place for the whole
            // run.
            ApplicationConfiguration.JobsDirectory = Path.Combine(Root, "jobs");
            ApplicationConfiguration.TemporaryDirectory = Path.Combine(Root, "temp");
            ApplicationConfiguration.LogFilesDirectory = Path.Combine(Root, "logfiles");
            ApplicationConfiguration.XmlDataDocumentDirectory = Path.Combine(Root, "xml");
            // With the confirmation off, form.Close from a test closes the window without asking.
            UserConfiguration.DefaultUserConfiguration.ConfirmToCloseApplication = false;
            UserConfiguration.DefaultUserConfiguration.ShowInformationWindow = true;
        }

        /// <summary>
        /// Runs start on a new UI thread and waits until a visible window of type T is open.
        /// </summary>
        private static T Open<T>(ThreadStart start, out Thread ui) where T : Form
        {
            // Each window gets its own STA thread, whose message loop ends when the window closes.
            ui = new Thread(start);
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            T form = null;
            // Sleeps before each check because the thread has only just started. It gives up after
            // 150 rounds, about 30 s. Unlike the JobFormsTests wait, an exception from enumerating
            // OpenForms is not caught here.
            for (int i = 0; i < 150 && form == null; i++)
            {
                Thread.Sleep(200);
                form = Application.OpenForms.Cast<Form>().ToArray().OfType<T>().FirstOrDefault(f => f.Visible);
            }
            Assert.NotNull(form);
            return form;
        }

        /// <summary>
        /// Closes the registration notice of every job start, as a user would.
        /// </summary>
        private static System.Threading.Timer CloseRegistrationNotices(Form main)
        {
            // First fires after 500 ms and then every 500 ms. Forms are matched by type name, and
            // the close runs on the main window's thread through BeginInvoke. Disposing the timer
            // in the caller's using block stops further rounds.
            return new System.Threading.Timer(state => main.BeginInvoke(new MethodInvoker(() =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "FormNotRegistered").ToArray())
                {
                    form.Close();
                }
            })), null, 500, 500);
        }

        private static string ListViewText(Form form, string name)
        {
            // One line per item with its sub-items joined by " | ", so "Handmatig | Met succes
            // uitgevoerd" matches a description column followed by a status column.
            return (string)form.Invoke(new Func<string>(() => string.Join("\n", ((ListView)form.Controls.Find(name, true)[0]).Items.Cast<ListViewItem>()
                .Select(item => string.Join(" | ", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))))));
        }

        private static bool WaitFor(Func<bool> condition, int seconds)
        {
            // Checks every 200 ms, seconds * 5 times, plus one last check after the final sleep.
            // For example, 120 gives about 120 s.
            for (int i = 0; i < seconds * 5; i++)
            {
                if (condition())
                {
                    return true;
                }
                Thread.Sleep(200);
            }
            return condition();
        }

        /// <summary>
        /// A local-folder job on a one-second 16-bit stereo WAV made here (not saved yet).
        /// </summary>
        private static JobSettings LocalJob(string name, ExecutionEnum execution, out string destination)
        {
            string folder = Path.Combine(Root, name);
            // The jobs folder is created here, before any job is saved into it.
            Directory.CreateDirectory(ApplicationConfiguration.JobsDirectory);
            destination = Path.Combine(folder, "uit");
            Directory.CreateDirectory(destination);
            string wav = Path.Combine(folder, "nieuws.wav");
            using (BinaryWriter w = new BinaryWriter(File.Create(wav)))
            {
                int samples = 44100;
                // Write(char[]) writes the bare characters, whereas Write(string) would add a
                // length prefix and corrupt the header. The RIFF size is 36 header bytes plus
                // 44100 * 4 = 176400 data bytes.
                w.Write("RIFF".ToCharArray()); w.Write(36 + samples * 4); w.Write("WAVEfmt ".ToCharArray());
                // Format chunk: size 16, PCM (1), 2 channels, 44100 Hz, 176400 bytes per second,
                // 4-byte blocks, 16 bits per sample.
                w.Write(16); w.Write((short)1); w.Write((short)2); w.Write(44100); w.Write(44100 * 4); w.Write((short)4); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(samples * 4);
                for (int i = 0; i < samples; i++)
                {
                    // A 440 Hz tone at amplitude 8000, written to both channels so each frame is 4
                    // bytes.
                    short v = (short)(8000 * Math.Sin(2 * Math.PI * 440 * i / 44100.0));
                    w.Write(v); w.Write(v);
                }
            }
            JobSettings job = new JobSettings();
            job.GeneralSection.Description = name;
            job.SourceSection.Source = SourceEnum.LocalNetwork;
            job.SourceSection.File = wav;
            job.ExecutionSection.ExecutionMethod = execution;
            job.DestionationSection.DestionationDirectories.Add(destination);
            return job;
        }

        [Fact]
        public void FreewareProgramStartsWithMainWindowAndFolders()
        {
            // Two jobs on the same minute: the scheduler's whole refusal must fit the label.
            JobSettings first = LocalJob("Eerste", ExecutionEnum.Timeschema, out _), second = LocalJob("Tweede", ExecutionEnum.Timeschema, out _);
            // The && only saves the second job if the first succeeded, and error then holds the
            // message of whichever save failed.
            Assert.True(JobAdmin.DefaultInstance.Save(first, out string error) && JobAdmin.DefaultInstance.Save(second, out error), error);
            // Program.Main is the thread body, so the real startup path runs, including folder
            // creation.
            FormMainFreeware form = Open<FormMainFreeware>(Win32.Program.Main, out Thread ui);
            try
            {
                Assert.Equal("PELLAREL AudioDownload Tool Freeware", (string)form.Invoke(new Func<string>(() => form.Text)));
                Assert.True((bool)form.Invoke(new Func<bool>(() =>
                {
                    Control label = form.Controls.Find("LabelAutomatic", true)[0];
                    // The height the label needs when wrapped at its own width must fit its actual
                    // height, so the scheduler's message is not cut off.
                    return label.Text.Contains("gelijke starttijden") && label.GetPreferredSize(new System.Drawing.Size(label.Width, 0)).Height <= label.Height;
                })));
                Assert.True(Directory.Exists(ApplicationConfiguration.JobsDirectory));
                Assert.True(Directory.Exists(ApplicationConfiguration.TemporaryDirectory));
                Assert.True(Directory.Exists(ApplicationConfiguration.LogFilesDirectory));
                Assert.True(Directory.Exists(ApplicationConfiguration.CacheDirectory));
            }
            finally
            {
                // The jobs are removed so the schedulers in later tests do not see them.
                JobAdmin.DefaultInstance.Remove(first);
                JobAdmin.DefaultInstance.Remove(second);
                form.Invoke(new MethodInvoker(form.Close));
                Assert.True(ui.Join(30000));
            }
        }

        [Fact]
        public void JobRunByHandReachesItsDestination()
        {
            JobSettings job = LocalJob("Handmatig", ExecutionEnum.Manual, out string destination);
            Assert.True(JobAdmin.DefaultInstance.Save(job, out string error), error);
            // Only the freeware window runs here, without Program.Main.
            FormMainFreeware form = Open<FormMainFreeware>(() => Application.Run(new FormMainFreeware()), out Thread ui);
            try
            {
                using (CloseRegistrationNotices(form))
                {
                    // Posted because starting a job opens registration notices, which would block
                    // an Invoke.
                    form.BeginInvoke(new MethodInvoker(() =>
                    {
                        ComboBox jobs = (ComboBox)form.Controls.Find("ComboBoxJobs", true)[0];
                        jobs.SelectedItem = jobs.Items.Cast<JobSettings>().First(j => j.GeneralSection.Guid == job.GeneralSection.Guid);
                        ((Button)form.Controls.Find("ButtonStart", true)[0]).PerformClick();
                    }));

                    // Up to 120 s. On failure the message list becomes the assertion text.
                    Assert.True(WaitFor(() => ListViewText(form, "ListViewJobs").Contains("Handmatig | Met succes uitgevoerd"), 120), ListViewText(form, "ListViewMessages"));
                    // Exactly one output file must reach the destination.
                    Assert.Single(Directory.GetFiles(destination));
                }
            }
            finally
            {
                JobAdmin.DefaultInstance.Remove(job);
                form.Invoke(new MethodInvoker(form.Close));
                Assert.True(ui.Join(30000));
            }
        }

        [Fact]
        public void TimeSchemaJobIsStartedByTheScheduler()
        {
            JobSettings job = LocalJob("Tijdschema", ExecutionEnum.Timeschema, out string destination);
            // The next minute, so the scheduler starts the job within about two minutes. Past the
            // hour, minute 59 wraps to 0, which is still the next minute. The 200 s wait below
            // covers this.
            job.ExecutionSection.StartMinute = DateTime.Now.AddMinutes(1).Minute;
            Assert.True(JobAdmin.DefaultInstance.Save(job, out string error), error);
            FormMainFreeware form = Open<FormMainFreeware>(() => Application.Run(new FormMainFreeware()), out Thread ui);
            try
            {
                // Closing 'Beheer opdrachten' keeps the countdown in "Volgende start".
                Assert.True(WaitFor(() => !ListViewText(form, "ListViewJobs").EndsWith("| "), 10), ListViewText(form, "ListViewJobs"));
                // Posted because the menu item opens FormListJobs, and Invoke would wait on it.
                form.BeginInvoke(new MethodInvoker(() => ((MenuStrip)form.MainMenuStrip).Items["MenuItemJobs"].PerformClick()));
                Assert.True(WaitFor(() => Application.OpenForms.Cast<Form>().ToArray().OfType<FormListJobs>().Any(f => f.Visible), 30));
                form.Invoke(new MethodInvoker(() => Application.OpenForms.Cast<Form>().OfType<FormListJobs>().First().Close()));
                Assert.True(WaitFor(() => !Application.OpenForms.Cast<Form>().ToArray().OfType<FormListJobs>().Any(), 30));
                // The next-start column must still be filled after the list has closed.
                Assert.False(ListViewText(form, "ListViewJobs").EndsWith("| "), ListViewText(form, "ListViewJobs"));

                using (CloseRegistrationNotices(form))
                {
                    Assert.True(WaitFor(() => ListViewText(form, "ListViewJobs").Contains("Tijdschema | Met succes uitgevoerd"), 200), ListViewText(form, "ListViewMessages"));
                    Assert.Single(Directory.GetFiles(destination));
                }
            }
            finally
            {
                JobAdmin.DefaultInstance.Remove(job);
                form.Invoke(new MethodInvoker(form.Close));
                Assert.True(ui.Join(30000));
            }
        }

        [Fact]
        public void LicenseMessageWithStopClosesTheProfessionalWindow()
        {
            // In this edition Program.Main opens FormMainProfessional instead.
            ApplicationConfiguration.RunningEdition = EditionsEnum.Professional;
            // With the close confirmation on, the stop must still close the window.
            UserConfiguration.DefaultUserConfiguration.ConfirmToCloseApplication = true;
            try
            {
                FormMainProfessional form = Open<FormMainProfessional>(Win32.Program.Main, out Thread ui);
                // Called from a pool thread rather than the UI thread; a message without stop must
                // only show in the status bar.
                ThreadPool.QueueUserWorkItem(state => Win32.Program.LicenseMessage("Let op! Licentie verloopt over 3 dag(en).", false));
                Assert.True(WaitFor(() => (bool)form.Invoke(new Func<bool>(() =>
                    ((StatusStrip)form.Controls.Find("statusStrip1", true)[0]).Items[0].Text.StartsWith("Let op!"))), 10));

                // An empty message with stop set must end the window. Only then can the UI
                // thread's Application.Run return, which lets the join succeed.
                ThreadPool.QueueUserWorkItem(state => Win32.Program.LicenseMessage(string.Empty, true));
                Assert.True(ui.Join(30000));
                Assert.True(form.IsDisposed);
            }
            finally
            {
                // No Close is needed here, since the stop closed the window. The finally only
                // restores the edition and the confirmation setting for later tests.
                ApplicationConfiguration.RunningEdition = EditionsEnum.Freeware;
                UserConfiguration.DefaultUserConfiguration.ConfirmToCloseApplication = false;
            }
        }
    }
}
