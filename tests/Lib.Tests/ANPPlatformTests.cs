using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JalleRio.Lib.Classes.LicenseRegister;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.General.Enums;
using JalleRio.ZendeNia.Lib.Job.ExecuteAutomatic.Professional;
using JalleRio.ZendeNia.Lib.Job.Execution;
using JalleRio.ZendeNia.Lib.Job.Execution.Sources;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using Xunit;

namespace JalleRio.ZendeNia.Lib.Tests
{
    // The ANP/ANWB source and trigger against the platform stand-in (stubs/ANPPlatform), started per test.
    [Collection("ApplicationConfiguration")]
    public class ANPPlatformTests : IDisposable
    {
        private const string ApiKey = "sleutel-7f3a";
        private readonly string _folder = NewFolder();
        private readonly Process _platform;

        public ANPPlatformTests()
        {
            string script = Path.Combine(RepositoryRoot(), "stubs", "ANPPlatform", "anpplatform.py");
            _platform = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"\"{script}\" --folder \"{_folder}\" --key {ApiKey}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            string server = _platform.StandardOutput.ReadLine();
            SetAppSetting("ANP.Server", server);
            SetAppSetting("ANWB.Server", server);
            // The platform list is held for three seconds after a read; wait it out so each test reads its own platform.
            Thread.Sleep(3100);
        }

        public void Dispose()
        {
            _platform.Kill();
            _platform.WaitForExit();
        }

        [Fact]
        public void AnwbJobDeliversTheNewestBulletin()
        {
            AddBulletin("Nieuws_0800.wav", 1, DateTime.Now.AddMinutes(-60));
            byte[] newest = AddBulletin("Nieuws_0900.wav", 2, DateTime.Now.AddMinutes(-1));
            string destination = NewFolder();
            JobSettings job = NewJob(ANPPlatform.ANWB_TEMPLATEID, ApiKey, "Nieuws.wav", ANPPlatform.SelectedBy.ClientFilename);
            job.ExecutionSection.ExecutionMethod = ExecutionEnum.Manual;
            job.DestionationSection.DestionationDirectories.Add(destination);

            JobExecution execution = new JobExecution(job, Guid.Empty, null);
            List<string> messages = new List<string>();
            execution.EventMessage += (sender, j, type, message) => messages.Add(message);
            using (CloseNotRegisteredForms())
            {
                execution.StartExecuting(DateTime.Now, StartTrigger.Manual);
            }
            SpinWait.SpinUntil(() => !execution.JobBusy, TimeSpan.FromSeconds(60));

            Assert.True(StatusExecutionEnum.FinishedWithoutError == execution.StatusExecuting, execution.ErrorMessage + " | " + string.Join(" | ", messages));
            Assert.Equal(newest, File.ReadAllBytes(Path.Combine(destination, "Nieuws.wav")));
        }

        [Fact]
        public void UnknownApiKeyIsRefused()
        {
            AddBulletin("Nieuws_0900.wav", 1, DateTime.Now.AddMinutes(-1));

            var bulletins = ANPPlatform.Bulletins("onbekend", string.Empty, string.Empty, ANPPlatform.Services.ANWB, out string error);

            Assert.Null(bulletins);
            Assert.Equal("Het ophalen van type bulletins lukt niet. Controleer API sleutel of gebruikersnaam. ", error);
        }

        [Fact]
        public void AnpHandlerFiresForEachNewBulletin()
        {
            EditionsEnum edition = ApplicationConfiguration.RunningEdition;
            ApplicationConfiguration.RunningEdition = EditionsEnum.Professional;
            JobSettings job = NewJob(ANPPlatform.ANP_TEMPLATEID, ApiKey, "Nieuws", ANPPlatform.SelectedBy.Name);
            job.ExecutionSection.ExecutionMethod = ExecutionEnum.ANP;
            AutoResetEvent fired = new AutoResetEvent(false);
            Guid distribution = Guid.Empty;
            using (JobExecuteHandlerByANPPlatform handler = new JobExecuteHandlerByANPPlatform(job))
            {
                handler.ExecuteJobEvent += (sender, j, id) => { distribution = id; fired.Set(); };
                handler.WaitingEventMessageJobEvent += (sender, j, type, message) => { };
                handler.JobIsBusyEvent += (sender, j, busy) => { };
                try
                {
                    Assert.True(handler.Start(), handler.ErrorMessage);
                    AddBulletin("Nieuws_0800.wav", 1, DateTime.Now.AddMinutes(-2));
                    Assert.True(fired.WaitOne(TimeSpan.FromSeconds(60)));
                    Assert.NotEqual(Guid.Empty, distribution);

                    Assert.True(handler.Start(), handler.ErrorMessage);
                    AddBulletin("Nieuws_0900.wav", 1, DateTime.Now.AddMinutes(-1));
                    Assert.True(fired.WaitOne(TimeSpan.FromSeconds(60)));
                }
                finally
                {
                    handler.Stop();
                    ApplicationConfiguration.RunningEdition = edition;
                }
            }
        }

