/*
 * Drives the Professional program and checks which dialogs it shows. The first two tests start
 * ProfessionalRun.exe under Mono as a child process with its own XDG_DATA_HOME folder, so each
 * test gets a fresh per-user settings location, and read back one output line per dialog. The
 * third test loads the program assembly in this process and calls its private error handler on a
 * separate thread, then catches the failure form that the handler opens.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace JalleRio.ZendeNia.Forms.Tests
{
    /// <summary>
    /// The Professional program: first start, licence refusal by the cm.dll stand-in, failure dialog.
    /// </summary>
    public class ProfessionalTests
    {
        /// <summary>
        /// Runs the program through tests/ProfessionalRun for a user whose settings are in dataHome;
        /// returns the dialogs it showed, one "type|title|text" line each.
        /// </summary>
        private static string[] Run(string firstStartAnswer, string dataHome)
        {
            // The first-start answer is passed as the only argument after the exe path, which is
            // quoted in case the base directory holds spaces.
            ProcessStartInfo psi = new ProcessStartInfo("mono", string.Format("\"{0}\" {1}", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProfessionalRun.exe"), firstStartAnswer))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            // Under Mono, XDG_DATA_HOME decides where LocalApplicationData resolves, so
            // user.config is written inside dataHome.
            psi.EnvironmentVariables["XDG_DATA_HOME"] = dataHome;
            using (Process p = Process.Start(psi))
            {
                // The limit is two minutes; on timeout the child is killed before the test fails,
                // so a hung program does not outlive the test.
                if (!p.WaitForExit(120000))
                {
                    p.Kill();
                    Assert.Fail("The program did not end.");
                }
                Assert.Equal(0, p.ExitCode);
                // RemoveEmptyEntries drops the empty piece after the trailing newline, so the
                // array length is the number of dialogs.
                return p.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        private static string UserConfig(string dataHome)
        {
            // This is where the program keeps user settings under the data folder; the tests check
            // whether it exists to know whether the user was saved.
            return Path.Combine(dataHome, "ZendeNiaTool", "Settings", "user.config");
        }

        [Fact]
        public void FirstStart_Cancel_EndsWithoutSavingTheUser()
        {
            // A new GUID-named folder has no user.config yet, so the program starts with the
            // first-start form.
            string dataHome = Path.Combine(Path.GetTempPath(), "professional-" + Guid.NewGuid().ToString("N"));

            string[] dialogs = Run("Cancel", dataHome);

            Assert.Single(dialogs);
            Assert.StartsWith("FormFirststart|", dialogs[0]);
            Assert.False(File.Exists(UserConfig(dataHome)));
        }

        [Fact]
        public void FirstStart_Ok_LicenceIsRefusedAndProgramEnds()
        {
            string dataHome = Path.Combine(Path.GetTempPath(), "professional-" + Guid.NewGuid().ToString("N"));

            // Progress dialogs are removed so that the count covers only the first-start form and
            // the licence message.
            string[] dialogs = Run("OK", dataHome).Where(d => !d.StartsWith("FormLicenceProgress|")).ToArray();

            Assert.Equal(2, dialogs.Length);
            Assert.StartsWith("FormFirststart|", dialogs[0]);
            Assert.StartsWith("MessageBoxForm|Licentie|Licentie validatie kan niet gedaan.", dialogs[1]);
            Assert.Contains("Product key: ", dialogs[1]);
            // After OK the user is saved even though the licence was refused: user.config exists
            // and holds an InstallGuid entry.
            Assert.Contains("InstallGuid=", File.ReadAllText(UserConfig(dataHome)));

            // The next start skips the first start form and is refused again.
            dialogs = Run("OK", dataHome).Where(d => !d.StartsWith("FormLicenceProgress|")).ToArray();
            Assert.Single(dialogs);
            Assert.StartsWith("MessageBoxForm|Licentie|", dialogs[0]);
        }

        [Fact]
        public void UnexpectedError_ShowsFormApplicationFailed()
        {
            // The private static handler is looked up by reflection in the program assembly;
            // passing true makes GetType throw if the type cannot be loaded.
            MethodInfo raise = Type.GetType("Professional.Program, PELLAREL AudioDownload Tool Professional", true)
                .GetMethod("RaiseApplException", BindingFlags.NonPublic | BindingFlags.Static);
            Exception error;
            // Throwing and catching gives the exception a real stack trace before it is passed to
            // the handler.
            try
            {
                throw new InvalidOperationException("Testfout");
            }
            catch (Exception e)
            {
                error = e;
            }

            // The handler runs on its own thread because it blocks until its dialog closes, while
            // the test thread polls for the form.
            Thread ui = new Thread(() => raise.Invoke(null, new object[] { error }));
            ui.Start();
            Form shown = null;
            // The loop polls up to 150 times at 200 ms, about 30 seconds; ToArray snapshots
            // OpenForms because the other thread can change it.
            for (int i = 0; i < 150 && shown == null; i++)
            {
                Thread.Sleep(200);
                shown = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f => f.GetType().Name == "FormApplicationFailed" && f.Visible);
            }
            Assert.NotNull(shown);
            // The texts of the child controls are read on the form's own thread through Invoke and
            // joined with spaces.
            string text = (string)shown.Invoke(new Func<string>(() => string.Join(" ", shown.Controls.Cast<Control>().Select(c => c.Text))));
            // Setting DialogResult closes the modal dialog, which lets the handler return so the
            // thread can end within the 30-second Join.
            shown.BeginInvoke(new Action(() => shown.DialogResult = DialogResult.OK));

            Assert.True(ui.Join(30000));
            Assert.Contains("PELLAREL AudioDownload Tool - Professional", text);
            Assert.Contains("InvalidOperationException: Testfout", text);
        }
    }
}
