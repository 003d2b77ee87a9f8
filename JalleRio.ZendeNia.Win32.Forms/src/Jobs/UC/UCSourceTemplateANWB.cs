/*
 * Provides the settings panel for the ANWB source template. It collects an API key or a username
 * and password, a "select on" mode (by name or by file name) and a bulletin, and stores them as
 * string key/value pairs in a job's SourceSection. SetControlsWithSection fills the controls from
 * saved pairs and GetSectionData writes them back under the same keys. The bulletin list comes
 * from the server through ANPPlatform.Bulletins on a background task when the combo drops down,
 * and is cached as view models until a credential box changes. Either InitControlsForNewJob or
 * SetControlsWithSection has to run, because only then are the change and drop-down handlers
 * wired.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Validator;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.General.Enums;
using JalleRio.ZendeNia.Lib.Job.Execution.Sources;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using JalleRio.ZendeNia.Win32.Forms.Jobs.Support;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    /// <summary>
    /// Public members move values between a JobSettings and the controls, while the private
    /// handlers keep the bulletin combo consistent with the entered credentials and the chosen
    /// mode.
    /// </summary>
    public class UCSourceTemplateANWB : UCBase, IUserControlJobSettingsInput, IUserControlSourceTemplate
    {
        private JobSettings _job;
        /// <summary>
        /// An empty list means nothing has been fetched yet, or the cache was invalidated by a
        /// credential change. It is replaced by a new list after each successful fetch, and both
        /// display modes are built from it.
        /// </summary>
        private List<ANPPlatformDistributionViewModel> _datasourceListBulletins = new List<ANPPlatformDistributionViewModel>();

        private IContainer components;
        private LabelX labelX1;
        private LabelX labelX2;
        private TextBoxX textBoxPassword;
        private TextBoxX txtUsername;
        private SuperValidator superValidator1;
        private ErrorProvider errorProvider1;
        private Highlighter highlighter1;
        private CustomValidator customValidator1;
        private CustomValidator customValidator2;
        private LabelX labelX10;
        private JalleRio.Lib.UserControls.Drawing.Line line2;
        private LinkLabel linkLabel1;
        private LabelX labelX11;
        private LabelX labelX4;
        private TextBoxX textBoxXApiKey;
        private LabelX labelX3;
        private CustomValidator customValidator3;
        private ComboBoxEx comboBoxExBulletin;
        private LabelX labelX5;
        private CircularProgress circularProgress;
        private CheckBoxX checkBoxXFile;
        private CheckBoxX checkBoxXSelectOnName;
        private LabelX labelX6;
        private RequiredFieldValidator requiredFieldValidator1;
        /// <summary>
        /// This is passed to ANPPlatform.Bulletins on every fetch. Because it is protected and
        /// writable, a derived class can change which service is queried.
        /// </summary>
        protected ANPPlatform.Services Service = ANPPlatform.Services.ANWB;

        public UCSourceTemplateANWB()
        {
            InitializeComponent();
            // The panel title comes from the template-name constant, the same value GetSectionData
            // writes as TemplateDescription.
            base.Titel = ANPPlatform.ANWB_TEMPLATENAME;
            // The Professional edition hides the Professional-only notice and the more-info link.
            if (ApplicationConfiguration.RunningEdition == EditionsEnum.Professional)
            {
                labelX11.Hide();
                linkLabel1.Hide();
            }
        }

        /// <summary>
        /// A new job has no saved values, so the designer defaults stay: Naam checked, an empty
        /// combo and empty credential boxes.
        /// </summary>
        public void InitControlsForNewJob()
        {
            SetControlEvents();
        }

        public void SetControlsWithSection(JobSettings pJobSettings)
        {
            _job = pJobSettings;
            // The source section is read through the params overload, which handles the key/value
            // pairs.
            SetControlsWithSection((ISection)pJobSettings.SourceSection);
        }

        /// <summary>
        /// Unknown keys are ignored, and a missing key leaves that control at its designer default.
        /// </summary>
        public void SetControlsWithSection(params ISection[] pSection)
        {
            // Only the first section is read, and it must be a SourceSection.
            foreach (var setting in ((SourceSection)pSection[0]).TemplateSettingsGet)
            {
                // The keys are matched case-sensitively and are the same five strings that
                // GetSectionData writes.
                switch (setting.Key)
                {
                    case "username":
                        txtUsername.Text = setting.Value;
                        break;
                    case "password":
                        textBoxPassword.Text = setting.Value;
                        break;
                    case "apikey":
                        textBoxXApiKey.Text = setting.Value;
                        break;
                    case "bulletin":
                        // The saved bulletin comes back as a single plain item, so it shows
                        // without contacting the server. The full list is fetched only when the
                        // drop-down opens.
                        comboBoxExBulletin.Items.Add(setting.Value);
                        // In DropDownList style the combo's Text reflects only a selected item, so
                        // selecting index 0 is what lets GetSectionData read the restored value
                        // back unchanged.
                        comboBoxExBulletin.SelectedIndex = 0;
                        break;
                    case "selectedby":
                        // Any value other than ClientFilename selects by name. If the key is absent,
                        // the designer default (Naam checked) stays.
                        if (setting.Value == ANPPlatform.SelectedBy.ClientFilename.ToString())
                        {
                            checkBoxXFile.Checked = true;
                        }
                        else
                        {
                            checkBoxXSelectOnName.Checked = true;
                        }
                        break;
                }
            }
            // Events are wired only after the saved values are loaded. Otherwise setting the
            // credential texts would clear the restored bulletin item, and checking checkBoxXFile
            // would rebuild the combo from the empty cache.
            SetControlEvents();
        }

        private void SetControlEvents()
        {
            checkBoxXSelectOnName.CheckedChanged += checkBoxXSelectOnName_CheckedChanged;
            comboBoxExBulletin.DropDown += comboBoxExBulletin_DropDown;
            checkBoxXFile.CheckedChanged += checkBoxXFile_CheckedChanged;
            txtUsername.TextChanged += txtUsername_TextChanged;
            textBoxPassword.TextChanged += textBoxPassword_TextChanged;
            textBoxXApiKey.TextChanged += textBoxXApiKey_TextChanged;
        }

        /// <summary>
        /// The passed JobSettings is changed in place, with its SourceSection overwritten from the
        /// current control values.
        /// </summary>
        public void GetSectionData(ref JobSettings pJobSettings)
        {
            pJobSettings.SourceSection.Source = SourceEnum.Template;
            pJobSettings.SourceSection.TemplateId = ANPPlatform.ANWB_TEMPLATEID;
            pJobSettings.SourceSection.TemplateDescription = ANPPlatform.ANWB_TEMPLATENAME;
            // The settings are cleared first, so the section holds exactly these five keys.
            pJobSettings.SourceSection.TemplateSettingsClear();
            // Credentials are stored trimmed, the same way they are trimmed when passed to
            // ANPPlatform.Bulletins.
            pJobSettings.SourceSection.TemplateSettingsAdd("username", txtUsername.Text.Trim());
            pJobSettings.SourceSection.TemplateSettingsAdd("password", textBoxPassword.Text.Trim());
            pJobSettings.SourceSection.TemplateSettingsAdd("apikey", textBoxXApiKey.Text.Trim());
            // The shown text is stored untrimmed. It is a file name or a bulletin name, depending
            // on selectedby.
            pJobSettings.SourceSection.TemplateSettingsAdd("bulletin", comboBoxExBulletin.Text);
            // This stores the enum name that SetControlsWithSection compares against when the job
            // is loaded again.
            pJobSettings.SourceSection.TemplateSettingsAdd("selectedby", GetTypeSelection());
        }

        /// <summary>
        /// With Bestandsnaam checked this returns "ClientFilename". In every other state, including
        /// neither box checked, it returns "Name".
        /// </summary>
        private string GetTypeSelection()
        {
            if (checkBoxXFile.Checked)
            {
                return ANPPlatform.SelectedBy.ClientFilename.ToString();
            }
            return ANPPlatform.SelectedBy.Name.ToString();
        }

        public void HideControls(string[] pControlsToHide)
        {

        }

        public void ChangeLabels(Dictionary<string, string> pChangeLabels)
        {

        }

        /// <summary>
        /// This runs the validators attached in InitializeComponent: the credential rule on the API
        /// key box and the required-field check on the bulletin combo. An empty bulletin therefore
        /// fails validation even when the credentials are valid.
        /// </summary>
        public override bool ValidateChildren()
        {
            return superValidator1.Validate();
        }

        public FormJob FormJobObject { get; set; }

        private void linkLabel1_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SupportInput.UserClickOnMoreInfo();
        }

        /// <summary>
        /// The SuperValidator raises this handler for custom validators. Only the API key box is
        /// decided here, and e.IsValid is left untouched for any other control.
        /// </summary>
        private void superValidator1_CustomValidatorValidateValue(object sender, ValidateValueEventArgs e)
        {
            if (e.ControlToValidate == textBoxXApiKey)
            {
                // Valid when an API key is given, or when both username and password are given.
                // For example, an empty key with username "a" and an empty password is invalid.
                e.IsValid = ((!string.IsNullOrWhiteSpace(textBoxXApiKey.Text)) || ((!string.IsNullOrWhiteSpace(txtUsername.Text)) && (!string.IsNullOrWhiteSpace(textBoxPassword.Text))));
            }
        }

        private void textBoxXApiKey_TextChanged(object sender, EventArgs e)
        {
            RemoveBulletinsList();
        }

        private void textBoxPassword_TextChanged(object sender, EventArgs e)
        {
            RemoveBulletinsList();
        }

        private void txtUsername_TextChanged(object sender, EventArgs e)
        {
            RemoveBulletinsList();
        }

        /// <summary>
        /// Both the shown items and the cache are emptied, so a list fetched with the old
        /// credentials is never offered again. This also removes a restored bulletin, so the
        /// combo's Text becomes empty until a new choice is made.
        /// </summary>
        private void RemoveBulletinsList()
        {
            comboBoxExBulletin.Items.Clear();
            _datasourceListBulletins.Clear();
        }

        /// <summary>
        /// Switching between the two radio-style boxes fires CheckedChanged on both. The rebuild
        /// runs twice with the same result.
        /// </summary>
        private void checkBoxXSelectOnName_CheckedChanged(object sender, EventArgs e)
        {
            RefreshBulletinsList();
        }

        private void checkBoxXFile_CheckedChanged(object sender, EventArgs e)
        {
            RefreshBulletinsList();
        }

        /// <summary>
        /// Example: two distributions named "A" and "B" that share the ClientName "news.mp3". File
        /// mode adds the single string "news.mp3", while name mode adds two view model items. No
        /// item is selected afterwards, so the user has to pick one again.
        /// </summary>
        private void RefreshBulletinsList()
        {
            comboBoxExBulletin.Items.Clear();
            // TextToShow is rewritten on every refresh, because both modes share the same view
            // model objects.
            if (checkBoxXFile.Checked)
            {
                // filesnaam
                foreach (var item in _datasourceListBulletins)
                {
                    item.TextToShow = item.ClientName;
                }

                // Several distributions can share one file name. Grouping shows each file name
                // once, as a string rather than a view model.
                var groupedList = _datasourceListBulletins.GroupBy(a => a.TextToShow);
                foreach (var groupedItem in groupedList)
                {
                    comboBoxExBulletin.Items.Add(groupedItem.Key);
                }
            }
            else
            {
                // naam
                foreach (var item in _datasourceListBulletins)
                {
                    item.TextToShow = item.Name;
                    comboBoxExBulletin.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// The order is validate, then reuse the cache, then fetch. An invalid credential state
        /// shows a message and leaves the combo unchanged.
        /// </summary>
        private void comboBoxExBulletin_DropDown(object sender, EventArgs e)
        {
            // This reuses the validator handler directly so the drop-down applies the same
            // credential rule as form validation.
            var x = new ValidateValueEventArgs(textBoxXApiKey);
            superValidator1_CustomValidatorValidateValue(this, x);

            if (!x.IsValid)
            {
                MessageBoxEx.Show(this, "Voer eerst een API of gebruikersaccount in.", ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The fetched list is reused until a credential box changes, which empties it. The
            // next drop-down then fetches again.
            if (_datasourceListBulletins.Count > 0)
            {
                return;
            }
            // The spinner sits next to the combo and is hidden again as soon as the task
            // completes, whether it succeeded or failed.
            circularProgress.Visible = true;
            circularProgress.IsRunning = true;
            // Clearing the items removes a restored single bulletin string before the fetched list
            // replaces it.
            comboBoxExBulletin.Items.Clear();

            // The list and the out reason are packed into one tuple because the task delegate can
            // return only a single value.
            Task<Tuple<List<Lib.Job.Execution.Sources.Data.ANPPlatformDistibution>, string>> get_from_anp = new Task<Tuple<List<Lib.Job.Execution.Sources.Data.ANPPlatformDistibution>, string>>(delegate ()
            {
                return new Tuple<List<Lib.Job.Execution.Sources.Data.ANPPlatformDistibution>, string>(ANPPlatform.Bulletins(textBoxXApiKey.Text.Trim(), txtUsername.Text.Trim(), textBoxPassword.Text.Trim(), Service, out var reason), reason);
            });

            // The task is created cold and started here on the default scheduler.
            get_from_anp.Start();

            // DoEvents keeps the form painting and the spinner turning while the fetch runs on a
            // pool thread. Other UI events, such as text changes, can run inside this loop.
            while (!get_from_anp.IsCompleted)
            {
                Application.DoEvents();
            }

            circularProgress.Visible = false;
            circularProgress.IsRunning = false;
            // A non-empty reason means the fetch failed. The combo stays empty and the cache stays
            // empty, so the next drop-down retries.
            if (!string.IsNullOrWhiteSpace(get_from_anp.Result.Item2))
            {
                MessageBoxEx.Show(this, get_from_anp.Result.Item2, ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Each fetched distribution is wrapped in a new view model, and the cache is replaced.
            // RefreshBulletinsList then fills the combo for whichever mode is checked.
            _datasourceListBulletins = (from a in get_from_anp.Result.Item1 select new ANPPlatformDistributionViewModel(a)).ToList();
            RefreshBulletinsList();
        }

        /// <summary>
        /// The components container owns the ErrorProvider and is disposed together with the
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This builds the layout inside the inherited groupPanel1. It also wires the validator and
        /// link handlers, gives the two check boxes radio-button style with Naam checked, and
        /// attaches the credential validator to the API key box and the required-field validator to
        /// the bulletin combo.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCSourceTemplateANWB));
            labelX1 = new LabelX();
            labelX2 = new LabelX();
            txtUsername = new TextBoxX();
            textBoxPassword = new TextBoxX();
            superValidator1 = new SuperValidator();
            errorProvider1 = new ErrorProvider(components);
            highlighter1 = new Highlighter();
            textBoxXApiKey = new TextBoxX();
            customValidator3 = new CustomValidator();
            comboBoxExBulletin = new ComboBoxEx();
            requiredFieldValidator1 = new RequiredFieldValidator("Selecteer een audiobestand");
            customValidator2 = new CustomValidator();
            customValidator1 = new CustomValidator();
            labelX10 = new LabelX();
            line2 = new JalleRio.Lib.UserControls.Drawing.Line();
            linkLabel1 = new LinkLabel();
            labelX11 = new LabelX();
            labelX3 = new LabelX();
            labelX4 = new LabelX();
            labelX5 = new LabelX();
            circularProgress = new CircularProgress();
            labelX6 = new LabelX();
            checkBoxXSelectOnName = new CheckBoxX();
            checkBoxXFile = new CheckBoxX();
            groupPanel1.SuspendLayout();
            ((ISupportInitialize)errorProvider1).BeginInit();
            SuspendLayout();
            // 
            // groupPanel1
            // 
            groupPanel1.Controls.Add(checkBoxXFile);
            groupPanel1.Controls.Add(checkBoxXSelectOnName);
            groupPanel1.Controls.Add(labelX6);
            groupPanel1.Controls.Add(circularProgress);
            groupPanel1.Controls.Add(comboBoxExBulletin);
            groupPanel1.Controls.Add(labelX5);
            groupPanel1.Controls.Add(labelX4);
            groupPanel1.Controls.Add(textBoxXApiKey);
            groupPanel1.Controls.Add(labelX3);
            groupPanel1.Controls.Add(linkLabel1);
            groupPanel1.Controls.Add(labelX11);
            groupPanel1.Controls.Add(labelX10);
            groupPanel1.Controls.Add(line2);
            groupPanel1.Controls.Add(textBoxPassword);
            groupPanel1.Controls.Add(txtUsername);
            groupPanel1.Controls.Add(labelX2);
            groupPanel1.Controls.Add(labelX1);
            groupPanel1.Style.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            groupPanel1.Style.BackColor2 = System.Drawing.Color.FromArgb(239, 239, 239);
            groupPanel1.Style.BackColorGradientAngle = 90;
            groupPanel1.Style.BorderBottom = eStyleBorderType.Solid;
            groupPanel1.Style.BorderBottomWidth = 1;
            groupPanel1.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            groupPanel1.Style.BorderLeft = eStyleBorderType.Solid;
            groupPanel1.Style.BorderLeftWidth = 1;
            groupPanel1.Style.BorderRight = eStyleBorderType.Solid;
            groupPanel1.Style.BorderRightWidth = 1;
            groupPanel1.Style.BorderTop = eStyleBorderType.Solid;
            groupPanel1.Style.BorderTopWidth = 1;
            groupPanel1.Style.CornerDiameter = 4;
            groupPanel1.Style.CornerType = eCornerType.Rounded;
            groupPanel1.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            groupPanel1.Style.TextLineAlignment = eStyleTextAlignment.Near;
            groupPanel1.StyleMouseDown.CornerType = eCornerType.Square;
            groupPanel1.StyleMouseOver.CornerType = eCornerType.Square;
            groupPanel1.Text = "Bron: ANWB";
            // 
            // labelX1
            // 
            labelX1.BackColor = System.Drawing.Color.Transparent;
            labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            labelX1.Location = new System.Drawing.Point(18, 103);
            labelX1.Name = "labelX1";
            labelX1.Size = new System.Drawing.Size(102, 23);
            labelX1.TabIndex = 0;
            labelX1.Text = "Gebruikersnaam:";
            // 
            // labelX2
            // 
            labelX2.BackColor = System.Drawing.Color.Transparent;
            labelX2.BackgroundStyle.CornerType = eCornerType.Square;
            labelX2.Location = new System.Drawing.Point(18, 132);
            labelX2.Name = "labelX2";
            labelX2.Size = new System.Drawing.Size(75, 23);
            labelX2.TabIndex = 1;
            labelX2.Text = "Wachtwoord:";
            // 
            // txtUsername
            // 
            txtUsername.BackColor = System.Drawing.Color.White;
            txtUsername.Border.Class = "TextBoxBorder";
            txtUsername.Border.CornerType = eCornerType.Square;
            txtUsername.DisabledBackColor = System.Drawing.Color.Gray;
            txtUsername.ForeColor = System.Drawing.Color.Black;
            txtUsername.Location = new System.Drawing.Point(126, 106);
            txtUsername.MaxLength = 255;
            txtUsername.Name = "txtUsername";
            txtUsername.Size = new System.Drawing.Size(152, 20);
            txtUsername.TabIndex = 2;
            // 
            // textBoxPassword
            // 
            textBoxPassword.BackColor = System.Drawing.Color.White;
            textBoxPassword.Border.Class = "TextBoxBorder";
            textBoxPassword.Border.CornerType = eCornerType.Square;
            textBoxPassword.DisabledBackColor = System.Drawing.Color.White;
            textBoxPassword.ForeColor = System.Drawing.Color.Black;
            textBoxPassword.Location = new System.Drawing.Point(126, 135);
            textBoxPassword.Name = "textBoxPassword";
            textBoxPassword.PasswordChar = '*';
            textBoxPassword.Size = new System.Drawing.Size(152, 20);
            textBoxPassword.TabIndex = 3;
            // 
            // superValidator1
            // 
            superValidator1.ContainerControl = this;
            superValidator1.ErrorProvider = errorProvider1;
            superValidator1.Highlighter = highlighter1;
            superValidator1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            superValidator1.CustomValidatorValidateValue += new ValidateValueEventHandler(superValidator1_CustomValidatorValidateValue);
            // 
            // errorProvider1
            // 
            errorProvider1.ContainerControl = this;
            errorProvider1.Icon = (System.Drawing.Icon)resources.GetObject("errorProvider1.Icon");
            // 
            // highlighter1
            // 
            highlighter1.ContainerControl = this;
            highlighter1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // textBoxXApiKey
            // 
            textBoxXApiKey.BackColor = System.Drawing.Color.White;
            textBoxXApiKey.Border.Class = "TextBoxBorder";
            textBoxXApiKey.Border.CornerType = eCornerType.Square;
            textBoxXApiKey.DisabledBackColor = System.Drawing.Color.White;
            textBoxXApiKey.ForeColor = System.Drawing.Color.Black;
            textBoxXApiKey.Location = new System.Drawing.Point(126, 58);
            textBoxXApiKey.Name = "textBoxXApiKey";
            textBoxXApiKey.Size = new System.Drawing.Size(254, 20);
            textBoxXApiKey.TabIndex = 161;
            superValidator1.SetValidator1(textBoxXApiKey, customValidator3);
            // 
            // customValidator3
            // 
            customValidator3.ErrorMessage = "Vul API key of gebruikersnaam/wachtwoord in";
            customValidator3.HighlightColor = eHighlightColor.Red;
            // 
            // comboBoxExBulletin
            // 
            comboBoxExBulletin.DisplayMember = "Text";
            comboBoxExBulletin.DrawMode = DrawMode.OwnerDrawFixed;
            comboBoxExBulletin.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxExBulletin.FormattingEnabled = true;
            comboBoxExBulletin.ItemHeight = 15;
            comboBoxExBulletin.Location = new System.Drawing.Point(126, 212);
            comboBoxExBulletin.Name = "comboBoxExBulletin";
            comboBoxExBulletin.Size = new System.Drawing.Size(254, 21);
            comboBoxExBulletin.Style = eDotNetBarStyle.StyleManagerControlled;
            comboBoxExBulletin.TabIndex = 164;
            superValidator1.SetValidator1(comboBoxExBulletin, requiredFieldValidator1);
            // 
            // requiredFieldValidator1
            // 
            requiredFieldValidator1.ErrorMessage = "Selecteer een audiobestand";
            requiredFieldValidator1.HighlightColor = eHighlightColor.Red;
            // 
            // customValidator2
            // 
            customValidator2.ErrorMessage = "Een distributie moet worden geselecteerd.";
            customValidator2.HighlightColor = eHighlightColor.Red;
            customValidator2.OptionalValidationGroup = "group2";
            // 
            // customValidator1
            // 
            customValidator1.ErrorMessage = "Verplichte selectie.";
            customValidator1.HighlightColor = eHighlightColor.Red;
            // 
            // labelX10
            // 
            labelX10.BackColor = System.Drawing.Color.Transparent;
            labelX10.BackgroundStyle.CornerType = eCornerType.Square;
            labelX10.Location = new System.Drawing.Point(18, 22);
            labelX10.Name = "labelX10";
            labelX10.Size = new System.Drawing.Size(84, 17);
            labelX10.TabIndex = 133;
            labelX10.Text = "ANWB Account";
            // 
            // line2
            // 
            line2.EndColor = System.Drawing.Color.FromArgb(175, 210, 255);
            line2.HeightLine = 1;
            line2.Location = new System.Drawing.Point(61, 34);
            line2.Name = "line2";
            line2.Size = new System.Drawing.Size(393, 1);
            line2.StartColor = System.Drawing.Color.FromArgb(186, 222, 221);
            line2.TabIndex = 134;
            // 
            // linkLabel1
            // 
            linkLabel1.AutoSize = true;
            linkLabel1.BackColor = System.Drawing.Color.Transparent;
            linkLabel1.Location = new System.Drawing.Point(15, 402);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new System.Drawing.Size(50, 13);
            linkLabel1.TabIndex = 159;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "meer info";
            linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel1_LinkClicked_1);
            // 
            // labelX11
            // 
            labelX11.BackColor = System.Drawing.Color.Transparent;
            labelX11.BackgroundStyle.CornerType = eCornerType.Square;
            labelX11.Location = new System.Drawing.Point(18, 382);
            labelX11.Name = "labelX11";
            labelX11.Size = new System.Drawing.Size(311, 17);
            labelX11.TabIndex = 158;
            labelX11.Text = "<font color='red'>ANWB is alleen mogelijk met de Professional editie.</font>";
            // 
            // labelX3
            // 
            labelX3.BackColor = System.Drawing.Color.Transparent;
            labelX3.BackgroundStyle.CornerType = eCornerType.Square;
            labelX3.Location = new System.Drawing.Point(18, 55);
            labelX3.Name = "labelX3";
            labelX3.Size = new System.Drawing.Size(75, 23);
            labelX3.TabIndex = 160;
            labelX3.Text = "API Key:";
            // 
            // labelX4
            // 
            labelX4.BackColor = System.Drawing.Color.Transparent;
            labelX4.BackgroundStyle.CornerType = eCornerType.Square;
            labelX4.Location = new System.Drawing.Point(130, 84);
            labelX4.Name = "labelX4";
            labelX4.Size = new System.Drawing.Size(162, 15);
            labelX4.TabIndex = 162;
            labelX4.Text = "of";
            labelX4.WordWrap = true;
            // 
            // labelX5
            // 
            labelX5.BackColor = System.Drawing.Color.Transparent;
            labelX5.BackgroundStyle.CornerType = eCornerType.Square;
            labelX5.Location = new System.Drawing.Point(18, 211);
            labelX5.Name = "labelX5";
            labelX5.Size = new System.Drawing.Size(75, 23);
            labelX5.TabIndex = 163;
            labelX5.Text = "Bulletin:";
            // 
            // circularProgress
            // 
            circularProgress.BackColor = System.Drawing.Color.Transparent;
            circularProgress.BackgroundStyle.CornerType = eCornerType.Square;
            circularProgress.Location = new System.Drawing.Point(89, 212);
            circularProgress.Name = "circularProgress";
            circularProgress.Size = new System.Drawing.Size(31, 21);
            circularProgress.Style = eDotNetBarStyle.OfficeXP;
            circularProgress.TabIndex = 165;
            circularProgress.Visible = false;
            // 
            // labelX6
            // 
            labelX6.BackColor = System.Drawing.Color.Transparent;
            labelX6.BackgroundStyle.CornerType = eCornerType.Square;
            labelX6.Location = new System.Drawing.Point(18, 183);
            labelX6.Name = "labelX6";
            labelX6.Size = new System.Drawing.Size(75, 23);
            labelX6.TabIndex = 166;
            labelX6.Text = "Selecteer op:";
            // 
            // checkBoxXSelectOnName
            // 
            checkBoxXSelectOnName.BackColor = System.Drawing.Color.Transparent;
            checkBoxXSelectOnName.BackgroundStyle.CornerType = eCornerType.Square;
            checkBoxXSelectOnName.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            checkBoxXSelectOnName.Checked = true;
            checkBoxXSelectOnName.CheckState = CheckState.Checked;
            checkBoxXSelectOnName.CheckValue = "Y";
            checkBoxXSelectOnName.Location = new System.Drawing.Point(126, 183);
            checkBoxXSelectOnName.Name = "checkBoxXSelectOnName";
            checkBoxXSelectOnName.Size = new System.Drawing.Size(61, 23);
            checkBoxXSelectOnName.Style = eDotNetBarStyle.StyleManagerControlled;
            checkBoxXSelectOnName.TabIndex = 167;
            checkBoxXSelectOnName.Text = "Naam";
            // 
            // checkBoxXFile
            // 
            checkBoxXFile.BackColor = System.Drawing.Color.Transparent;
            checkBoxXFile.BackgroundStyle.CornerType = eCornerType.Square;
            checkBoxXFile.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            checkBoxXFile.Location = new System.Drawing.Point(193, 183);
            checkBoxXFile.Name = "checkBoxXFile";
            checkBoxXFile.Size = new System.Drawing.Size(112, 23);
            checkBoxXFile.Style = eDotNetBarStyle.StyleManagerControlled;
            checkBoxXFile.TabIndex = 168;
            checkBoxXFile.Text = "Bestandsnaam";
            // 
            // UCSourceTemplateANWB
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "UCSourceTemplateANWB";
            groupPanel1.ResumeLayout(false);
            groupPanel1.PerformLayout();
            ((ISupportInitialize)errorProvider1).EndInit();
            ResumeLayout(false);
        }
    }
}
