/*
 * Exercises the settings form end to end. Each test opens the form in a fresh application domain,
 * fills its controls through private fields found by reflection and presses a button. A second
 * domain on the same folder then reads the saved user configuration back. Start creates the
 * folder, a config file that points the outbox setting at that folder and the XDG_DATA_HOME
 * redirection, and passes the folder and port into the domain with SetData. Modal child dialogs
 * are answered by a WinForms timer, which When queues before the click that opens them, because
 * that click only returns after the dialog closes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using JalleRio.Lib.Classes.SMS.Data;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.Configuration.ConfigurationSections;
using JalleRio.ZendeNia.Win32.Forms.Settings;
using JalleRio.ZendeNia.Win32.Forms.Settings.DATFiles;
using JalleRio.ZendeNia.Win32.Forms.Settings.Email;
using JalleRio.ZendeNia.Win32.Forms.Settings.SMS;
using Xunit;

namespace JalleRio.ZendeNia.Forms.Tests
{
    /// <summary>
    /// FormSettings: what its tabs save is read back at the next start. Every start is a new
    /// application domain (its own UserConfiguration) on a user.config in this test's folder.
    /// </summary>
    public class SettingsTests
    {
        /// <summary>
        /// There is one GUID-named root per test run, and each test uses its own subfolder; a
        /// second Start with the same name reuses the files the first one left.
        /// </summary>
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "ZendeNiaSettingsTests", Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Runs step as a new start of the program: user.config under Root/name (XDG_DATA_HOME is
        /// Mono's LocalApplicationData) and the MessageBird outbox in that folder.
        /// </summary>
        private static void Start(string name, CrossAppDomainDelegate step, int port = 0)
        {
            string folder = Path.Combine(Root, name);
            // This becomes the new domain's configuration file, so its appSettings are what
            // configuration reads see inside that domain.
            string config = Path.Combine(folder, "start.config");
            Directory.CreateDirectory(folder);
            File.WriteAllText(config, "<configuration><appSettings><add key=\"MessageBird.Outbox\" value=\"" + folder + "\" /></appSettings></configuration>");
            // The old value is kept and restored in finally, because environment variables are
            // process-wide and shared by every domain.
            string data = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
            // Setting ApplicationBase to this test's directory makes the domain load the same
            // assemblies. A new domain also starts with fresh static state, which is what turns
            // each Start into a new program start.
            AppDomain domain = AppDomain.CreateDomain(name, null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                domain.SetData("folder", folder);
                domain.SetData("port", port);
                // Values reach step through SetData, read back by Folder and by GetData("port"),
                // rather than through captured variables.
                domain.DoCallBack(step);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
                // Unloading drops the domain's in-memory configuration and forms, so a later Start
                // on the same folder must rebuild them from user.config.
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// This only has a value inside a domain made by Start; anywhere else GetData returns null.
        /// </summary>
        private static string Folder => (string)AppDomain.CurrentDomain.GetData("folder");

        /// <summary>
        /// Shows FormSettings (DAT support on), lets act work its controls and closes it with button.
        /// </summary>
        private static void Settings(Action<FormSettings> act, string button)
        {
            // The flag is set before the constructor runs, and the DAT tests read
            // superTabControlDatFiles from the form built after it.
            ApplicationConfiguration.DATFilesSupportEnabled = true;
            using (FormSettings form = new FormSettings(false))
            {
                form.Show();
                act(form);
                Click(form, button);
                // A hidden form after the click shows that the button closed it, which for OK
                // means validation let it through.
                Assert.False(form.Visible);
            }
        }

        private static T Get<T>(object owner, string field)
        {
            // Controls are private instance fields read by name; a misspelled name gives a null
            // FieldInfo, and GetValue then throws.
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static void Click(object owner, string control)
        {
            // Invoking the protected OnClick raises Click on any Control, so labels and link
            // labels are clicked the same way as buttons.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<Control>(owner, control), new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Answers the next dialog of type T (the last one opened) with answer, from inside its ShowDialog.
        /// </summary>
        private static void When<T>(Action<T> answer) where T : Form
        {
            // A WinForms timer ticks on the UI thread's message loop, so it keeps firing while a
            // modal ShowDialog pumps messages. No ticks run until some loop pumps, which here
            // happens inside the dialog opened by the click that follows.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The last visible form of type T is taken; for When<Form> this is the newest open
                // window, such as a box shown on top of the settings form.
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
                if (form != null)
                {
                    // Disposing the timer before answer runs means each When answers one dialog
                    // only, even if answer opens another dialog of type T.
                    timer.Dispose();
                    answer(form);
                }
            };
            timer.Start();
        }

        private static void AddEmailAddress(FormSettings form, string address)
        {
            // The answer is queued first, because clicking the label opens the address list
            // modally and only returns after ButtonOK has closed it.
            When<FormEmailAddressList>(list =>
            {
                Get<Control>(list, "TextBoxEmail").Text = address;
                Click(list, "LinkLabelAdd");
                Click(list, "ButtonOK");
            });
            Click(form, "labelXEmailAdminAdresses");
        }

        [Fact]
        public void SettingsOfEachTabAreReadBackAtTheNextStart()
        {
            // This is the first start: it sets a value on every tab and saves with OK.
            Start("tabs", () => Settings(form =>
            {
                Get<CheckBox>(form, "CheckBoxConfirmCloseApplication").Checked = false;
                Get<CheckBox>(form, "CheckBoxMinimalizeSystemtray").Checked = true;
                Get<CheckBox>(form, "CheckBoxShowBalloon").Checked = true;
                Get<ComboBox>(form, "ComboboxStyle").SelectedIndex = 1;
                Get<NumericUpDown>(form, "NumericUpDownWaitTimeBetweenExecuting").Value = 7;
                Get<CheckBox>(form, "checkBoxEmailEnabled").Checked = true;
                Get<Control>(form, "textBoxXEmailSMTPServer").Text = "127.0.0.1";
                Get<NumericUpDown>(form, "numericUpDownEmailSMTPPort").Value = 2525;
                Get<CheckBox>(form, "checkBoxSMTPSslEnabled").Checked = true;
                Get<CheckBox>(form, "checkBoxXEmailSMTPAutorisation").Checked = true;
                Get<Control>(form, "textBoxXEmailSMTPUsername").Text = "zender";
                Get<Control>(form, "textBoxXEmailSMTPPassword").Text = "geheim";
                Get<CheckBox>(form, "checkBoxXEmailFailed").Checked = true;
                Get<Control>(form, "textBoxFromEmail").Text = "zender@localhost";
                AddEmailAddress(form, "ontvanger@localhost");
                Get<Control>(form, "TextBoxSMSToken").Text = "token-1";
                // AddHours(8) and AddHours(18.5) give today at 08:00 and 18:30.
                Get<DateTimePicker>(form, "DTPickerStartTime").Value = DateTime.Today.AddHours(8);
                Get<DateTimePicker>(form, "DTPickerEndTime").Value = DateTime.Today.AddHours(18.5);
                // The folders list is checked but not changed: its first row shows the jobs
                // directory in the second column.
                Assert.Equal(ApplicationConfiguration.JobsDirectory, Get<ListView>(form, "ListViewFolders").Items[0].SubItems[1].Text);
            }, "ButtonOK"));

            // This second start uses the same folder, so a fresh domain reads user.config and the
            // values below must have come from disk.
            Start("tabs", () =>
            {
                UserConfigurationData data = UserConfiguration.DefaultUserConfiguration;
                Assert.False(data.ConfirmToCloseApplication);
                Assert.True(data.MinimalizeToSystemTray && data.ShowInformationWindow);
                // Style index 1, chosen above, is expected to come back as the Black color scheme.
                Assert.Equal(DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Black, data.ColorScheme);
                Assert.Equal(7, data.SecWaitBetweenFailedTrys);
                Assert.True(data.EmailSettings.Enabled && data.EmailSettings.SMTPSslEnabled && data.EmailSettings.SMTPAutorisationEnabled && data.EmailSettings.SendEmailWhenFailed);
                Assert.Equal("127.0.0.1:2525 zender/geheim zender@localhost", data.EmailSettings.SMTPServer + ":" + data.EmailSettings.SMTPPort + " "
                    + data.EmailSettings.SMTPAutorisationUsername + "/" + data.EmailSettings.SMTPAutorisationPassword + " " + data.EmailSettings.FromEmailAddress);
                Assert.Equal("ontvanger@localhost", data.EmailAdresses.Cast<JalleRio.ZendeNia.Lib.Email.Data.EmailData>().Single().EmailAddress);
                Assert.Equal("token-1", data.MessageBirdApiToken);
                // The begin time 08:00 comes back with 00 seconds, and the end time 18:30 comes
                // back with 59 seconds.
                Assert.Equal("08:00:00-18:30:59", data.SMSStartEndTime.SMSBeginTime + "-" + data.SMSStartEndTime.SMSEndTime);
            });
        }

        /// <summary>
        /// Returns true once something accepts a TCP connection on the port; it is used to wait for
        /// the SMTP server to start.
        /// </summary>
        private static bool Listens(int port)
        {
            try
            {
                new System.Net.Sockets.TcpClient("127.0.0.1", port).Close();
                return true;
            }
            catch (System.Net.Sockets.SocketException)
            {
                return false;
            }
        }

        [Fact]
        public void TestMailArrivesAtTheSmtpServer()
        {
            // Next excludes its upper bound, so the port lies between 20000 and 29999, which
            // lowers the chance of a clash with another run.
            int port = new Random().Next(20000, 30000);
            string mailbox = Path.Combine(Root, "testmail", "mailbox");
            Directory.CreateDirectory(Path.GetDirectoryName(mailbox));
            // Python's aiosmtpd listens locally, and its Mailbox handler stores every received
            // mail in a Maildir, with delivered messages in the new subfolder.
            using (Process server = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"-m aiosmtpd -n -l 127.0.0.1:{port} -c aiosmtpd.handlers.Mailbox \"{mailbox}\"") { UseShellExecute = false }))
            {
                try
                {
                    // The loop tries up to 50 times at 200 ms, about 10 seconds. The test goes on
                    // even if the server never listened, and the final assertion then fails.
                    for (int i = 0; i < 50 && !Listens(port); i++)
                    {
                        Thread.Sleep(200);
                    }
                    Start("testmail", () => Settings(form =>
                    {
                        Get<CheckBox>(form, "checkBoxEmailEnabled").Checked = true;
                        Get<Control>(form, "textBoxXEmailSMTPServer").Text = "127.0.0.1";
                        // The port arrives through SetData, because the lambda passed to Start
                        // does not capture it.
                        Get<NumericUpDown>(form, "numericUpDownEmailSMTPPort").Value = (int)AppDomain.CurrentDomain.GetData("port");
                        Get<Control>(form, "textBoxFromEmail").Text = "zender@localhost";
                        AddEmailAddress(form, "ontvanger@localhost");
                        // This closes whatever window appears after the test mail is sent, for
                        // example a result message.
                        When<Form>(box => box.Close());
                        Click(form, "labelXTestEmail");
                    }, "ButtonCancel"), port);
                    // Single fails unless exactly one message reached the mailbox.
                    Assert.Contains("To: ontvanger@localhost", File.ReadAllText(Directory.GetFiles(Path.Combine(mailbox, "new")).Single()));
                }
                finally
                {
                    if (!server.HasExited) server.Kill();
                }
            }
        }

        [Fact]
        public void EmptyPasswordIsRefusedAndCancelKeepsTheSettings()
        {
            Start("required", () =>
            {
                Settings(form =>
                {
                    Get<CheckBox>(form, "checkBoxEmailEnabled").Checked = true;
                    Get<Control>(form, "textBoxXEmailSMTPServer").Text = "127.0.0.1";
                    Get<Control>(form, "textBoxFromEmail").Text = "zender@localhost";
                    Get<CheckBox>(form, "checkBoxXEmailSuccess").Checked = true;
                    Get<CheckBox>(form, "checkBoxXEmailSMTPAutorisation").Checked = true;
                    Get<Control>(form, "textBoxXEmailSMTPUsername").Text = "zender";
                    AddEmailAddress(form, "ontvanger@localhost");
                    // With authorisation on and no password, OK must leave the form open and set
                    // an error on the password box.
                    Click(form, "ButtonOK");
                    Assert.True(form.Visible);
                    Assert.Equal("Verplicht veld (of schakel SMTP autorisatie uit).", Get<ErrorProvider>(form, "errorProvider1").GetError(Get<Control>(form, "textBoxXEmailSMTPPassword")));
                }, "ButtonCancel");
                // This is still the same domain after Cancel: the in-memory settings hold no
                // address, email stays off and no user.config was written.
                Assert.Empty(UserConfiguration.DefaultUserConfiguration.EmailAdresses);
                Assert.False(UserConfiguration.DefaultUserConfiguration.EmailSettings.Enabled);
                Assert.False(File.Exists(Path.Combine(Folder, "ZendeNiaTool", "Settings", "user.config")));
            });
        }

        [Fact]
        public void SmsNumbersAddedInTheListAreSaved()
        {
            Start("sms", () => Settings(form =>
            {
                // The list dialog is answered first. Inside it, each number needs its own When,
                // queued before the add link opens the number dialog.
                When<FormSMSTelNumbersList>(list =>
                {
                    foreach (string number in new[] { "+31612345678", "0201234567" })
                    {
                        When<FormSMSTelNumber>(box =>
                        {
                            Get<Control>(box, "TextBoxTelNumbers").Text = number;
                            Click(box, "ButtonOK");
                        });
                        Click(list, "LinkLabelAddPlugin");
                    }
                    Click(list, "ButtonOK");
                });
                Click(form, "LinkLabelAdminTelephoneNumbers");
                // The count label is refreshed after the list closes; here it shows the two added
                // numbers.
                Assert.Equal("2 telefoonnummers bekend.", Get<Control>(form, "LabelTelephoneNumbersCount").Text);
            }, "ButtonOK"));

            // The numbers must come back in the order they were added.
            Start("sms", () => Assert.Equal(new[] { "+31612345678", "0201234567" },
                UserConfiguration.DefaultUserConfiguration.SMSTelNumber.Cast<SMSTelNumber>().Select(n => n.Number)));
        }

        [Fact]
        public void CreditCheckShowsTheBalanceOfTheSmsService()
        {
            Start("credit", () =>
            {
                // The balance 25 is written into the test folder, which Start also set as the
                // outbox in the domain's appSettings; the check is expected to report this value.
                File.WriteAllText(Path.Combine(Folder, "balance.txt"), "25");
                Settings(form =>
                {
                    Control state = Get<Control>(form, "LabelSMSState");
                    Get<Control>(form, "TextBoxSMSToken").Text = "token-1";
                    Click(form, "LinkLabelCheckAccount");
                    // The result arrives later, so messages are pumped with DoEvents for up to
                    // about 10 seconds until the label mentions Credit.
                    for (int i = 0; i < 100 && !state.Text.Contains("Credit"); i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(100);
                    }
                    Assert.Equal("API is correct.<br/><br/>Credit: 25", state.Text);
                }, "ButtonCancel");
            });
        }

        [Fact]
        public void DatProfileMadeInTheDatTabIsSavedAndReadBack()
        {
            Start("dat", () => Settings(form =>
            {
                SuperTabControl tabs = Get<SuperTabControl>(form, "superTabControlDatFiles");
                // Each name comes from the name dialog, the new tab becomes selected, and that
                // tab's folder box is then filled.
                foreach (string name in new[] { "Studio 2", "Studio 3" })
                {
                    When<FormDATFileProfileName>(box =>
                    {
                        Get<Control>(box, "TextBoxProfileName").Text = name;
                        Click(box, "ButtonOK");
                    });
                    Click(form, "buttonXDATFilesAdd");
                    Get<Control>(tabs.SelectedTab.AttachedControl.Controls[0], "textBoxXDatFolder").Text = Path.Combine(Folder, name);
                }
                // Closing the selected tab, Studio 3, removes that profile before OK; DoEvents
                // lets the close finish.
                tabs.CloseTab(tabs.SelectedTab);
                Application.DoEvents();
            }, "ButtonOK"));

            Start("dat", () =>
            {
                // The form is built without Show and without saving, only to inspect the tabs
                // created from the loaded configuration.
                ApplicationConfiguration.DATFilesSupportEnabled = true;
                using (FormSettings form = new FormSettings(false))
                {
                    SuperTabControl tabs = Get<SuperTabControl>(form, "superTabControlDatFiles");
                    Assert.Equal("Standaard|Studio 2", string.Join("|", tabs.Tabs.Cast<SuperTabItem>().Select(t => t.Text)));
                    // The second tab's profile must carry the folder typed during the first start.
                    Assert.Equal(Path.Combine(Folder, "Studio 2"), ((UCDATFilesProfileSettings)((SuperTabItem)tabs.Tabs[1]).AttachedControl.Controls[0]).CurrentDATProfileSettings.DATFolder);
                }
            });
        }
    }
}
