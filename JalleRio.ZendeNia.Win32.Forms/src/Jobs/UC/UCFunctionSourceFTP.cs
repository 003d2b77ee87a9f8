/*
 * Edits the FTP source settings of a job. SetControlsWithSection copies a SourceSection into the
 * controls, GetSectionData writes the trimmed values back, and ValidateChildren checks them before
 * saving. The two mode radio buttons choose between "by host" (hostname, connection type,
 * username, password and file) and a single RFC 1738 URL; their CheckedChanged handlers call
 * SwitchControl so that only the active mode's inputs stay enabled. The connection type is stored
 * as one of the strings "FTP", "FTPES", "FTPS" or "SFTP".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    /// <summary>
    /// Main usercontrol FTPsettings
    /// </summary>
    public partial class UCFunctionSourceFTP : UserControl, IUserControlJobSettingsInput
    {
        public UCFunctionSourceFTP()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Validate the input.
        /// </summary>
        public override bool ValidateChildren()
        {
            // Every check runs, so all empty required fields get an error at once instead of only
            // the first. The password is never required.
            bool ok = true;
            // Clears errors left from an earlier call, including ones on the inactive mode's
            // controls.
            this.errorProvider1.Clear();
            if (this.rbFTPTypeByHost.Checked)
            {                
                if (this.TextBoxFTPHostname.Text.Trim().Length == 0)
                {
                    this.errorProvider1.SetError(this.TextBoxFTPHostname, "Verplicht veld.");
                    ok = false;
                }
                if (this.TextBoxFTPUsername.Text.Trim().Length == 0)
                {
                    this.errorProvider1.SetError(this.TextBoxFTPUsername, "Verplicht veld.");
                    ok = false;
                }
                if (this.TextBoxFTPDownloadFile.Text.Trim().Length == 0)
                {
                    this.errorProvider1.SetError(this.TextBoxFTPDownloadFile, "Verplicht veld.");
                    ok = false;
                }
                if ((ok) && (this.TextBoxFTPHostname.Text.StartsWith("ftp:", System.StringComparison.CurrentCultureIgnoreCase)))
                {
                    this.errorProvider1.SetError(this.TextBoxFTPHostname, "Voer dit adres in als één regel hieronder.");
                    ok = false;
                }
            }
            // The modes are sibling radio buttons in groupPanel1, so at most one of these two
            // blocks sets errors.
            if (this.rbFTPTypeRfc1738.Checked)
            {
                if (this.TextBoxFTPRfc1738.Text.Trim().Length == 0)
                {
                    this.errorProvider1.SetError(this.TextBoxFTPRfc1738, "Verplicht veld.");
                    ok = false;
                }
                else
                {
                    if (!this.TextBoxFTPRfc1738.Text.StartsWith("ftp://", System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        this.errorProvider1.SetError(this.TextBoxFTPRfc1738, "Ongeldig. Adres moet beginnen met 'ftp://'");
                        ok = false;
                    }

                }
            }
            return ok;
        }

        /// <summary>
        /// Initialize the user-control's controls for a new job object.
        /// </summary>
        public void InitControlsForNewJob()
        {            
        }

        /// <summary>
        /// Set the control values with data from the job settings object.
        /// </summary>
        /// <param name="pJobSettings">The job settings object to retrieve the data from.</param>
        public void SetControlsWithSection(Lib.Job.Setting.JobSettings pJobSettings)
        {
            // Wraps the job's source section in a one-element array so that both overloads share
            // one path.
            SetControlsWithSection(new Lib.Job.Setting.Section.ISection[] { pJobSettings.SourceSection });
        }        
        
        /// <summary>
        /// Set the control values with data from the job source section.
        /// </summary>
        /// <param name="pSection">The sections to retrieve the data from; the first one is the source section.</param>
        public void SetControlsWithSection(Lib.Job.Setting.Section.ISection[] pSection)
        {
            // The first element must be a SourceSection. A different section type throws
            // InvalidCastException, and an empty array throws IndexOutOfRangeException.
            Lib.Job.Setting.Section.SourceSection lSourceSection = (Lib.Job.Setting.Section.SourceSection)pSection[0];

            this.TextBoxFTPHostname.Text = lSourceSection.FTPHostname;

            // Null, empty and "FTP" all select plain FTP. Any other unknown string matches no
            // branch and leaves the current radio button selected.
            if (String.IsNullOrEmpty(lSourceSection.FTPConnectionType) || lSourceSection.FTPConnectionType == "FTP")
            {
                this.rbFTPDefault.Checked = true;
            }
            else if (lSourceSection.FTPConnectionType == "FTPES")
            {
                this.rbFTPES.Checked = true;
            }
            else if (lSourceSection.FTPConnectionType == "FTPS")
            {
                this.rbFTPS.Checked = true;
            }
            else if (lSourceSection.FTPConnectionType == "SFTP")
            {
                this.rbSFTP.Checked = true;
            }

            this.TextBoxFTPUsername.Text = lSourceSection.FTPUsername;
            this.TextBoxFTPPassword.Text = lSourceSection.FTPPassword;
            this.TextBoxFTPDownloadFile.Text = lSourceSection.FTPFile;
            this.TextBoxFTPRfc1738.Text = lSourceSection.FTPRFC1738;
            // Any FTPType other than ByHost shows the URL mode. Setting an already checked button
            // raises no CheckedChanged event, so SwitchControl does not run then; the designer's
            // initial enabled states already match by-host mode.
            if (lSourceSection.FTPType == Lib.Job.Setting.Section.FTPTypeEnum.ByHost)
            {
                this.rbFTPTypeByHost.Checked = true;
            }
            else
            {
                this.rbFTPTypeRfc1738.Checked = true;
            }
        }
        /// <summary>
        /// Get the setting values from the input controls and store them in the job settings object.
        /// </summary>
        /// <param name="pJobSettings">The job settings object to store the input values in.</param>
        public void GetSectionData(ref Lib.Job.Setting.JobSettings pJobSettings)
        {            
            // Every text value is trimmed before it is stored, so leading and trailing spaces,
            // including ones in the password, are not saved.
            pJobSettings.SourceSection.FTPHostname = this.TextBoxFTPHostname.Text.Trim();
            // The four connection-type buttons share panel1, so only one of them can be checked.
            // If none is checked, the stored FTPConnectionType keeps its previous value.
            if (this.rbFTPDefault.Checked)
            {
                pJobSettings.SourceSection.FTPConnectionType = "FTP";
            }
            else if (this.rbFTPES.Checked)
            {
                pJobSettings.SourceSection.FTPConnectionType = "FTPES";
            }
            else if (this.rbFTPS.Checked)
            {
                pJobSettings.SourceSection.FTPConnectionType = "FTPS";
            }
            else if (this.rbSFTP.Checked)
            {
                pJobSettings.SourceSection.FTPConnectionType = "SFTP";
            }

            pJobSettings.SourceSection.FTPUsername = this.TextBoxFTPUsername.Text.Trim();
            pJobSettings.SourceSection.FTPPassword = this.TextBoxFTPPassword.Text.Trim();
            pJobSettings.SourceSection.FTPFile = this.TextBoxFTPDownloadFile.Text.Trim();
            pJobSettings.SourceSection.FTPRFC1738 = this.TextBoxFTPRfc1738.Text.Trim();
            // Fields of the inactive mode are still saved, so switching modes later brings back
            // the earlier input.
            if (this.rbFTPTypeByHost.Checked)
            {
                pJobSettings.SourceSection.FTPType = Lib.Job.Setting.Section.FTPTypeEnum.ByHost;
            }
            else
            {
                pJobSettings.SourceSection.FTPType = Lib.Job.Setting.Section.FTPTypeEnum.Rfc1738;
            }
        }

        /// <summary>
        /// Hide controls.
        /// </summary>
        /// <param name="pControlsToHide">The list of controls to hide.</param>
        public void HideControls(string[] pControlsToHide)
        {
            // Passes only this control's top-level Controls collection; the inputs themselves sit
            // inside groupPanel1.
            StaticFunctionsUserControlInput.HideControls(this.Controls, pControlsToHide);
        }

        /// <summary>
        /// Change labels.
        /// </summary>
        /// <param name="pChangeLabels">The list of labels to change.</param>
        public void ChangeLabels(Dictionary<string, string> pChangeLabels)
        {
            StaticFunctionsUserControlInput.ChangeLabels(this.Controls, pChangeLabels);
        }

        /// <summary>
        /// Each event fires on both the button being checked and the one being unchecked, so
        /// SwitchControl runs twice per mode change with the same result.
        /// </summary>
        private void rbFTPTypeByHost_CheckedChanged(object sender, EventArgs e)
        {
            SwitchControl();
        }

        private void rbFTPTypeRfc1738_CheckedChanged(object sender, EventArgs e)
        {
            SwitchControl();
        }

        /// <summary>
        /// Enables one mode's inputs and disables the other's, always driven by the current Checked
        /// states rather than by the sender. Watermarks are toggled with them, so disabled fields
        /// do not show "&lt;verplicht veld&gt;".
        /// </summary>
        private void SwitchControl()
        {
            this.TextBoxFTPHostname.Enabled = rbFTPTypeByHost.Checked;
            this.TextBoxFTPHostname.WatermarkEnabled = rbFTPTypeByHost.Checked;
            this.TextBoxFTPUsername.Enabled = rbFTPTypeByHost.Checked;
            this.TextBoxFTPUsername.WatermarkEnabled = rbFTPTypeByHost.Checked;
            this.TextBoxFTPPassword.Enabled = rbFTPTypeByHost.Checked;
            this.TextBoxFTPDownloadFile.Enabled = rbFTPTypeByHost.Checked;

            this.rbFTPDefault.Enabled = rbFTPTypeByHost.Checked;
            this.rbFTPS.Enabled = rbFTPTypeByHost.Checked;
            this.rbFTPES.Enabled = rbFTPTypeByHost.Checked;
            this.rbSFTP.Enabled = this.rbFTPTypeByHost.Checked;

            this.TextBoxFTPRfc1738.Enabled = rbFTPTypeRfc1738.Checked;
            this.TextBoxFTPRfc1738.WatermarkEnabled = rbFTPTypeRfc1738.Checked;
        }

        /// <summary>
        /// If the text is not accepted as an audio file, focus stays in the box. CausesValidation
        /// is then switched off, so the next attempt to leave is not blocked again for the same
        /// text.
        /// </summary>
        private void TextBoxFTPDownloadFile_Validating(object sender, CancelEventArgs e)
        {
            if (!Jobs.Support.SupportInput.ValidateTypeAudiofile(this.TextBoxFTPDownloadFile.Text))
            {
                e.Cancel = true;
                this.TextBoxFTPDownloadFile.CausesValidation = false;
            }
        }

        /// <summary>
        /// Any edit turns validation back on, so the new text is checked once when the user leaves
        /// the field.
        /// </summary>
        private void TextBoxFTPDownloadFile_TextChanged(object sender, EventArgs e)
        {
            this.TextBoxFTPDownloadFile.CausesValidation = true;
        }

        public FormJob FormJobObject { get; set; }
    }
}
