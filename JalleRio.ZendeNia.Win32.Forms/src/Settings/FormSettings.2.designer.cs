using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using JalleRio.Lib.Classes.SMS.Data;
using JalleRio.Lib.Classes.SMS.Data.ConfigurationCollections;
using JalleRio.Lib.UserControls.Drawing;
using JalleRio.ZendeNia.Lib;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.Configuration.ConfigurationSections;
using JalleRio.ZendeNia.Lib.DATFiles;
using JalleRio.ZendeNia.Lib.Email;
using JalleRio.ZendeNia.Lib.Email.Data;
using JalleRio.ZendeNia.Lib.Email.Data.ConfigurationCollections;
using JalleRio.ZendeNia.Lib.General.Enums;
using JalleRio.ZendeNia.Win32.Forms.Settings.DATFiles;
using JalleRio.ZendeNia.Win32.Forms.Settings.Email;
using JalleRio.ZendeNia.Win32.Forms.Settings.SMS;

namespace JalleRio.ZendeNia.Win32.Forms.Settings
{
    public partial class FormSettings : Office2007Form
    {
        #region Fields (5) 

        private UserConfigurationData _userdata;
        private delegate void InvShowSMSCreditDelegate(string Message);
        private delegate void AsyncGetSMSCredit();
        private bool _jobsWithDatAsSource;
        private volatile string _smsTokenToCheck;
        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// Instellingen formulier voor applicatie
        /// </summary>
        public FormSettings(bool jobsWithDatAsSource)
        {
            this.InitializeComponent();
            this._jobsWithDatAsSource = jobsWithDatAsSource;
            this.tabItemDAT.Visible = ApplicationConfiguration.DATFilesSupportEnabled;
            // Zet user data
            this._userdata = UserConfiguration.DefaultUserConfiguration;
            // Bevestig uitlopodracht
            this.CheckBoxConfirmCloseApplication.Checked = this._userdata.ConfirmToCloseApplication;
            // Minimaliseren in systeemgeid
            this.CheckBoxMinimalizeSystemtray.Checked = this._userdata.MinimalizeToSystemTray;
            // Toon informatie balloon
            this.CheckBoxShowBalloon.Checked = this._userdata.ShowInformationWindow;
            // Schema stijl
            this.SelectColorSchema(this._userdata.ColorScheme);
            // Wachttijd tussen het mislukken van een opdracht
            this.NumericUpDownWaitTimeBetweenExecuting.Value = this._userdata.SecWaitBetweenFailedTrys;
            // Generieke instellingen (SMS account)
            this.TextBoxSMSToken.Text = this._userdata.MessageBirdApiToken;
            this.checkBoxSMTPSslEnabled.Checked = this._userdata.EmailSettings.SMTPSslEnabled;

            // DTP timepickers
            this.DTPickerStartTime.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, this._userdata.SMSStartEndTime.SMSBeginTime.Hours, this._userdata.SMSStartEndTime.SMSBeginTime.Minutes, 0);
            this.DTPickerEndTime.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, this._userdata.SMSStartEndTime.SMSEndTime.Hours, this._userdata.SMSStartEndTime.SMSEndTime.Minutes, 0);

            // E-mail settings
            this.checkBoxEmailEnabled.Checked = this._userdata.EmailSettings.Enabled;
            this.textBoxXEmailSMTPServer.Text = this._userdata.EmailSettings.SMTPServer;
            this.numericUpDownEmailSMTPPort.Value = this._userdata.EmailSettings.SMTPPort;
            this.checkBoxXEmailSMTPAutorisation.Checked = this._userdata.EmailSettings.SMTPAutorisationEnabled;
            this.textBoxXEmailSMTPUsername.Text = this._userdata.EmailSettings.SMTPAutorisationUsername;
            this.textBoxXEmailSMTPPassword.Text = this._userdata.EmailSettings.SMTPAutorisationPassword;
            this.checkBoxXEmailSuccess.Checked = this._userdata.EmailSettings.SendEmailWhenSuccess;
            this.checkBoxXEmailFailed.Checked = this._userdata.EmailSettings.SendEmailWhenFailed;
            this.textBoxFromEmail.Text = this._userdata.EmailSettings.FromEmailAddress;
            this.SMSAndEmailCountTelNumbers();

            // DAT specific settings
            if (ApplicationConfiguration.DATFilesSupportEnabled)
            {
                foreach (DATFilesConfiguration datsettings in this._userdata.DATProfiles)
                {
                    // Create tab for profile that is stored in as user configuration
                    this.LoadSettingsInTab(datsettings);
                }
            }


            this.ListViewFolders.DoubleClick += this.ListViewFolders_DoubleClick;
            ListViewItem lvitem = new ListViewItem("Opdrachten");
            lvitem.SubItems.Add(ApplicationConfiguration.JobsDirectory);
            this.ListViewFolders.Items.Add(lvitem);
            lvitem = new ListViewItem("Log bestanden");
            lvitem.SubItems.Add(ApplicationConfiguration.LogFilesDirectory);
            this.ListViewFolders.Items.Add(lvitem);
            if (ApplicationConfiguration.RunningEdition == EditionsEnum.Professional)
            {
                lvitem = new ListViewItem("XML Data bestanden");
                lvitem.SubItems.Add(ApplicationConfiguration.XmlDataDocumentDirectory);
                this.ListViewFolders.Items.Add(lvitem);
            }

            this.checkBoxEmailEnabled_CheckedChanged(this, null);
        }

        #endregion Constructors 

        #region Methods (30) 