        private static JobSettings NewJob(Guid template, string apikey, string bulletin, ANPPlatform.SelectedBy selectedby)
        {
            JobSettings job = new JobSettings();
            job.GeneralSection.Description = "Bulletin " + Guid.NewGuid().ToString("N").Substring(0, 8);
            job.GeneralSection.MaxRetry = 1;
            job.SourceSection.Source = SourceEnum.Template;
            job.SourceSection.TemplateId = template;
            job.SourceSection.TemplateDescription = template == ANPPlatform.ANWB_TEMPLATEID ? ANPPlatform.ANWB_TEMPLATENAME : ANPPlatform.ANP_TEMPLATENAME;
            job.SourceSection.TemplateSettingsAdd("username", string.Empty);
            job.SourceSection.TemplateSettingsAdd("password", string.Empty);
            job.SourceSection.TemplateSettingsAdd("apikey", apikey);
            job.SourceSection.TemplateSettingsAdd("bulletin", bulletin);
            job.SourceSection.TemplateSettingsAdd("selectedby", selectedby.ToString());
            return job;
        }

        /// <summary>
        /// Puts a WAV of the given seconds (a 440 Hz tone) in the platform's folder, published at the given time.
        /// </summary>
        private byte[] AddBulletin(string name, int seconds, DateTime published)
        {
            const int rate = 44100;
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter w = new BinaryWriter(ms))
            {
                int data = rate * seconds * 2;
                w.Write("RIFF".ToCharArray()); w.Write(36 + data); w.Write("WAVEfmt ".ToCharArray());
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(rate); w.Write(rate * 2); w.Write((short)2); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(data);
                for (int i = 0; i < rate * seconds; i++) w.Write((short)(8000 * Math.Sin(2 * Math.PI * 440 * i / rate)));
                w.Flush();
                // Written under a hidden name first, so the platform never lists a half-written file.
                string part = Path.Combine(_folder, "." + name);
                File.WriteAllBytes(part, ms.ToArray());
                File.SetLastWriteTime(part, published);
                File.Move(part, Path.Combine(_folder, name));
                return ms.ToArray();
            }
        }

        /// <summary>
        /// The registration nag shows modally at every job start; this closes it as a user would.
        /// </summary>
        private static IDisposable CloseNotRegisteredForms()
        {
            return new System.Threading.Timer(_ =>
            {
                try
                {
                    foreach (Form form in Application.OpenForms.OfType<FormNotRegistered>().Where(f => f.IsHandleCreated).ToList())
                    {
                        form.BeginInvoke(new Action(form.Close));
                    }
                }
                catch (InvalidOperationException)
                {
                    // The list of open forms changed meanwhile; the next tick tries again.
                }
            }, null, 200, 200);
        }

        private static void SetAppSetting(string key, string value)
        {
            // The test assembly's own config file, which ConfigurationManager reads in this domain.
            ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            System.Configuration.Configuration config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            config.AppSettings.Settings.Remove(key);
            config.AppSettings.Settings.Add(key, value);
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
            Assert.Equal(value, ConfigurationManager.AppSettings[key]);
        }

        private static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ZendeNiaLibTests", Guid.NewGuid().ToString("N"))).FullName;
        }

        private static string RepositoryRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Directory.Build.props")) || !Directory.Exists(Path.Combine(dir, "stubs")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return dir;
        }
    }
}