// Protected Methods (2) 

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Controleer SMS account
            if (!String.IsNullOrEmpty(this.TextBoxSMSToken.Text))
                this.ButtonCheckAccount_Click(this, null);
        }
        private void ListViewFolders_DoubleClick(object sender, EventArgs e)
        {
            if (this.ListViewFolders.SelectedItems.Count > 0)
            {
                if (!System.IO.Directory.Exists(this.ListViewFolders.SelectedItems[0].SubItems[1].Text))
                {
                    MessageBox.Show(this, "Folder niet aanwezig op dit systeem.", "Fout", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                System.Diagnostics.Process process = new System.Diagnostics.Process();
                process.StartInfo.FileName = this.ListViewFolders.SelectedItems[0].SubItems[1].Text;
                process.Start();
            }
        }


// Private Methods (28) 

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void SMSAndEmailCountTelNumbers()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(string.Empty);
            sb.Append(this._userdata.SMSTelNumber.Count.ToString() + " ");
            if (this._userdata.SMSTelNumber.Count == 1)
                sb.Append("telefoonnummer ");
            else
                sb.Append("telefoonnummers ");

            sb.Append("bekend.");
            this.LabelTelephoneNumbersCount.Text = sb.ToString();

            sb = new System.Text.StringBuilder(string.Empty);
            sb.AppendFormat("{0} ", this._userdata.EmailAdresses.Count);
            if (this._userdata.EmailAdresses.Count == 1)
                sb.Append("e-mail adres");
            else
                sb.Append("e-mail adressen");

            this.labelXEmailadressesCount.Text = sb.ToString();
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            this.errorProvider1.Clear();

            bool valid = false;

            if (this.checkBoxEmailEnabled.Checked == true)
            {
                valid = !this.ValidateSmtpEmailInput();

                if (valid == false && this.checkBoxXEmailFailed.Checked == false && this.checkBoxXEmailSuccess.Checked == false)
                {
                    MessageBoxEx.Show(this, "Bij e-mail rapportage is niet ingesteld wanneer een e-mail moet worden verstuurd.",
                        "Validatie", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    valid = true;
                }

                if (valid == false && this._userdata.EmailAdresses.Count == 0)
                {
                    MessageBoxEx.Show(this, "Bij e-mail rapportage zijn geen geadresseerde e-mail adressen opgegeven.",
                        "Validatie", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    valid = true;
                }

                if (valid)
                    return;
            }

            if (!valid && !this.DatConfigurationValid())
            {
                MessageBoxEx.Show(this, "Validatiefout bij DAT configuratie.",
                    "Validatie", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                valid = true;
            }

            if (valid)
                return;

            // General settings
            this._userdata.SecWaitBetweenFailedTrys = (int)this.NumericUpDownWaitTimeBetweenExecuting.Value;
            this._userdata.ConfirmToCloseApplication = this.CheckBoxConfirmCloseApplication.Checked;
            this._userdata.ShowInformationWindow = this.CheckBoxShowBalloon.Checked;
            this._userdata.MinimalizeToSystemTray = this.CheckBoxMinimalizeSystemtray.Checked;
            this._userdata.ColorScheme = this.GetColorSchema();

            //  SMS settings
            this._userdata.MessageBirdApiToken = this.TextBoxSMSToken.Text;
            this._userdata.SMSStartEndTime.SMSBeginTime = new TimeSpan(this.DTPickerStartTime.Value.Hour, this.DTPickerStartTime.Value.Minute, 0);
            this._userdata.SMSStartEndTime.SMSEndTime = new TimeSpan(this.DTPickerEndTime.Value.Hour, this.DTPickerEndTime.Value.Minute, 59);

            // E-mail settings
            this._userdata.EmailSettings.Enabled = this.checkBoxEmailEnabled.Checked;
            this._userdata.EmailSettings.SMTPServer = this.textBoxXEmailSMTPServer.Text.Trim();
            this._userdata.EmailSettings.SMTPPort = (int)this.numericUpDownEmailSMTPPort.Value;
            this._userdata.EmailSettings.SMTPAutorisationEnabled = this.checkBoxXEmailSMTPAutorisation.Checked;
            this._userdata.EmailSettings.SMTPAutorisationUsername = this.textBoxXEmailSMTPUsername.Text.Trim();
            this._userdata.EmailSettings.SMTPAutorisationPassword = this.textBoxXEmailSMTPPassword.Text;
            this._userdata.EmailSettings.SMTPSslEnabled = this.checkBoxSMTPSslEnabled.Checked;
            this._userdata.EmailSettings.SendEmailWhenSuccess = this.checkBoxXEmailSuccess.Checked;
            this._userdata.EmailSettings.SendEmailWhenFailed = this.checkBoxXEmailFailed.Checked;
            this._userdata.EmailSettings.FromEmailAddress = this.textBoxFromEmail.Text;

            if (ApplicationConfiguration.DATFilesSupportEnabled)
            {
                this._userdata.DATProfiles = new DATFilesConfigurationColl();
                foreach (var configuration in this.GetDatConfigurations())
                {
                    this._userdata.DATProfiles.Add(configuration);
                }
            }

            // Sla de instelling op
            UserConfiguration.DefaultUserConfiguration = this._userdata;
            UserConfiguration.SaveUserConfiguration();

            this.Close();
        }

        private bool ValidateSmtpEmailInput()
        {
            // Trim the textcontrols
            this.textBoxXEmailSMTPServer.Text = this.textBoxXEmailSMTPServer.Text.Trim();
            this.textBoxXEmailSMTPUsername.Text = this.textBoxXEmailSMTPUsername.Text.Trim();
            this.textBoxFromEmail.Text = this.textBoxFromEmail.Text.Trim();

            bool validateSmtp = true;

            if (this._userdata.EmailAdresses.Count == 0)
            {
                MessageBoxEx.Show(this, "Voer minimaal één geadresseerd e-mail adres in (klik op 'beheer email adressen').",
                    "Validatie", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                validateSmtp = false;
            }

            if (!validateSmtp)
                return validateSmtp;

            if (this.textBoxXEmailSMTPServer.Text.Length == 0)
            {
                this.errorProvider1.SetError(this.textBoxXEmailSMTPServer, "Verplicht veld (of schakel e-mail rapportage uit).");
                validateSmtp = false;
            }

            if (this.textBoxFromEmail.Text.Length == 0)
            {
                this.errorProvider1.SetError(this.textBoxFromEmail, "Verplicht veld.");
                validateSmtp = false;
            }
            else if (!this.textBoxFromEmail.Text.Contains("@"))
            {
                this.errorProvider1.SetError(this.textBoxFromEmail, "Dit is geen geldig e-mail adres.");
                validateSmtp = false;
            }

            if (this.checkBoxXEmailSMTPAutorisation.Checked && this.textBoxXEmailSMTPUsername.Text.Trim().Length == 0)
            {
                this.errorProvider1.SetError(this.textBoxXEmailSMTPUsername, "Verplicht veld (of schakel SMTP autorisatie uit).");
                validateSmtp = false;
            }

            if (this.checkBoxXEmailSMTPAutorisation.Checked && this.textBoxXEmailSMTPUsername.Text.Trim().Length == 0)
            {
                this.errorProvider1.SetError(this.textBoxXEmailSMTPUsername,  "Verplicht veld (of schakel SMTP autorisatie uit).");
                validateSmtp = false;
            }

            return validateSmtp;
        }

        private void ButtonCheckAccount_Click(object sender, EventArgs e)
        {
            this.errorProvider1.Clear();

            bool valid = false;

            // Controleer op lege velden
            if (this.TextBoxSMSToken.Text == string.Empty)
            {
                this.errorProvider1.SetError(this.TextBoxSMSToken, "Verplicht veld.");
                valid = true;
            }

            if (valid)
            {
                this.LabelSMSState.Text = "Niet alle velden zijn ingevuld.";
                return;
            }

            // Check Account
            this.LabelSMSState.Text = "Opvragen SMS account status...";

            this._smsTokenToCheck = this.TextBoxSMSToken.Text.Trim();
            AsyncGetSMSCredit credAsync = new AsyncGetSMSCredit(this.CheckSMSCreditAsync);
            credAsync.BeginInvoke(null, null);
        }

        private void CheckSMSCreditAsync()
        {
            JalleRio.Lib.Classes.SMS.SMS smslib = new JalleRio.Lib.Classes.SMS.SMS(this._smsTokenToCheck);
            SMSSendResult res = smslib.CheckOnCredit();

            if (res.ErrorCode != 1)
            {
                this.ShowSMSCredit("<b>Fout</b><br/><br/>" + res.ErrorDescription);
                return;
            }
            this.ShowSMSCredit("API is correct.<br/><br/>Credit: " + smslib.Credit);
        }

        private void ShowSMSCredit(string Message)
        {
            if (this.LabelSMSState.InvokeRequired == true)
            {
                InvShowSMSCreditDelegate writeDelegate = new InvShowSMSCreditDelegate(this.ShowSMSCredit);
                this.LabelSMSState.Invoke(writeDelegate, new object[] { Message });
            }
            else
                this.LabelSMSState.Text = Message;
        }

        private void LinkLabelAdminTelephoneNumbers_Click(object sender, EventArgs e)
        {
            List<SMSTelNumber> numbers = new List<SMSTelNumber>();
            foreach (SMSTelNumber number in this._userdata.SMSTelNumber)
            {
                numbers.Add(number);
            }

            using (FormSMSTelNumbersList formSmstel = new FormSMSTelNumbersList())
            {
                formSmstel.SMSTelNumbers = numbers;
                formSmstel.ShowDialog(this);

                if (formSmstel.DialogResult == DialogResult.OK)
                {
                    this._userdata.SMSTelNumber = new SMSTelNumberConfigColl();
                    foreach (SMSTelNumber number in formSmstel.SMSTelNumbers)
                    {
                        this._userdata.SMSTelNumber.Add(number);
                    }
                }
            }
            this.SMSAndEmailCountTelNumbers();
        }

        private void DTPickerStartTime_ValueChanged(object sender, EventArgs e)
        {
            if (this.DTPickerStartTime.Value.TimeOfDay > this.DTPickerEndTime.Value.TimeOfDay)
            {
                this.DTPickerEndTime.Value = new DateTime(this.DTPickerStartTime.Value.Year, this.DTPickerStartTime.Value.Month, this.DTPickerStartTime.Value.Day,
                     this.DTPickerStartTime.Value.Hour, this.DTPickerStartTime.Value.Minute, 0);
            }
        }

        private void DTPickerEndTime_ValueChanged(object sender, EventArgs e)
        {
            if (this.DTPickerEndTime.Value.TimeOfDay < this.DTPickerStartTime.Value.TimeOfDay)
            {
                this.DTPickerStartTime.Value = new DateTime(this.DTPickerEndTime.Value.Year, this.DTPickerEndTime.Value.Month, this.DTPickerEndTime.Value.Day,
                    this.DTPickerEndTime.Value.Hour, this.DTPickerEndTime.Value.Minute, 0);
            }
        }

        public void SelectColorSchema(DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme ColorScheme)
        {
            if (ColorScheme == DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Blue)
                this.ComboboxStyle.SelectedIndex = 0;
            if (ColorScheme == DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Black)
                this.ComboboxStyle.SelectedIndex = 1;
            if (ColorScheme == DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Silver)
                this.ComboboxStyle.SelectedIndex = 2;
        }

        public DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme GetColorSchema()
        {
            if (this.ComboboxStyle.SelectedIndex == 0)
                return DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Blue;
            if (this.ComboboxStyle.SelectedIndex == 1)
                return DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Black;

            return DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Silver;
        }

        private void labelXEmailAdminAdresses_Click(object sender, EventArgs e)
        {
            using (FormEmailAddressList emailAdresses = new FormEmailAddressList())
            {
                List<EmailData> adresses = new List<EmailData>();
                foreach (EmailData email in this._userdata.EmailAdresses)
                {
                    adresses.Add(email);
                }
                emailAdresses.Emails = adresses;

                emailAdresses.StartPosition = FormStartPosition.CenterParent;
                emailAdresses.ShowDialog(this);

                if (emailAdresses.DialogResult == DialogResult.OK)
                {
                    this._userdata.EmailAdresses = new EmailAdressesConfigColl();
                    foreach (EmailData email in emailAdresses.Emails)
                    {
                        this._userdata.EmailAdresses.Add(email);
                    }
                }
            }
            this.SMSAndEmailCountTelNumbers();
        }

        private void checkBoxXEmailSMTPAutorisation_CheckedChanged(object sender, EventArgs e)
        {
            this.textBoxXEmailSMTPPassword.Enabled = this.checkBoxEmailEnabled.Checked && this.checkBoxXEmailSMTPAutorisation.Checked;
            this.textBoxXEmailSMTPUsername.Enabled = this.checkBoxEmailEnabled.Checked && this.checkBoxXEmailSMTPAutorisation.Checked;
        }

        private void checkBoxEmailEnabled_CheckedChanged(object sender, EventArgs e)
        {
            this.textBoxXEmailSMTPServer.Enabled = this.checkBoxEmailEnabled.Checked;
            this.checkBoxXEmailFailed.Enabled = this.checkBoxEmailEnabled.Checked;
            this.checkBoxXEmailSuccess.Enabled = this.checkBoxEmailEnabled.Checked;
            this.labelXEmailAdminAdresses.Enabled = this.checkBoxEmailEnabled.Checked;
            this.numericUpDownEmailSMTPPort.Enabled = this.checkBoxEmailEnabled.Checked;
            this.checkBoxSMTPSslEnabled.Enabled = this.checkBoxEmailEnabled.Checked;
            this.labelXTestEmail.Enabled = this.checkBoxEmailEnabled.Checked;
            this.textBoxFromEmail.Enabled = this.checkBoxEmailEnabled.Checked;

            this.checkBoxXEmailSMTPAutorisation_CheckedChanged(this, null);
        }

        private void labelXTestEmail_Click(object sender, EventArgs e)
        {
            if (!this.ValidateSmtpEmailInput())
                return;

            try
            {
                EmailController.SendTestMail(this.textBoxXEmailSMTPServer.Text, this.checkBoxXEmailSMTPAutorisation.Checked, this.textBoxXEmailSMTPUsername.Text, this.textBoxXEmailSMTPPassword.Text, (int)this.numericUpDownEmailSMTPPort.Value, this.textBoxFromEmail.Text, this._userdata.EmailAdresses, this.checkBoxSMTPSslEnabled.Checked);

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (EmailData email in this._userdata.EmailAdresses)
                {
                    sb.AppendLine(email.EmailAddress);
                }
                sb.AppendLine();

                MessageBoxEx.Show(this, String.Format("Een e-mail bericht {0} verstuurd naar: {1}",
                    (this._userdata.EmailAdresses.Count == 1) ? "is" : "zijn", Environment.NewLine + Environment.NewLine + sb.ToString()),
                    "E-mail bericht", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(this, "Versturen van test e-mail is mislukt: " + Environment.NewLine + Environment.NewLine + ex.Message + Environment.NewLine,
                    "E-mail bericht", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void labelX21_Click(object sender, EventArgs e)
        {
            Website.GoToWebsiteJalleRioWithId(216);
        }

        private LabelX LabelSMSState;

        private void superTabControlDatFiles_TabItemClose(object sender, SuperTabStripTabItemCloseEventArgs e)
        {
            // Default mag niet worden verwijderd.
            if (e.Tab.Text == "Standaard")
            {
                MessageBoxEx.Show(this,"De standaard profiel kan niet worden verwijderd.", "Niet mogelijk", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Cancel = true;
            }
            this.ResetTabs();
            this.SetControls();
        }

        private void buttonXDATFilesAdd_Click(object sender, EventArgs e)
        {
            string naam = null;
            var existingNames = new List<string>();
            foreach (SuperTabItem existingProfile in this.superTabControlDatFiles.Tabs)
            {
                existingNames.Add(existingProfile.Text);
            }
            using (FormDATFileProfileName formprofilename = new FormDATFileProfileName(existingNames))
            {
                formprofilename.StartPosition = FormStartPosition.CenterParent;
                if (formprofilename.ShowDialog(this) == DialogResult.OK)
                {
                    naam = formprofilename.ProfileName;
                }
            }
            if (naam != null)
            {
                var tab = this.AddDATFilesTab(naam, new DATProfileSettingsForUc());
                this.superTabControlDatFiles.SelectedTab = tab;
                this.ResetTabs();
                this.SetControls();
            }
        }
        // Profile toevoegen

        private SuperTabItem AddDATFilesTab(string profileName, DATProfileSettingsForUc profileSettings)
        {
            var ucdatprofilesettings = new UCDATFilesProfileSettings(profileSettings);
            ucdatprofilesettings.BackColor = System.Drawing.Color.Transparent;
            ucdatprofilesettings.Dock = System.Windows.Forms.DockStyle.Fill;
            ucdatprofilesettings.Location = new System.Drawing.Point(0, 0);
            ucdatprofilesettings.Name = "ucdatFilesProfileSettingsNew";
            ucdatprofilesettings.Size = new System.Drawing.Size(730, 313);
            ucdatprofilesettings.TabIndex = 0;

            SuperTabItem superTabItem1 = new SuperTabItem();

            SuperTabControlPanel superTabControlPanel2 = new SuperTabControlPanel();
            superTabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            superTabControlPanel2.Name = "superTabControlPanelNew";
            superTabControlPanel2.TabIndex = 1;
            superTabControlPanel2.TabItem = superTabItem1;
            superTabControlPanel2.BackColor = System.Drawing.Color.Transparent;
            superTabControlPanel2.Controls.Add(ucdatprofilesettings);

            superTabItem1.GlobalItem = false;
            superTabItem1.Name = "superTabItemNew";
            superTabItem1.Text = profileName;
            superTabItem1.AttachedControl = superTabControlPanel2;
            this.superTabControlDatFiles.Controls.Add(superTabControlPanel2);
            this.superTabControlDatFiles.Tabs.Add(superTabItem1);
            // Optices
            ucdatprofilesettings.Repaint();
            return superTabItem1;
        }

        /// <summary>
        /// Herstelt de volgorde van de tabs
        /// </summary>
        private void ResetTabs()
        {
            for (int i = 0; i < this.superTabControlDatFiles.Tabs.Count; i++)
            {
                if (i != 0)
                {
                    SuperTabItem tab = this.superTabControlDatFiles.Tabs[i] as SuperTabItem;
                    tab.Name = string.Format("superTabItem{0}", i);
                    Control tabcontrol = tab.AttachedControl as SuperTabControlPanel;
                    tabcontrol.Name = string.Format("superTabControlPanel{0}", i);
                    tabcontrol.TabIndex = i;
                    UserControl profile = tabcontrol.Controls[0] as UserControl;
                    profile.Name = string.Format("ucdatFilesProfileSettings{0}", i);
                    profile.TabIndex = i;
                }
            }
        }

        /// <summary>
        /// Laad de instellingen van een profiel in de tabs met in aangegeven tabindex
        /// </summary>
        private void LoadSettingsInTab(DATFilesConfiguration datsettings)
        {
            if (datsettings.DATProfile != "Standaard")
            {
                AddDATFilesTab(datsettings.DATProfile, DATProfileSettingsForUc.FromDATConfiguration(datsettings));
            }
            else
            {
                (((this.superTabControlDatFiles.Tabs[0] as SuperTabItem).AttachedControl as SuperTabControlPanel).Controls[0] as UCDATFilesProfileSettings).SetDATSettings(DATProfileSettingsForUc.FromDATConfiguration(datsettings));
            }
        }

        private List<DATFilesConfiguration> GetDatConfigurations()
        {
            var configs = new List<DATFilesConfiguration>();
            // Loop door alle SuperTabs
            for (int i = 0; i < this.superTabControlDatFiles.Tabs.Count; i++)
            {
                SuperTabItem tab = this.superTabControlDatFiles.Tabs[i] as SuperTabItem;
                var control = (((SuperTabControlPanel)(tab.AttachedControl)).Controls[0]) as UCDATFilesProfileSettings;
                configs.Add(control.CurrentDATProfileSettings.AsDATFilesConfiguration(tab.Text));
            }
            return configs;
        }

        /// <summary>
        /// Controleer op lege velden, dubbele gebruikersnamen en andere fouten bij de DAT configuratie
        /// </summary>
        private bool DatConfigurationValid()
        {
            if (!ApplicationConfiguration.DATFilesSupportEnabled)
                return true;
            if (!this._jobsWithDatAsSource)
                return true;
            var valid = true;
            for (int i = 0; i < this.superTabControlDatFiles.Tabs.Count; i++)
            {
                SuperTabItem tab = this.superTabControlDatFiles.Tabs[i] as SuperTabItem;
                var control = (((SuperTabControlPanel)(tab.AttachedControl)).Controls[0]) as UCDATFilesProfileSettings;
                if (!control.IsValid())
                    valid = false;
            }
            return valid;
        }

        private void SetControls()
        {
            this.buttonXDATFilesAdd.Enabled = this.superTabControlDatFiles.Tabs.Count < 10;
        }
        #endregion Methods 

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxConfirmCloseApplication;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.NumericUpDown NumericUpDownWaitTimeBetweenExecuting;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.ButtonX ButtonOK;
        private DevComponents.DotNetBar.ButtonX ButtonCancel;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxSMSToken;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private DevComponents.DotNetBar.LabelX LinkLabelAdminTelephoneNumbers;
        private DevComponents.DotNetBar.LabelX LabelTelephoneNumbersCount;
        private DevComponents.DotNetBar.LabelX LinkLabelCheckAccount;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxShowBalloon;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxMinimalizeSystemtray;
        private DevComponents.DotNetBar.TabControl tabControl2;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel4;
        private DevComponents.DotNetBar.TabItem tabItem4;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel5;
        private DevComponents.DotNetBar.TabItem tabItem5;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel6;
        private DevComponents.DotNetBar.TabItem tabItem6;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX7;
        private JalleRio.Lib.UserControls.Drawing.Line line1;
        private JalleRio.Lib.UserControls.Drawing.Line line4;
        private JalleRio.Lib.UserControls.Drawing.Line line3;
        private JalleRio.Lib.UserControls.Drawing.Line line2;
        private System.Windows.Forms.DateTimePicker DTPickerStartTime;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevComponents.DotNetBar.LabelX labelX9;
        private System.Windows.Forms.DateTimePicker DTPickerEndTime;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.LabelX labelX12;
        private System.Windows.Forms.ComboBox ComboboxStyle;
        private DevComponents.DotNetBar.Controls.ListViewEx ListViewFolders;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabItem1;
        private System.Windows.Forms.Label label1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.LabelX labelXEmailAdminAdresses;
        private DevComponents.DotNetBar.LabelX labelXEmailadressesCount;
        private DevComponents.DotNetBar.LabelX labelX18;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXEmailFailed;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXEmailSuccess;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXEmailSMTPAutorisation;
        private System.Windows.Forms.NumericUpDown numericUpDownEmailSMTPPort;
        private DevComponents.DotNetBar.LabelX labelX15;
        private DevComponents.DotNetBar.LabelX labelX14;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXEmailSMTPUsername;
        private DevComponents.DotNetBar.LabelX labelX16;
        private DevComponents.DotNetBar.LabelX labelX17;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXEmailSMTPPassword;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXEmailSMTPServer;
        private JalleRio.Lib.UserControls.Drawing.Line line5;
        private DevComponents.DotNetBar.LabelX labelX20;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxEmailEnabled;
        private DevComponents.DotNetBar.LabelX labelXTestEmail;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxSMTPSslEnabled;
        private DevComponents.DotNetBar.LabelX labelX19;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxFromEmail;
        private DevComponents.DotNetBar.LabelX labelX21;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
        private DevComponents.DotNetBar.TabItem tabItemDAT;
        private DevComponents.DotNetBar.ButtonX buttonXDATFilesAdd;
        private DevComponents.DotNetBar.SuperTabControl superTabControlDatFiles;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        private DevComponents.DotNetBar.SuperTabItem superTabItemDefault;
        private JalleRio.ZendeNia.Win32.Forms.Settings.DATFiles.UCDATFilesProfileSettings ucdatFilesProfileSettings1;
        private System.Windows.Forms.Panel panel1;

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
            this.components = new System.ComponentModel.Container();
            this.LinkLabelCheckAccount = new DevComponents.DotNetBar.LabelX();
            this.LinkLabelAdminTelephoneNumbers = new DevComponents.DotNetBar.LabelX();
            this.TextBoxSMSToken = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.LabelSMSState = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.LabelTelephoneNumbersCount = new DevComponents.DotNetBar.LabelX();
            this.CheckBoxMinimalizeSystemtray = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.CheckBoxShowBalloon = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.CheckBoxConfirmCloseApplication = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.NumericUpDownWaitTimeBetweenExecuting = new System.Windows.Forms.NumericUpDown();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.ButtonOK = new DevComponents.DotNetBar.ButtonX();
            this.ButtonCancel = new DevComponents.DotNetBar.ButtonX();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabControl2 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
            this.buttonXDATFilesAdd = new DevComponents.DotNetBar.ButtonX();
            this.superTabControlDatFiles = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.ucdatFilesProfileSettings1 = new JalleRio.ZendeNia.Win32.Forms.Settings.DATFiles.UCDATFilesProfileSettings();
            this.superTabItemDefault = new DevComponents.DotNetBar.SuperTabItem();
            this.tabItemDAT = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel4 = new DevComponents.DotNetBar.TabControlPanel();
            this.ComboboxStyle = new System.Windows.Forms.ComboBox();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.line2 = new JalleRio.Lib.UserControls.Drawing.Line();
            this.line1 = new JalleRio.Lib.UserControls.Drawing.Line();
            this.tabItem4 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.textBoxFromEmail = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.checkBoxEmailEnabled = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelXEmailAdminAdresses = new DevComponents.DotNetBar.LabelX();
            this.labelXEmailadressesCount = new DevComponents.DotNetBar.LabelX();
            this.labelX18 = new DevComponents.DotNetBar.LabelX();
            this.checkBoxXEmailFailed = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXEmailSuccess = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBoxSMTPSslEnabled = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelXTestEmail = new DevComponents.DotNetBar.LabelX();
            this.checkBoxXEmailSMTPAutorisation = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.numericUpDownEmailSMTPPort = new System.Windows.Forms.NumericUpDown();
            this.labelX15 = new DevComponents.DotNetBar.LabelX();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXEmailSMTPUsername = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX16 = new DevComponents.DotNetBar.LabelX();
            this.labelX17 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXEmailSMTPPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxXEmailSMTPServer = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.line5 = new JalleRio.Lib.UserControls.Drawing.Line();
            this.labelX20 = new DevComponents.DotNetBar.LabelX();
            this.labelX19 = new DevComponents.DotNetBar.LabelX();
            this.tabItem5 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel5 = new DevComponents.DotNetBar.TabControlPanel();
            this.labelX21 = new DevComponents.DotNetBar.LabelX();
            this.label1 = new System.Windows.Forms.Label();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.DTPickerEndTime = new System.Windows.Forms.DateTimePicker();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.DTPickerStartTime = new System.Windows.Forms.DateTimePicker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.line3 = new JalleRio.Lib.UserControls.Drawing.Line();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel6 = new DevComponents.DotNetBar.TabControlPanel();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.ListViewFolders = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.line4 = new JalleRio.Lib.UserControls.Drawing.Line();
            this.tabItem6 = new DevComponents.DotNetBar.TabItem(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownWaitTimeBetweenExecuting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl2)).BeginInit();
            this.tabControl2.SuspendLayout();
            this.tabControlPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControlDatFiles)).BeginInit();
            this.superTabControlDatFiles.SuspendLayout();
            this.superTabControlPanel1.SuspendLayout();
            this.tabControlPanel4.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEmailSMTPPort)).BeginInit();
            this.tabControlPanel5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabControlPanel6.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            this.LinkLabelCheckAccount.BackColor = System.Drawing.Color.FromArgb(244, 242, 232);
            this.LinkLabelCheckAccount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LinkLabelCheckAccount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LinkLabelCheckAccount.ForeColor = System.Drawing.Color.Blue;
            this.LinkLabelCheckAccount.Location = new System.Drawing.Point(16, 79);
            this.LinkLabelCheckAccount.Margin = new System.Windows.Forms.Padding(4);
            this.LinkLabelCheckAccount.Name = "LinkLabelCheckAccount";
            this.LinkLabelCheckAccount.Size = new System.Drawing.Size(187, 26);
            this.LinkLabelCheckAccount.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.LinkLabelCheckAccount.TabIndex = 125;
            this.LinkLabelCheckAccount.Text = "Controleer API token";
            this.LinkLabelCheckAccount.WordWrap = true;
            this.LinkLabelCheckAccount.Click += new System.EventHandler(this.ButtonCheckAccount_Click);

            this.LinkLabelAdminTelephoneNumbers.BackColor = System.Drawing.Color.FromArgb(244, 242, 232);
            this.LinkLabelAdminTelephoneNumbers.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LinkLabelAdminTelephoneNumbers.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LinkLabelAdminTelephoneNumbers.ForeColor = System.Drawing.Color.Blue;
            this.LinkLabelAdminTelephoneNumbers.Location = new System.Drawing.Point(29, 295);
            this.LinkLabelAdminTelephoneNumbers.Margin = new System.Windows.Forms.Padding(4);
            this.LinkLabelAdminTelephoneNumbers.Name = "LinkLabelAdminTelephoneNumbers";
            this.LinkLabelAdminTelephoneNumbers.Size = new System.Drawing.Size(187, 27);
            this.LinkLabelAdminTelephoneNumbers.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.LinkLabelAdminTelephoneNumbers.TabIndex = 123;
            this.LinkLabelAdminTelephoneNumbers.Text = "Beheer telefoonnummers";
            this.LinkLabelAdminTelephoneNumbers.WordWrap = true;
            this.LinkLabelAdminTelephoneNumbers.Click += new System.EventHandler(this.LinkLabelAdminTelephoneNumbers_Click);

            this.TextBoxSMSToken.BackColor = System.Drawing.Color.White;
            this.TextBoxSMSToken.Border.Class = "TextBoxBorder";
            this.TextBoxSMSToken.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxSMSToken.DisabledBackColor = System.Drawing.Color.White;
            this.TextBoxSMSToken.ForeColor = System.Drawing.Color.Black;
            this.TextBoxSMSToken.Location = new System.Drawing.Point(13, 47);
            this.TextBoxSMSToken.Margin = new System.Windows.Forms.Padding(4);
            this.TextBoxSMSToken.MaxLength = 50;
            this.TextBoxSMSToken.Name = "TextBoxSMSToken";
            this.TextBoxSMSToken.Size = new System.Drawing.Size(361, 22);
            this.TextBoxSMSToken.TabIndex = 1;

            this.LabelSMSState.BackColor = System.Drawing.Color.FromArgb(252, 252, 250);
            this.LabelSMSState.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelSMSState.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.LabelSMSState.Location = new System.Drawing.Point(452, 134);
            this.LabelSMSState.Margin = new System.Windows.Forms.Padding(4);
            this.LabelSMSState.Name = "LabelSMSState";
            this.LabelSMSState.PaddingBottom = 5;
            this.LabelSMSState.PaddingLeft = 5;
            this.LabelSMSState.PaddingRight = 5;
            this.LabelSMSState.PaddingTop = 5;
            this.LabelSMSState.Size = new System.Drawing.Size(305, 113);
            this.LabelSMSState.TabIndex = 4;
            this.LabelSMSState.Text = "Voer een geldig MessageBird API sleutel in. Zie dashboard van MessageBird.";
            this.LabelSMSState.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.LabelSMSState.WordWrap = true;

            this.labelX4.BackColor = System.Drawing.Color.FromArgb(244, 242, 232);
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.ForeColor = System.Drawing.Color.Black;
            this.labelX4.Location = new System.Drawing.Point(8, 23);
            this.labelX4.Margin = new System.Windows.Forms.Padding(4);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(175, 16);
            this.labelX4.TabIndex = 3;
            this.labelX4.Text = "API sleutel MessageBird:";
            this.labelX4.TextAlignment = System.Drawing.StringAlignment.Center;

            this.LabelTelephoneNumbersCount.BackColor = System.Drawing.Color.FromArgb(244, 242, 232);
            this.LabelTelephoneNumbersCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelTelephoneNumbersCount.ForeColor = System.Drawing.Color.Black;
            this.LabelTelephoneNumbersCount.Location = new System.Drawing.Point(29, 262);
            this.LabelTelephoneNumbersCount.Margin = new System.Windows.Forms.Padding(4);
            this.LabelTelephoneNumbersCount.Name = "LabelTelephoneNumbersCount";
            this.LabelTelephoneNumbersCount.Size = new System.Drawing.Size(317, 27);
            this.LabelTelephoneNumbersCount.TabIndex = 124;
            this.LabelTelephoneNumbersCount.Text = "999 telefoonnummers ingevoerd.";

            this.CheckBoxMinimalizeSystemtray.BackColor = System.Drawing.Color.FromArgb(244, 242, 232);
            this.CheckBoxMinimalizeSystemtray.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxMinimalizeSystemtray.Location = new System.Drawing.Point(20, 69);
            this.CheckBoxMinimalizeSystemtray.Margin = new System.Windows.Forms.Padding(4);
            this.CheckBoxMinimalizeSystemtray.Name = "CheckBoxMinimalizeSystemtray";
            this.CheckBoxMinimalizeSystemtray.Size = new System.Drawing.Size(717, 28);
            this.CheckBoxMinimalizeSystemtray.TabIndex = 108;
            this.CheckBoxMinimalizeSystemtray.Text = "Bij minimaliseren van applicatie, plaats deze in notificatie-gebied.";
            this.CheckBoxMinimalizeSystemtray.TextColor = System.Drawing.Color.Black;

            this.CheckBoxShowBalloon.BackColor = System.Drawing.Color.FromArgb(244, 242, 232);
            this.CheckBoxShowBalloon.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxShowBalloon.Location = new System.Drawing.Point(25, 210);
            this.CheckBoxShowBalloon.Margin = new System.Windows.Forms.Padding(4);
            this.CheckBoxShowBalloon.Name = "CheckBoxShowBalloon";
            this.CheckBoxShowBalloon.Size = new System.Drawing.Size(708, 28);
            this.CheckBoxShowBalloon.TabIndex = 107;
            this.CheckBoxShowBalloon.Text = "Laat een informatievenster zien bij starten/eindigen van activiteiten";
            this.CheckBoxShowBalloon.TextColor = System.Drawing.Color.Black;

            this.CheckBoxConfirmCloseApplication.BackColor = System.Drawing.Color.FromArgb(244, 242, 232);
            this.CheckBoxConfirmCloseApplication.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxConfirmCloseApplication.Location = new System.Drawing.Point(20, 38);
            this.CheckBoxConfirmCloseApplication.Margin = new System.Windows.Forms.Padding(4);
            this.CheckBoxConfirmCloseApplication.Name = "CheckBoxConfirmCloseApplication";
            this.CheckBoxConfirmCloseApplication.Size = new System.Drawing.Size(697, 28);
            this.CheckBoxConfirmCloseApplication.TabIndex = 0;
            this.CheckBoxConfirmCloseApplication.Text = "Vraag om bevestiging als de applicatie wordt afgesloten.";
            this.CheckBoxConfirmCloseApplication.TextColor = System.Drawing.Color.Black;

            this.NumericUpDownWaitTimeBetweenExecuting.Location = new System.Drawing.Point(400, 176);
            this.NumericUpDownWaitTimeBetweenExecuting.Margin = new System.Windows.Forms.Padding(4);
            this.NumericUpDownWaitTimeBetweenExecuting.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.NumericUpDownWaitTimeBetweenExecuting.Name = "NumericUpDownWaitTimeBetweenExecuting";
            this.NumericUpDownWaitTimeBetweenExecuting.Size = new System.Drawing.Size(79, 22);
            this.NumericUpDownWaitTimeBetweenExecuting.TabIndex = 2;
            this.NumericUpDownWaitTimeBetweenExecuting.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NumericUpDownWaitTimeBetweenExecuting.Value = new decimal(new int[] { 3, 0, 0, 0 });

            this.labelX1.BackColor = System.Drawing.Color.FromArgb(244, 242, 232);
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.ForeColor = System.Drawing.Color.Black;
            this.labelX1.Location = new System.Drawing.Point(25, 174);
            this.labelX1.Margin = new System.Windows.Forms.Padding(4);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(371, 26);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "Wachttijd na mislukken opdracht en nieuwe poging:";

            this.labelX2.BackColor = System.Drawing.Color.FromArgb(244, 242, 232);
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.ForeColor = System.Drawing.Color.Black;
            this.labelX2.Location = new System.Drawing.Point(487, 174);
            this.labelX2.Margin = new System.Windows.Forms.Padding(4);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(45, 26);
            this.labelX2.TabIndex = 3;
            this.labelX2.Text = "sec.";

            this.ButtonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonOK.Location = new System.Drawing.Point(17, 416);
            this.ButtonOK.Margin = new System.Windows.Forms.Padding(4);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(100, 28);
            this.ButtonOK.TabIndex = 0;
            this.ButtonOK.Text = "OK";
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);

            this.ButtonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(144, 416);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(100, 28);
            this.ButtonCancel.TabIndex = 1;
            this.ButtonCancel.Text = "Annuleer";
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);

            this.errorProvider1.ContainerControl = this;

            this.tabControl2.BackColor = System.Drawing.Color.Transparent;
            this.tabControl2.CanReorderTabs = false;
            this.tabControl2.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tabControl2.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tabControl2.ColorScheme.TabItemBackground = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControl2.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            this.tabControl2.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F)});
            this.tabControl2.ColorScheme.TabPanelBackground = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControl2.ColorScheme.TabPanelBackground2 = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControl2.Controls.Add(this.tabControlPanel3);
            this.tabControl2.Controls.Add(this.tabControlPanel4);
            this.tabControl2.Controls.Add(this.tabControlPanel1);
            this.tabControl2.Controls.Add(this.tabControlPanel5);
            this.tabControl2.Controls.Add(this.tabControlPanel6);
            this.tabControl2.ForeColor = System.Drawing.Color.Black;
            this.tabControl2.Location = new System.Drawing.Point(16, 15);
            this.tabControl2.Margin = new System.Windows.Forms.Padding(4);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl2.SelectedTabIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(869, 394);
            this.tabControl2.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tabControl2.TabIndex = 5;
            this.tabControl2.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl2.Tabs.Add(this.tabItem4);
            this.tabControl2.Tabs.Add(this.tabItem1);
            this.tabControl2.Tabs.Add(this.tabItem5);
            this.tabControl2.Tabs.Add(this.tabItem6);
            this.tabControl2.Tabs.Add(this.tabItemDAT);
            this.tabControl2.Text = "tabControl2";

            this.tabControlPanel3.Controls.Add(this.panel1);
            this.tabControlPanel3.Controls.Add(this.buttonXDATFilesAdd);
            this.tabControlPanel3.DisabledBackColor = System.Drawing.Color.Empty;
            this.tabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel3.Location = new System.Drawing.Point(0, 24);
            this.tabControlPanel3.Name = "tabControlPanel3";
            this.tabControlPanel3.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel3.Size = new System.Drawing.Size(869, 370);
            this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel3.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel3.Style.GradientAngle = 90;
            this.tabControlPanel3.TabIndex = 15;
            this.tabControlPanel3.TabItem = this.tabItemDAT;

            this.buttonXDATFilesAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXDATFilesAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXDATFilesAdd.Location = new System.Drawing.Point(17, 333);
            this.buttonXDATFilesAdd.Name = "buttonXDATFilesAdd";
            this.buttonXDATFilesAdd.Size = new System.Drawing.Size(95, 23);
            this.buttonXDATFilesAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXDATFilesAdd.TabIndex = 1;
            this.buttonXDATFilesAdd.Text = "Toevoegen";
            this.buttonXDATFilesAdd.Click += new System.EventHandler(this.buttonXDATFilesAdd_Click);

            this.superTabControlDatFiles.BackColor = System.Drawing.Color.White;
            this.superTabControlDatFiles.CloseButtonOnTabsVisible = true;
            this.superTabControlDatFiles.ControlBox.CloseBox.Name = "";
            this.superTabControlDatFiles.ControlBox.MenuBox.Name = "";
            this.superTabControlDatFiles.ControlBox.Name = "";
            this.superTabControlDatFiles.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.superTabControlDatFiles.ControlBox.MenuBox,
                this.superTabControlDatFiles.ControlBox.CloseBox});
            this.superTabControlDatFiles.Controls.Add(this.superTabControlPanel1);
            this.superTabControlDatFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlDatFiles.Location = new System.Drawing.Point(0, 0);
            this.superTabControlDatFiles.Name = "superTabControlDatFiles";
            this.superTabControlDatFiles.ReorderTabsEnabled = true;
            this.superTabControlDatFiles.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.superTabControlDatFiles.SelectedTabIndex = 0;
            this.superTabControlDatFiles.Size = new System.Drawing.Size(815, 308);
            this.superTabControlDatFiles.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.superTabControlDatFiles.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.superTabControlDatFiles.TabIndex = 0;
            this.superTabControlDatFiles.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.superTabItemDefault});
            this.superTabControlDatFiles.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.OfficeMobile2014;
            this.superTabControlDatFiles.Text = "superTabControl1";
            this.superTabControlDatFiles.TabItemClose += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripTabItemCloseEventArgs>(this.superTabControlDatFiles_TabItemClose);

            this.superTabControlPanel1.Controls.Add(this.ucdatFilesProfileSettings1);
            this.superTabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel1.Location = new System.Drawing.Point(101, 0);
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.Size = new System.Drawing.Size(714, 308);
            this.superTabControlPanel1.TabIndex = 1;
            this.superTabControlPanel1.TabItem = this.superTabItemDefault;

            this.ucdatFilesProfileSettings1.BackColor = System.Drawing.Color.White;
            this.ucdatFilesProfileSettings1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucdatFilesProfileSettings1.Location = new System.Drawing.Point(0, 0);
            this.ucdatFilesProfileSettings1.Name = "ucdatFilesProfileSettings1";
            this.ucdatFilesProfileSettings1.Size = new System.Drawing.Size(714, 308);
            this.ucdatFilesProfileSettings1.TabIndex = 0;

            this.superTabItemDefault.AttachedControl = this.superTabControlPanel1;
            this.superTabItemDefault.GlobalItem = false;
            this.superTabItemDefault.Name = "superTabItemDefault";
            this.superTabItemDefault.Text = "Standaard";

            this.tabItemDAT.AttachedControl = this.tabControlPanel3;
            this.tabItemDAT.Name = "tabItemDAT";
            this.tabItemDAT.Text = "DAT files";

            this.tabControlPanel4.Controls.Add(this.ComboboxStyle);
            this.tabControlPanel4.Controls.Add(this.labelX12);
            this.tabControlPanel4.Controls.Add(this.labelX5);
            this.tabControlPanel4.Controls.Add(this.labelX3);
            this.tabControlPanel4.Controls.Add(this.NumericUpDownWaitTimeBetweenExecuting);
            this.tabControlPanel4.Controls.Add(this.CheckBoxMinimalizeSystemtray);
            this.tabControlPanel4.Controls.Add(this.labelX1);
            this.tabControlPanel4.Controls.Add(this.CheckBoxConfirmCloseApplication);
            this.tabControlPanel4.Controls.Add(this.labelX2);
            this.tabControlPanel4.Controls.Add(this.CheckBoxShowBalloon);
            this.tabControlPanel4.Controls.Add(this.line2);
            this.tabControlPanel4.Controls.Add(this.line1);
            this.tabControlPanel4.DisabledBackColor = System.Drawing.Color.Empty;
            this.tabControlPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel4.Location = new System.Drawing.Point(0, 24);
            this.tabControlPanel4.Margin = new System.Windows.Forms.Padding(4);
            this.tabControlPanel4.Name = "tabControlPanel4";
            this.tabControlPanel4.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel4.Size = new System.Drawing.Size(869, 370);
            this.tabControlPanel4.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanel4.Style.BackColor2.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanel4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel4.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel4.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel4.Style.GradientAngle = 90;
            this.tabControlPanel4.TabIndex = 1;
            this.tabControlPanel4.TabItem = this.tabItem4;

            this.ComboboxStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboboxStyle.FormattingEnabled = true;
            this.ComboboxStyle.Items.AddRange(new object[] {
                "Blauw",
                "Zwart",
                "Grijs"});
            this.ComboboxStyle.Location = new System.Drawing.Point(145, 111);
            this.ComboboxStyle.Margin = new System.Windows.Forms.Padding(4);
            this.ComboboxStyle.Name = "ComboboxStyle";
            this.ComboboxStyle.Size = new System.Drawing.Size(160, 24);
            this.ComboboxStyle.TabIndex = 114;

            this.labelX12.BackColor = System.Drawing.Color.FromArgb(244, 242, 232);
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.ForeColor = System.Drawing.Color.Black;
            this.labelX12.Location = new System.Drawing.Point(28, 110);
            this.labelX12.Margin = new System.Windows.Forms.Padding(4);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(124, 26);
            this.labelX12.TabIndex = 113;
            this.labelX12.Text = "Applicatie style:";

            this.labelX5.AutoSize = true;
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(25, 148);
            this.labelX5.Margin = new System.Windows.Forms.Padding(4);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(162, 17);
            this.labelX5.TabIndex = 110;
            this.labelX5.Text = "Uitvoeren van een opdracht";

            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(25, 12);
            this.labelX3.Margin = new System.Windows.Forms.Padding(4);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(75, 21);
            this.labelX3.TabIndex = 109;
            this.labelX3.Text = "Applicatie";

            this.line2.EndColor = System.Drawing.Color.FromArgb(175, 210, 255);
            this.line2.HeightLine = 1;
            this.line2.Location = new System.Drawing.Point(215, 160);
            this.line2.Margin = new System.Windows.Forms.Padding(5);
            this.line2.Name = "line2";
            this.line2.Size = new System.Drawing.Size(637, 1);
            this.line2.StartColor = System.Drawing.Color.FromArgb(186, 222, 221);
            this.line2.TabIndex = 112;

            this.line1.EndColor = System.Drawing.Color.FromArgb(175, 210, 255);
            this.line1.HeightLine = 1;
            this.line1.Location = new System.Drawing.Point(100, 27);
            this.line1.Margin = new System.Windows.Forms.Padding(5);
            this.line1.Name = "line1";
            this.line1.Size = new System.Drawing.Size(753, 1);
            this.line1.StartColor = System.Drawing.Color.FromArgb(186, 222, 221);
            this.line1.TabIndex = 111;

            this.tabItem4.AttachedControl = this.tabControlPanel4;
            this.tabItem4.Name = "tabItem4";
            this.tabItem4.Text = "Algemeen";

            this.tabControlPanel1.Controls.Add(this.tabControlPanel2);
            this.tabControlPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 24);
            this.tabControlPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(869, 370);
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabIndex = 4;
            this.tabControlPanel1.TabItem = this.tabItem1;

            this.tabControlPanel2.Controls.Add(this.textBoxFromEmail);
            this.tabControlPanel2.Controls.Add(this.checkBoxEmailEnabled);
            this.tabControlPanel2.Controls.Add(this.labelXEmailAdminAdresses);
            this.tabControlPanel2.Controls.Add(this.labelXEmailadressesCount);
            this.tabControlPanel2.Controls.Add(this.labelX18);
            this.tabControlPanel2.Controls.Add(this.checkBoxXEmailFailed);
            this.tabControlPanel2.Controls.Add(this.checkBoxXEmailSuccess);
            this.tabControlPanel2.Controls.Add(this.groupBox2);
            this.tabControlPanel2.Controls.Add(this.line5);
            this.tabControlPanel2.Controls.Add(this.labelX20);
            this.tabControlPanel2.Controls.Add(this.labelX19);
            this.tabControlPanel2.DisabledBackColor = System.Drawing.Color.Empty;
            this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel2.Location = new System.Drawing.Point(1, 1);
            this.tabControlPanel2.Margin = new System.Windows.Forms.Padding(4);
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel2.Size = new System.Drawing.Size(867, 368);
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabIndex = 3;
            this.tabControlPanel2.TabItem = this.tabItem5;

            this.textBoxFromEmail.BackColor = System.Drawing.Color.White;
            this.textBoxFromEmail.Border.Class = "TextBoxBorder";
            this.textBoxFromEmail.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxFromEmail.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxFromEmail.ForeColor = System.Drawing.Color.Black;
            this.textBoxFromEmail.Location = new System.Drawing.Point(589, 305);
            this.textBoxFromEmail.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxFromEmail.MaxLength = 50;
            this.textBoxFromEmail.Name = "textBoxFromEmail";
            this.textBoxFromEmail.Size = new System.Drawing.Size(231, 22);
            this.textBoxFromEmail.TabIndex = 9;
            this.textBoxFromEmail.WatermarkText = "<verplicht veld>";

            this.checkBoxEmailEnabled.BackColor = System.Drawing.Color.FromArgb(244, 242, 232);
            this.checkBoxEmailEnabled.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxEmailEnabled.Location = new System.Drawing.Point(25, 42);
            this.checkBoxEmailEnabled.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxEmailEnabled.Name = "checkBoxEmailEnabled";
            this.checkBoxEmailEnabled.Size = new System.Drawing.Size(213, 28);
            this.checkBoxEmailEnabled.TabIndex = 0;
            this.checkBoxEmailEnabled.Text = "Verstuur e-mail rapportages";
            this.checkBoxEmailEnabled.TextColor = System.Drawing.Color.Black;
            this.checkBoxEmailEnabled.CheckedChanged += new System.EventHandler(this.checkBoxEmailEnabled_CheckedChanged);

            this.labelXEmailAdminAdresses.BackColor = System.Drawing.Color.FromArgb(244, 242, 232);
            this.labelXEmailAdminAdresses.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXEmailAdminAdresses.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelXEmailAdminAdresses.ForeColor = System.Drawing.Color.Blue;
            this.labelXEmailAdminAdresses.Location = new System.Drawing.Point(448, 124);
            this.labelXEmailAdminAdresses.Margin = new System.Windows.Forms.Padding(4);
            this.labelXEmailAdminAdresses.Name = "labelXEmailAdminAdresses";
            this.labelXEmailAdminAdresses.Size = new System.Drawing.Size(187, 27);
            this.labelXEmailAdminAdresses.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.labelXEmailAdminAdresses.TabIndex = 6;
            this.labelXEmailAdminAdresses.Text = "Beheer e-mail adressen";
            this.labelXEmailAdminAdresses.WordWrap = true;
            this.labelXEmailAdminAdresses.Click += new System.EventHandler(this.labelXEmailAdminAdresses_Click);

            this.labelXEmailadressesCount.BackColor = System.Drawing.Color.Transparent;
            this.labelXEmailadressesCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXEmailadressesCount.ForeColor = System.Drawing.Color.Black;
            this.labelXEmailadressesCount.Location = new System.Drawing.Point(448, 96);
            this.labelXEmailadressesCount.Margin = new System.Windows.Forms.Padding(4);
            this.labelXEmailadressesCount.Name = "labelXEmailadressesCount";
            this.labelXEmailadressesCount.Size = new System.Drawing.Size(287, 28);
            this.labelXEmailadressesCount.TabIndex = 138;
            this.labelXEmailadressesCount.Text = "{0} geadresseerde e-mail adressen.";

            this.labelX18.BackColor = System.Drawing.Color.Transparent;
            this.labelX18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX18.ForeColor = System.Drawing.Color.Black;
            this.labelX18.Location = new System.Drawing.Point(448, 171);
            this.labelX18.Margin = new System.Windows.Forms.Padding(4);
            this.labelX18.Name = "labelX18";
            this.labelX18.Size = new System.Drawing.Size(372, 28);
            this.labelX18.TabIndex = 137;
            this.labelX18.Text = "Stuur een e-mail wanneer een opdracht...";

            this.checkBoxXEmailFailed.BackColor = System.Drawing.Color.FromArgb(244, 242, 232);
            this.checkBoxXEmailFailed.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXEmailFailed.Location = new System.Drawing.Point(479, 239);
            this.checkBoxXEmailFailed.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxXEmailFailed.Name = "checkBoxXEmailFailed";
            this.checkBoxXEmailFailed.Size = new System.Drawing.Size(256, 28);
            this.checkBoxXEmailFailed.TabIndex = 8;
            this.checkBoxXEmailFailed.Text = "mislukt bij uitvoeren.";
            this.checkBoxXEmailFailed.TextColor = System.Drawing.Color.Black;

            this.checkBoxXEmailSuccess.BackColor = System.Drawing.Color.FromArgb(244, 242, 232);
            this.checkBoxXEmailSuccess.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXEmailSuccess.Location = new System.Drawing.Point(479, 203);
            this.checkBoxXEmailSuccess.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxXEmailSuccess.Name = "checkBoxXEmailSuccess";
            this.checkBoxXEmailSuccess.Size = new System.Drawing.Size(205, 28);
            this.checkBoxXEmailSuccess.TabIndex = 7;
            this.checkBoxXEmailSuccess.Text = "met succes wordt afgerond.";
            this.checkBoxXEmailSuccess.TextColor = System.Drawing.Color.Black;

            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.checkBoxSMTPSslEnabled);
            this.groupBox2.Controls.Add(this.labelXTestEmail);
            this.groupBox2.Controls.Add(this.checkBoxXEmailSMTPAutorisation);
            this.groupBox2.Controls.Add(this.numericUpDownEmailSMTPPort);
            this.groupBox2.Controls.Add(this.labelX15);
            this.groupBox2.Controls.Add(this.labelX14);
            this.groupBox2.Controls.Add(this.textBoxXEmailSMTPUsername);
            this.groupBox2.Controls.Add(this.labelX16);
            this.groupBox2.Controls.Add(this.labelX17);
            this.groupBox2.Controls.Add(this.textBoxXEmailSMTPPassword);
            this.groupBox2.Controls.Add(this.textBoxXEmailSMTPServer);
            this.groupBox2.Location = new System.Drawing.Point(48, 80);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(360, 262);
            this.groupBox2.TabIndex = 129;
            this.groupBox2.TabStop = false;

            this.checkBoxSMTPSslEnabled.BackColor = System.Drawing.Color.FromArgb(244, 242, 232);
            this.checkBoxSMTPSslEnabled.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxSMTPSslEnabled.Location = new System.Drawing.Point(144, 87);
            this.checkBoxSMTPSslEnabled.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxSMTPSslEnabled.Name = "checkBoxSMTPSslEnabled";
            this.checkBoxSMTPSslEnabled.Size = new System.Drawing.Size(205, 28);
            this.checkBoxSMTPSslEnabled.TabIndex = 2;
            this.checkBoxSMTPSslEnabled.Text = "Via SSL";
            this.checkBoxSMTPSslEnabled.TextColor = System.Drawing.Color.Black;

            this.labelXTestEmail.BackColor = System.Drawing.Color.FromArgb(244, 242, 232);
            this.labelXTestEmail.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXTestEmail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelXTestEmail.ForeColor = System.Drawing.Color.Blue;
            this.labelXTestEmail.Location = new System.Drawing.Point(159, 223);
            this.labelXTestEmail.Margin = new System.Windows.Forms.Padding(4);
            this.labelXTestEmail.Name = "labelXTestEmail";
            this.labelXTestEmail.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelXTestEmail.Size = new System.Drawing.Size(172, 27);
            this.labelXTestEmail.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.labelXTestEmail.TabIndex = 141;
            this.labelXTestEmail.Text = "Verstuur een test e-mail";
            this.labelXTestEmail.WordWrap = true;
            this.labelXTestEmail.Click += new System.EventHandler(this.labelXTestEmail_Click);

            this.checkBoxXEmailSMTPAutorisation.BackColor = System.Drawing.Color.FromArgb(244, 242, 232);
            this.checkBoxXEmailSMTPAutorisation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXEmailSMTPAutorisation.Location = new System.Drawing.Point(144, 123);
            this.checkBoxXEmailSMTPAutorisation.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxXEmailSMTPAutorisation.Name = "checkBoxXEmailSMTPAutorisation";
            this.checkBoxXEmailSMTPAutorisation.Size = new System.Drawing.Size(205, 28);
            this.checkBoxXEmailSMTPAutorisation.TabIndex = 3;
            this.checkBoxXEmailSMTPAutorisation.Text = "SMTP autorisatie";
            this.checkBoxXEmailSMTPAutorisation.TextColor = System.Drawing.Color.Black;
            this.checkBoxXEmailSMTPAutorisation.CheckedChanged += new System.EventHandler(this.checkBoxXEmailSMTPAutorisation_CheckedChanged);

            this.numericUpDownEmailSMTPPort.Location = new System.Drawing.Point(144, 54);
            this.numericUpDownEmailSMTPPort.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownEmailSMTPPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericUpDownEmailSMTPPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownEmailSMTPPort.Name = "numericUpDownEmailSMTPPort";
            this.numericUpDownEmailSMTPPort.Size = new System.Drawing.Size(56, 22);
            this.numericUpDownEmailSMTPPort.TabIndex = 1;
            this.numericUpDownEmailSMTPPort.Value = new decimal(new int[] { 25, 0, 0, 0 });

            this.labelX15.BackColor = System.Drawing.Color.FromArgb(244, 242, 232);
            this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX15.ForeColor = System.Drawing.Color.Black;
            this.labelX15.Location = new System.Drawing.Point(13, 57);
            this.labelX15.Margin = new System.Windows.Forms.Padding(4);
            this.labelX15.Name = "labelX15";
            this.labelX15.Size = new System.Drawing.Size(128, 16);
            this.labelX15.TabIndex = 9;
            this.labelX15.Text = "Poortnummer:";
            this.labelX15.TextAlignment = System.Drawing.StringAlignment.Center;

            this.labelX14.BackColor = System.Drawing.Color.FromArgb(244, 242, 232);
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX14.ForeColor = System.Drawing.Color.Black;
            this.labelX14.Location = new System.Drawing.Point(3, 164);
            this.labelX14.Margin = new System.Windows.Forms.Padding(4);
            this.labelX14.Name = "labelX14";
            this.labelX14.Size = new System.Drawing.Size(128, 16);
            this.labelX14.TabIndex = 7;
            this.labelX14.Text = "Gebruikersnaam:";
            this.labelX14.TextAlignment = System.Drawing.StringAlignment.Far;

            this.textBoxXEmailSMTPUsername.BackColor = System.Drawing.Color.White;
            this.textBoxXEmailSMTPUsername.Border.Class = "TextBoxBorder";
            this.textBoxXEmailSMTPUsername.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXEmailSMTPUsername.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxXEmailSMTPUsername.Enabled = false;
            this.textBoxXEmailSMTPUsername.ForeColor = System.Drawing.Color.Black;
            this.textBoxXEmailSMTPUsername.Location = new System.Drawing.Point(143, 160);
            this.textBoxXEmailSMTPUsername.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxXEmailSMTPUsername.Name = "textBoxXEmailSMTPUsername";
            this.textBoxXEmailSMTPUsername.Size = new System.Drawing.Size(191, 22);
            this.textBoxXEmailSMTPUsername.TabIndex = 4;
            this.textBoxXEmailSMTPUsername.WatermarkText = "<verplicht veld>";

            this.labelX16.BackColor = System.Drawing.Color.FromArgb(244, 242, 232);
            this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX16.ForeColor = System.Drawing.Color.Black;
            this.labelX16.Location = new System.Drawing.Point(13, 23);
            this.labelX16.Margin = new System.Windows.Forms.Padding(4);
            this.labelX16.Name = "labelX16";
            this.labelX16.Size = new System.Drawing.Size(128, 16);
            this.labelX16.TabIndex = 3;
            this.labelX16.Text = "SMTP server:";
            this.labelX16.TextAlignment = System.Drawing.StringAlignment.Center;

            this.labelX17.BackColor = System.Drawing.Color.FromArgb(244, 242, 232);
            this.labelX17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX17.ForeColor = System.Drawing.Color.Black;
            this.labelX17.Location = new System.Drawing.Point(3, 194);
            this.labelX17.Margin = new System.Windows.Forms.Padding(4);
            this.labelX17.Name = "labelX17";
            this.labelX17.Size = new System.Drawing.Size(128, 16);
            this.labelX17.TabIndex = 5;
            this.labelX17.Text = "Wachtwoord:";
            this.labelX17.TextAlignment = System.Drawing.StringAlignment.Far;

            this.textBoxXEmailSMTPPassword.BackColor = System.Drawing.Color.White;
            this.textBoxXEmailSMTPPassword.Border.Class = "TextBoxBorder";
            this.textBoxXEmailSMTPPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXEmailSMTPPassword.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxXEmailSMTPPassword.Enabled = false;
            this.textBoxXEmailSMTPPassword.ForeColor = System.Drawing.Color.Black;
            this.textBoxXEmailSMTPPassword.Location = new System.Drawing.Point(143, 191);
            this.textBoxXEmailSMTPPassword.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxXEmailSMTPPassword.Name = "textBoxXEmailSMTPPassword";
            this.textBoxXEmailSMTPPassword.PasswordChar = '*';
            this.textBoxXEmailSMTPPassword.Size = new System.Drawing.Size(191, 22);
            this.textBoxXEmailSMTPPassword.TabIndex = 5;
            this.textBoxXEmailSMTPPassword.UseSystemPasswordChar = true;

            this.textBoxXEmailSMTPServer.BackColor = System.Drawing.Color.White;
            this.textBoxXEmailSMTPServer.Border.Class = "TextBoxBorder";
            this.textBoxXEmailSMTPServer.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXEmailSMTPServer.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxXEmailSMTPServer.ForeColor = System.Drawing.Color.Black;
            this.textBoxXEmailSMTPServer.Location = new System.Drawing.Point(144, 20);
            this.textBoxXEmailSMTPServer.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxXEmailSMTPServer.MaxLength = 50;
            this.textBoxXEmailSMTPServer.Name = "textBoxXEmailSMTPServer";
            this.textBoxXEmailSMTPServer.Size = new System.Drawing.Size(189, 22);
            this.textBoxXEmailSMTPServer.TabIndex = 0;
            this.textBoxXEmailSMTPServer.WatermarkText = "<verplicht veld>";

            this.line5.EndColor = System.Drawing.Color.FromArgb(175, 210, 255);
            this.line5.HeightLine = 1;
            this.line5.Location = new System.Drawing.Point(152, 26);
            this.line5.Margin = new System.Windows.Forms.Padding(5);
            this.line5.Name = "line5";
            this.line5.Size = new System.Drawing.Size(689, 1);
            this.line5.StartColor = System.Drawing.Color.FromArgb(186, 222, 221);
            this.line5.TabIndex = 127;

            this.labelX20.AutoSize = true;
            this.labelX20.BackColor = System.Drawing.Color.Transparent;
            this.labelX20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX20.Location = new System.Drawing.Point(25, 12);
            this.labelX20.Margin = new System.Windows.Forms.Padding(4);
            this.labelX20.Name = "labelX20";
            this.labelX20.Size = new System.Drawing.Size(108, 17);
            this.labelX20.TabIndex = 126;
            this.labelX20.Text = "E-mail instellingen";

            this.labelX19.BackColor = System.Drawing.Color.FromArgb(244, 242, 232);
            this.labelX19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX19.ForeColor = System.Drawing.Color.Black;
            this.labelX19.Location = new System.Drawing.Point(415, 309);
            this.labelX19.Margin = new System.Windows.Forms.Padding(4);
            this.labelX19.Name = "labelX19";
            this.labelX19.Size = new System.Drawing.Size(173, 16);
            this.labelX19.TabIndex = 142;
            this.labelX19.Text = "Afzender e-mail adres:";
            this.labelX19.TextAlignment = System.Drawing.StringAlignment.Center;

            this.tabItem5.AttachedControl = this.tabControlPanel5;
            this.tabItem5.Name = "tabItem5";
            this.tabItem5.Text = "SMS";

            this.tabControlPanel5.Controls.Add(this.labelX21);
            this.tabControlPanel5.Controls.Add(this.label1);
            this.tabControlPanel5.Controls.Add(this.labelX11);
            this.tabControlPanel5.Controls.Add(this.DTPickerEndTime);
            this.tabControlPanel5.Controls.Add(this.labelX10);
            this.tabControlPanel5.Controls.Add(this.DTPickerStartTime);
            this.tabControlPanel5.Controls.Add(this.groupBox1);
            this.tabControlPanel5.Controls.Add(this.labelX9);
            this.tabControlPanel5.Controls.Add(this.labelX7);
            this.tabControlPanel5.Controls.Add(this.LinkLabelAdminTelephoneNumbers);
            this.tabControlPanel5.Controls.Add(this.LabelSMSState);
            this.tabControlPanel5.Controls.Add(this.LabelTelephoneNumbersCount);
            this.tabControlPanel5.Controls.Add(this.line3);
            this.tabControlPanel5.DisabledBackColor = System.Drawing.Color.Empty;
            this.tabControlPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel5.Location = new System.Drawing.Point(0, 24);
            this.tabControlPanel5.Margin = new System.Windows.Forms.Padding(4);
            this.tabControlPanel5.Name = "tabControlPanel5";
            this.tabControlPanel5.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel5.Size = new System.Drawing.Size(869, 370);
            this.tabControlPanel5.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanel5.Style.BackColor2.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanel5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel5.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel5.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel5.Style.GradientAngle = 90;
            this.tabControlPanel5.TabIndex = 2;
            this.tabControlPanel5.TabItem = this.tabItem5;

            this.labelX21.BackColor = System.Drawing.Color.FromArgb(244, 242, 232);
            this.labelX21.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX21.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelX21.ForeColor = System.Drawing.Color.Blue;
            this.labelX21.Location = new System.Drawing.Point(27, 97);
            this.labelX21.Margin = new System.Windows.Forms.Padding(4);
            this.labelX21.Name = "labelX21";
            this.labelX21.Size = new System.Drawing.Size(244, 27);
            this.labelX21.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.labelX21.TabIndex = 135;
            this.labelX21.Text = "Meer uitleg over het SMS gebruik";
            this.labelX21.WordWrap = true;
            this.labelX21.Click += new System.EventHandler(this.labelX21_Click);

            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(25, 46);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(800, 52);
            this.label1.TabIndex = 134;
            this.label1.Text = "Verstuur een SMS wanneer een opdracht mislukt.\r\nPer opdracht kan ingesteld worden of een SMS verstuurd moet worden als de opdracht mislukt. Zie bij de opdrachtinstellingen 'Algemeen'";

            this.labelX11.BackColor = System.Drawing.Color.FromArgb(244, 242, 232);
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.ForeColor = System.Drawing.Color.Black;
            this.labelX11.Location = new System.Drawing.Point(667, 295);
            this.labelX11.Margin = new System.Windows.Forms.Padding(4);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(48, 27);
            this.labelX11.TabIndex = 133;
            this.labelX11.Text = "uur.";

            this.DTPickerEndTime.CustomFormat = "HH:mm";
            this.DTPickerEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DTPickerEndTime.Location = new System.Drawing.Point(589, 298);
            this.DTPickerEndTime.Margin = new System.Windows.Forms.Padding(4);
            this.DTPickerEndTime.Name = "DTPickerEndTime";
            this.DTPickerEndTime.ShowUpDown = true;
            this.DTPickerEndTime.Size = new System.Drawing.Size(69, 22);
            this.DTPickerEndTime.TabIndex = 132;
            this.DTPickerEndTime.Value = new System.DateTime(2007, 6, 8, 23, 59, 59, 0);
            this.DTPickerEndTime.ValueChanged += new System.EventHandler(this.DTPickerEndTime_ValueChanged);

            this.labelX10.BackColor = System.Drawing.Color.FromArgb(244, 242, 232);
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.ForeColor = System.Drawing.Color.Black;
            this.labelX10.Location = new System.Drawing.Point(537, 295);
            this.labelX10.Margin = new System.Windows.Forms.Padding(4);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(48, 27);
            this.labelX10.TabIndex = 131;
            this.labelX10.Text = "uur en";

            this.DTPickerStartTime.CustomFormat = "HH:mm";
            this.DTPickerStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DTPickerStartTime.Location = new System.Drawing.Point(455, 298);
            this.DTPickerStartTime.Margin = new System.Windows.Forms.Padding(4);
            this.DTPickerStartTime.Name = "DTPickerStartTime";
            this.DTPickerStartTime.ShowUpDown = true;
            this.DTPickerStartTime.Size = new System.Drawing.Size(73, 22);
            this.DTPickerStartTime.TabIndex = 130;
            this.DTPickerStartTime.Value = new System.DateTime(2007, 6, 8, 0, 0, 0, 0);
            this.DTPickerStartTime.ValueChanged += new System.EventHandler(this.DTPickerStartTime_ValueChanged);

            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.labelX4);
            this.groupBox1.Controls.Add(this.TextBoxSMSToken);
            this.groupBox1.Controls.Add(this.LinkLabelCheckAccount);
            this.groupBox1.Location = new System.Drawing.Point(25, 126);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(403, 124);
            this.groupBox1.TabIndex = 129;
            this.groupBox1.TabStop = false;

            this.labelX9.BackColor = System.Drawing.Color.FromArgb(244, 242, 232);
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.ForeColor = System.Drawing.Color.Black;
            this.labelX9.Location = new System.Drawing.Point(455, 263);
            this.labelX9.Margin = new System.Windows.Forms.Padding(4);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(197, 27);
            this.labelX9.TabIndex = 128;
            this.labelX9.Text = "SMS verzend tijden:";

            this.labelX7.AutoSize = true;
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(25, 12);
            this.labelX7.Margin = new System.Windows.Forms.Padding(4);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(169, 17);
            this.labelX7.TabIndex = 126;
            this.labelX7.Text = "SMS Account (MessageBird)";

            this.line3.EndColor = System.Drawing.Color.FromArgb(175, 210, 255);
            this.line3.HeightLine = 1;
            this.line3.Location = new System.Drawing.Point(197, 26);
            this.line3.Margin = new System.Windows.Forms.Padding(5);
            this.line3.Name = "line3";
            this.line3.Size = new System.Drawing.Size(651, 1);
            this.line3.StartColor = System.Drawing.Color.FromArgb(186, 222, 221);
            this.line3.TabIndex = 127;

            this.tabItem1.AttachedControl = this.tabControlPanel1;
            this.tabItem1.Name = "tabItem1";
            this.tabItem1.Text = "E-mail";

            this.tabControlPanel6.Controls.Add(this.labelX13);
            this.tabControlPanel6.Controls.Add(this.ListViewFolders);
            this.tabControlPanel6.Controls.Add(this.labelX8);
            this.tabControlPanel6.Controls.Add(this.line4);
            this.tabControlPanel6.DisabledBackColor = System.Drawing.Color.Empty;
            this.tabControlPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel6.Location = new System.Drawing.Point(0, 24);
            this.tabControlPanel6.Margin = new System.Windows.Forms.Padding(4);
            this.tabControlPanel6.Name = "tabControlPanel6";
            this.tabControlPanel6.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel6.Size = new System.Drawing.Size(869, 370);
            this.tabControlPanel6.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanel6.Style.BackColor2.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanel6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel6.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel6.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel6.Style.GradientAngle = 90;
            this.tabControlPanel6.TabIndex = 3;
            this.tabControlPanel6.TabItem = this.tabItem6;

            this.labelX13.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.ForeColor = System.Drawing.Color.Black;
            this.labelX13.Location = new System.Drawing.Point(20, 333);
            this.labelX13.Margin = new System.Windows.Forms.Padding(4);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(487, 22);
            this.labelX13.TabIndex = 129;
            this.labelX13.Text = "Dubbelklik op map voor het openen van een verkenner.";

            this.ListViewFolders.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ListViewFolders.BackColor = System.Drawing.Color.White;
            this.ListViewFolders.Border.Class = "ListViewBorder";
            this.ListViewFolders.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ListViewFolders.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.columnHeader3,
                this.columnHeader4});
            this.ListViewFolders.DisabledBackColor = System.Drawing.Color.Empty;
            this.ListViewFolders.ForeColor = System.Drawing.Color.Black;
            this.ListViewFolders.FullRowSelect = true;
            this.ListViewFolders.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ListViewFolders.HideSelection = false;
            this.ListViewFolders.Location = new System.Drawing.Point(17, 46);
            this.ListViewFolders.Margin = new System.Windows.Forms.Padding(4);
            this.ListViewFolders.MultiSelect = false;
            this.ListViewFolders.Name = "ListViewFolders";
            this.ListViewFolders.Size = new System.Drawing.Size(825, 282);
            this.ListViewFolders.TabIndex = 115;
            this.ListViewFolders.UseCompatibleStateImageBehavior = false;
            this.ListViewFolders.View = System.Windows.Forms.View.Details;

            this.columnHeader3.Text = "Type";
            this.columnHeader3.Width = 100;

            this.columnHeader4.Text = "Folder";
            this.columnHeader4.Width = 370;

            this.labelX8.AutoSize = true;
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(17, 16);
            this.labelX8.Margin = new System.Windows.Forms.Padding(4);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(46, 17);
            this.labelX8.TabIndex = 113;
            this.labelX8.Text = "Folders";

            this.line4.EndColor = System.Drawing.Color.FromArgb(175, 210, 255);
            this.line4.HeightLine = 1;
            this.line4.Location = new System.Drawing.Point(77, 31);
            this.line4.Margin = new System.Windows.Forms.Padding(5);
            this.line4.Name = "line4";
            this.line4.Size = new System.Drawing.Size(765, 1);
            this.line4.StartColor = System.Drawing.Color.FromArgb(186, 222, 221);
            this.line4.TabIndex = 114;

            this.tabItem6.AttachedControl = this.tabControlPanel6;
            this.tabItem6.Name = "tabItem6";
            this.tabItem6.Text = "Folder structuur en logbestanden";

            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.superTabControlDatFiles);
            this.panel1.Location = new System.Drawing.Point(8, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(817, 310);
            this.panel1.TabIndex = 2;

            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(940, 459);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.tabControl2);
            this.Controls.Add(this.ButtonOK);
            this.DoubleBuffered = true;
            this.EnableGlass = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Instellingen";
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownWaitTimeBetweenExecuting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl2)).EndInit();
            this.tabControl2.ResumeLayout(false);
            this.tabControlPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.superTabControlDatFiles)).EndInit();
            this.superTabControlDatFiles.ResumeLayout(false);
            this.superTabControlPanel1.ResumeLayout(false);
            this.tabControlPanel4.ResumeLayout(false);
            this.tabControlPanel4.PerformLayout();
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.tabControlPanel2.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEmailSMTPPort)).EndInit();
            this.tabControlPanel5.ResumeLayout(false);
            this.tabControlPanel5.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tabControlPanel6.ResumeLayout(false);
            this.tabControlPanel6.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Designer
    }
}
