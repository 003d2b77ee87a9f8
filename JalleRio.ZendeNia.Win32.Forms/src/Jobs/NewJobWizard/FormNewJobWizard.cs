/*
 * Collects the settings for one new job through a five-page wizard and hands the filled
 * JobSettings back to the caller. In Wizard mode, the first Next from the welcome page builds a
 * default JobTemplate. SetControlsWithTemplate then turns it into a fresh _job, fills the
 * description and destination control, and prepares input controls for the source and execute
 * options behind two comboboxes. On Next, wizard1_WizardPageChanging validates the input control
 * held first in the current page's panel and lets it write into the shared _job through
 * GetSectionData. The source template id read after the destination page decides whether the
 * execute page is shown or skipped. Finish sets DialogResult OK before closing, and the caller
 * then reads Jobsettings and ModifyJob; any other close asks for confirmation first.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.General.Enums;
using JalleRio.ZendeNia.Lib.Job.Execution.Sources;
using JalleRio.ZendeNia.Lib.Job.JobTemplate;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using JalleRio.ZendeNia.Lib.Services;
using JalleRio.ZendeNia.Win32.Forms.Jobs.SourceTemplates;
using JalleRio.ZendeNia.Win32.Forms.Jobs.UC;

#endregion using directives

namespace JalleRio.ZendeNia.Win32.Forms.Jobs.NewJobWizard
{
    /// <summary>
    /// Besides the designer controls, the form keeps the template, the job being built, the
    /// creation mode and two tables that map each template option to its prepared input control.
    /// </summary>
    public class FormNewJobWizard : System.Windows.Forms.Form
    {
        /// <summary>
        /// Pairs a template source option with its input control. For an audio-template option the
        /// control stays null here; it is created only after the user picks a template.
        /// </summary>
        public struct SourceOptionUserControl
        {
            /// <summary>
            /// The template option this entry stands for; its Description is compared with the
            /// combobox text, and its Source and IsAudiotemplate drive what happens on selection
            /// and on Next.
            /// </summary>
            public JobTemplate.SourceOption Sourceoption;
            /// <summary>
            /// Shown in labelSourceInfo when this option is picked; a null or empty value shows a
            /// fixed placeholder text instead.
            /// </summary>
            public string Info;
            /// <summary>
            /// Prepared once in SetControlsWithTemplate and reused each time the option is picked
            /// again, so values typed into it survive switching between options.
            /// </summary>
            public IUserControlJobSettingsInput UserControlSourceOption;

            /// <summary>
            /// The arguments are stored as given, with no check.
            /// </summary>
            public SourceOptionUserControl(JobTemplate.SourceOption pSourceoption, IUserControlJobSettingsInput pUserControlSourceOption, string pInfo)
            {
                Sourceoption = pSourceoption;
                UserControlSourceOption = pUserControlSourceOption;
                Info = pInfo;
            }
        }

        /// <summary>
        /// Pairs a template execute option with its input control and info text.
        /// </summary>
        public struct ExecuteOptionUserControl
        {
            /// <summary>
            /// Supplies the Description that is matched against the combobox text when an execute
            /// option is picked.
            /// </summary>
            public JobTemplate.ExecuteOption ExecuteOption;
            public string Info;
            /// <summary>
            /// Created and prefilled in SetControlsWithTemplate; the same instance is moved into
            /// panelUCExecute whenever its option is selected.
            /// </summary>
            public IUserControlJobSettingsInput UserControlInput;

            public ExecuteOptionUserControl(JobTemplate.ExecuteOption pExecuteOption, IUserControlJobSettingsInput pUserControl, string pInfo)
            {
                Info = pInfo;
                ExecuteOption = pExecuteOption;
                UserControlInput = pUserControl;
            }
        }

        /// <summary>
        /// The combobox holds the ExecuteOption objects, and lookups compare Description with the
        /// combobox text. An option's display text must therefore equal its Description to be
        /// found.
        /// </summary>
        private Dictionary<int, ExecuteOptionUserControl> _executeucs;             // container for all execute settings
        /// <summary>
        /// Stays null until the first Next from the welcome page in Wizard mode, and
        /// ResetJobSettings sets it back to null.
        /// </summary>
        private JobTemplate _jobtemplate;
        /// <summary>
        /// Owns errorProvider1 and toolTip1, which receive it in their constructors in
        /// InitializeComponent, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Keyed by the template's source key, which is also the combobox item. Lookups compare the
        /// option's Description with the combobox text, so key and Description must agree.
        /// </summary>
        private Dictionary<string, SourceOptionUserControl> _sourceucs;
        /// <summary>
        /// The job under construction; SetControlsWithTemplate replaces it, and the page controls
        /// write into it by ref on Next, so a control may also replace the instance itself.
        /// </summary>
        private JobSettings _job;
        /// <summary>
        /// Set once in the constructor; in the shown code only the Wizard value changes behaviour,
        /// in OnLoad and in page navigation.
        /// </summary>
        private FormListJobs.NewJobMethodOptionsEnum _newjobenum;

        private DevComponents.DotNetBar.Wizard wizard1;
        private DevComponents.DotNetBar.WizardPage wizardPageWelcome;
        private Label labelWelcomeTextHeader;
        private Label labelWelcomeText;
        private DevComponents.DotNetBar.WizardPage wizardPageDescriptionSource;
        private TextBox txtDescription;
        private Label label7;
        private ComboBox ComboboxSources;
        private Label label8;
        private DevComponents.DotNetBar.WizardPage wizardPageDestionation;
        private ErrorProvider errorProvider1;
        private ToolTip toolTip1;
        private DevComponents.DotNetBar.WizardPage wizardPageExecute;
        private Label label12;
        private ComboBox comboboxExecutions;
        private Label label13;
        private DevComponents.DotNetBar.Controls.ReflectionImage reflectionImage2;
        private DevComponents.DotNetBar.LabelX lblExecuteInfo;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkboxRunManual;
        private Panel panelUCExecute;
        private Panel panelUCSource;
        private DevComponents.DotNetBar.Controls.ReflectionImage reflectionImage3;
        private DevComponents.DotNetBar.LabelX labelX1;
        private Panel panelUCDestionation;
        private Label label9;
        private DevComponents.DotNetBar.Controls.ReflectionImage reflectionImage4;
        private DevComponents.DotNetBar.LabelX labelSourceInfo;
        private DevComponents.DotNetBar.WizardPage wizardPageFinish;
        private Label label10;
        private Label label15;
        private CheckBox chkboxModifyJob;
        private Label label3;

        /// <summary>
        /// The mode decides whether leaving the welcome page builds a template and whether Back
        /// from the source page targets the welcome page explicitly.
        /// </summary>
        public FormNewJobWizard(FormListJobs.NewJobMethodOptionsEnum pNewJob)
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //

            InitializeComponent();

            _newjobenum = pNewJob;

            // The destination control is added once, here, and never removed. Later code reaches
            // it as Controls[0] and casts it to UCFunctionDestionation and
            // IUserControlJobSettingsInput, so it has to stay the panel's first control.
            panelUCDestionation.Controls.Add(new JalleRio.ZendeNia.Win32.Forms.Jobs.UC.UCFunctionDestionation());
        }

        /// <summary>
        /// Runs before the form is first shown, so the replaced welcome texts are in place when the
        /// welcome page appears.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Only Wizard mode replaces the welcome texts; other modes keep the designer text.
            if (_newjobenum == FormListJobs.NewJobMethodOptionsEnum.Wizard)
            {
                labelWelcomeTextHeader.Text = "Een nieuw opdracht invoeren";

                System.Text.StringBuilder _welcome = new System.Text.StringBuilder();
                _welcome.AppendLine("Deze wizard assisteert u met het invoeren van een nieuwe opdracht.");
                _welcome.AppendLine();
                _welcome.AppendLine("Een opdracht bestaat uit de volgende minimale gegevens:");
                _welcome.AppendLine("- een omschrijving voor de opdracht");
                _welcome.AppendLine("- een bron voor het ophalen van het audiobestand");
                _welcome.AppendLine("- een doellokatie (folder op uw computersysteem of netwerk) waar het audiobestand beland");
                _welcome.AppendLine("- en wanneer de opdracht moet worden uitgevoerd.");
                _welcome.AppendLine("Alle gegevens zullen stap-voor-stap worden gevraagd. Per item krijgt u uitleg.");
                _welcome.AppendLine();
                _welcome.AppendLine("Tenslotte, aan het einde van de wizard krijgt u de mogelijkheid om de opdracht verder te bewerken, bijvoorbeeld audiovormgeving.");

                labelWelcomeText.Text = _welcome.ToString();
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // base.OnClosing raises the Closing event before the prompt, so Closing handlers run
            // even when the user then keeps the form open.
            base.OnClosing(e);

            // None means the form is closing by some route other than Finish. The user is asked
            // first; Button2 makes No the default, and No keeps the form open.
            if (DialogResult == DialogResult.None)
            {
                // Answering Yes falls through; No cancels the close and leaves DialogResult None,
                // so the next attempt to close asks again.
                if (MessageBox.Show(this, "Wilt u echt stoppen met het toevoegen van een nieuwe opdracht?", "Bevestiging", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }

                // The caller of ShowDialog then receives Cancel rather than None.
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Hooked to the wizard-wide Next button, in addition to the per-page Next handlers.
        /// </summary>
        private void wizard1_NextButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Clears error marks from the previous attempt so corrected input no longer shows a
            // stale error.
            errorProvider1.Clear();
        }

        /// <summary>
        /// Nulling _jobtemplate makes the next Next from the welcome page build a fresh default
        /// template. _job itself is replaced when that template is applied.
        /// </summary>
        private void ResetJobSettings()
        {
            // Both option panels are emptied so no control from the old template stays as
            // Controls[0]; the destination panel is left alone because its control is created once
            // in the constructor.
            this.panelUCExecute.Controls.Clear();
            this.panelUCSource.Controls.Clear();
            this.ComboboxSources.Items.Clear();
            this.comboboxExecutions.Items.Clear();
            // The description box is emptied as well; SetControlsWithTemplate refills it from the
            // next template.
            this.txtDescription.Text = string.Empty;

            _jobtemplate = null;
        }

        /// <summary>
        /// Builds a fresh JobSettings from the current template. Each public property whose type
        /// full name is a key in the template's ISections is filled by that section's XML. The
        /// getter must return an existing section instance, because it is read in place rather than
        /// assigned.
        /// </summary>
        private void SetControlsWithTemplate()
        {
            // Without a template nothing changes; _job and both option tables keep their previous
            // contents.
            if (_jobtemplate == null)
            {
                return;
            }

            // A new instance is made on each call, so values written by the page controls for an
            // earlier template are dropped.
            _job = new JobSettings();
            // For example, a property whose type full name appears as a key in ISections gets that
            // key's XML read into the instance the property returns; properties with no matching
            // key keep whatever JobSettings gave them.
            Type _t = typeof(JobSettings);
            foreach (PropertyInfo _pt in _t.GetProperties())
            {
                if (_jobtemplate.GetTemplate.ISections.ContainsKey(_pt.PropertyType.FullName))
                {
                    JalleRio.ZendeNia.Lib.Job.Setting.Section.ISection _sectionvalue = (JalleRio.ZendeNia.Lib.Job.Setting.Section.ISection)_pt.GetValue(_job, null);
                    // ReadXml receives a navigator over the template XML and changes the section
                    // object in place, which is why no SetValue follows.
                    _sectionvalue.ReadXml(_jobtemplate.GetTemplate.ISections[_pt.PropertyType.FullName].CreateNavigator());
                }
            }

            // The template's description is used only when the section XML left the description
            // empty.
            if (_job.GeneralSection.Description == string.Empty)
            {
                _job.GeneralSection.Description = _jobtemplate.GetTemplate.Description;
            }

            // The text box therefore shows the template description only when the section XML gave
            // none.
            this.txtDescription.Text = _job.GeneralSection.Description;
            ((IUserControlJobSettingsInput)this.panelUCDestionation.Controls[0]).SetControlsWithSection(_job);

            // source options
            ComboboxSources.Items.Clear();
            // Rebuilt on every call, so option controls prepared for an earlier template can no
            // longer be reached from the combobox.
            _sourceucs = new Dictionary<string, SourceOptionUserControl>();
            foreach (KeyValuePair<string, JobTemplate.SourceOption> sourcedescription in _jobtemplate.GetTemplate.SourceOptions)
            {
                // Stays null for an audio-template option; the three null checks below then skip
                // all preparation for it.
                IUserControlJobSettingsInput _ucsource = null;

                // create usercontrol only if the source option is not the audio template source. it must be loaded first...
                if (!sourcedescription.Value.IsAudiotemplate)
                {
                    // The same Type.GetType rule applies to the source control's type name.
                    _ucsource = (IUserControlJobSettingsInput)Activator.CreateInstance(Type.GetType(sourcedescription.Value.TypeInputUserControl));
                }

                // Preparation runs in the order section data, hidden controls, label texts; each
                // step runs only when the template supplies its list.
                if (_ucsource != null && sourcedescription.Value.ISectionData != null)
                {
                    _ucsource.SetControlsWithSection(sourcedescription.Value.ISectionData.ToArray());
                }

                if (_ucsource != null && sourcedescription.Value.HideControls != null)
                {
                    _ucsource.HideControls(sourcedescription.Value.HideControls);
                }

                if (_ucsource != null && sourcedescription.Value.ChangeTextLabels != null)
                {
                    _ucsource.ChangeLabels(sourcedescription.Value.ChangeTextLabels);
                }

                // The option is stored under its template key, and that same key is the text shown
                // in ComboboxSources.
                _sourceucs.Add(sourcedescription.Key, new SourceOptionUserControl(sourcedescription.Value, _ucsource, sourcedescription.Value.Info));
                ComboboxSources.Items.Add(sourcedescription.Key);
            }

            // With a single option it is preselected. Setting SelectedIndex fires
            // SelectedIndexChanged, which for an audio-template option opens its dialogs at once.
            if (_sourceucs.Count == 1)
            {
                // With zero or several options nothing is selected and the user must choose; Next
                // then reports a missing source.
                this.ComboboxSources.SelectedIndex = 0;
            }

            // execute options
            comboboxExecutions.Items.Clear();
            // Keyed by the template's own integer key; the combobox items are the option objects,
            // not these keys.
            _executeucs = new Dictionary<int, ExecuteOptionUserControl>();
            // Unlike source options, every execute option gets its control right away.
            foreach (KeyValuePair<int, JobTemplate.ExecuteOption> kv in _jobtemplate.GetTemplate.ExecuteOptions)
            {
                // workaround to prevent switching to the xml run option when it is not available in freeware
                if (ApplicationConfiguration.RunningEdition == EditionsEnum.Freeware && kv.Value.TypeInputUserControl == typeof(JalleRio.ZendeNia.Win32.Forms.Jobs.UC.UCFunctionRunXml).FullName)
                {
                    // The type name is changed on the template's option object itself.
                    // ExecuteOption must be a class for this to compile, so the change stays in
                    // _jobtemplate for later use.
                    kv.Value.TypeInputUserControl = typeof(UCFunctionRunXmlFreeware).FullName;
                }
                // Type.GetType resolves a plain full name only in the calling assembly or
                // mscorlib. For any other assembly the stored name must be assembly-qualified,
                // otherwise CreateInstance gets null and throws.
                IUserControlJobSettingsInput _ucexecute = (IUserControlJobSettingsInput)Activator.CreateInstance(Type.GetType(kv.Value.TypeInputUserControl));
                // Same preparation order as for sources; the control is never null here, since
                // CreateInstance returns an instance or throws.
                if (kv.Value.ISectionData != null)
                {
                    _ucexecute.SetControlsWithSection(kv.Value.ISectionData.ToArray());
                }

                if (kv.Value.HideControls != null)
                {
                    _ucexecute.HideControls(kv.Value.HideControls);
                }

                if (kv.Value.ChangeTextLabels != null)
                {
                    _ucexecute.ChangeLabels(kv.Value.ChangeTextLabels);
                }

                // The Info text is copied into the entry and shown by
                // comboboxExecutions_SelectedIndexChanged.
                _executeucs.Add(kv.Key, new ExecuteOptionUserControl(kv.Value, _ucexecute, kv.Value.Info));
                // The item's display text comes from the option object itself, and lookups compare
                // that text with Description.
                comboboxExecutions.Items.Add(kv.Value);
            }

            if (_executeucs.Count == 1)
            {
                // Setting the index raises SelectedIndexChanged, which moves the only control into
                // panelUCExecute and shows its info.
                comboboxExecutions.SelectedIndex = 0;
            }

            // Refreshes the source panel for the current selection even when no change event
            // fired. It returns early when nothing is selected.
            ComboboxSources_SelectedIndexChanged(this, null);
        }

        /// <summary>
        /// Enables Next on the welcome page and drops the current template, so the following Next
        /// from the welcome page in Wizard mode builds a new one.
        /// </summary>
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            wizardPageWelcome.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.True;
            ResetJobSettings();
        }

        /// <summary>
        /// Same reset as radioButton3_CheckedChanged.
        /// </summary>
        private void rbPage1Template_CheckedChanged(object sender, EventArgs e)
        {
            wizardPageWelcome.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.True;
            ResetJobSettings();
        }

        /// <summary>
        /// Same reset as radioButton3_CheckedChanged.
        /// </summary>
        private void rbPage1ByCode_CheckedChanged(object sender, EventArgs e)
        {
            wizardPageWelcome.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.True;
            ResetJobSettings();
        }

        /// <summary>
        /// Only some keys input
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtDescription_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Handled true drops the key; only keys accepted by CheckDescriptionInput are let
            // through. Length is capped by MaxLength 25 in the designer.
            e.Handled = true;
            // Accepted keys return at once, so the tooltip below appears only for rejected keys.
            if (UCFunctionsGeneral.CheckDescriptionInput(e.KeyChar))
            {
                e.Handled = false;
                return;
            }

            e.Handled = true;
            //Setting up the ToolTip 
            toolTip1.InitialDelay = 500;
            // The tooltip settings are applied again on every rejected key; the delays are in
            // milliseconds, so 5000 keeps the balloon up for five seconds.
            toolTip1.ReshowDelay = 100;
            toolTip1.AutoPopDelay = 5000;
            toolTip1.UseAnimation = true;
            toolTip1.UseFading = true;
            toolTip1.IsBalloon = true;
            toolTip1.ToolTipIcon = ToolTipIcon.Info;
            toolTip1.ToolTipTitle = "Let op!";

            //Set up the Tip for the Textbox using the Show method with the targeted control.  
            toolTip1.Show("Alleen alphanumerieke karakters zijn toegestaan (a-z, 0-9).", this.txtDescription);
        }

        /// <summary>
        /// A source is selected.
        /// If standard xml then the ui of that source must be selected.
        /// If xml template is source the a select form see shows 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboboxSources_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With a DropDownList, empty text means no selection, which includes the state right
            // after the items are cleared.
            if (this.ComboboxSources.Text == string.Empty)
            {
                return;
            }

            // If no description matches, _tt keeps its default value. If several options share a
            // description, the last one wins.
            SourceOptionUserControl _tt = new SourceOptionUserControl();
            // Every entry is checked; the loop does not stop at the first match.
            foreach (KeyValuePair<string, SourceOptionUserControl> _kv in _sourceucs)
            {
                if (_kv.Value.Sourceoption.Description.Equals(this.ComboboxSources.Text))
                {
                    _tt = _kv.Value;
                }
            }

            // An audio-template option has no prepared control, so its control is made here from
            // the template the user picks.
            if (_tt.Sourceoption.IsAudiotemplate)
            {
                // Sources are fetched before the picker opens only when SourcesMustLoad. On
                // failure, Next is disabled and the panel emptied, so no stale control is
                // validated or read.
                if (SourcesTemplates.SourcesMustLoad)
                {
                    // The services dialog runs modally; afterwards its Success and ErrorMessage,
                    // together with SourcesTemplates.AvailableSources, report the outcome.
                    using (FormGetDataFromServicesPoint _f = new FormGetDataFromServicesPoint())
                    {
                        // send message: get sources from internet
                        _f.StartPosition = FormStartPosition.CenterParent;
                        _f.ShowDialog(this);
                        if (_f.Success == false)
                        {
                            DevComponents.DotNetBar.MessageBoxEx.Show(this, _f.ErrorMessage, "Fout", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.wizardPageDescriptionSource.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
                            panelUCSource.Controls.Clear();
                            return;
                        }

                        // A successful fetch can still return no sources, and this case is handled
                        // like a failure.
                        if (SourcesTemplates.AvailableSources.Count == 0)
                        {
                            DevComponents.DotNetBar.MessageBoxEx.Show(this, "Er zijn geen beschikbare audioleveranciers beschikbaar.", "Geen audioleveranciers.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.wizardPageDescriptionSource.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
                            panelUCSource.Controls.Clear();
                            return;
                        }
                    }
                }

                // The template picker opens only when a source list exists; with a null list the
                // panel and Next state stay as they were.
                if (SourcesTemplates.AvailableSources != null)
                {
                    // The picker opens on every selection of the audio-template option, so picking
                    // it again replaces or removes the control made last time.
                    using (FormSelectAudioTemplate _f = new FormSelectAudioTemplate())
                    {
                        _f.StartPosition = FormStartPosition.CenterParent;
                        _f.ShowDialog(this);
                        // Both an OK result and a chosen source type are needed; closing the
                        // picker any other way empties the panel and disables Next.
                        if (_f.DialogResult == DialogResult.OK && _f.SelectedSourceType != null)
                        {
                            // The panel is cleared before adding so the new control is
                            // Controls[0], which validation and GetSectionData read later.
                            panelUCSource.Controls.Clear();
                            // The control type comes from the picked source's ClassDefinitionUser
                            // and is resolved by Type.GetType under the same full-name rule as the
                            // template controls.
                            IUserControlJobSettingsInput _uc = (IUserControlJobSettingsInput)Activator.CreateInstance(Type.GetType(_f.SelectedSourceType.ClassDefinitionUser));
                            // A control made from a picked template has no template section data,
                            // so it is initialised for a new job instead.
                            _uc.InitControlsForNewJob();

                            // The cast requires the created type to be a UserControl as well as an
                            // IUserControlJobSettingsInput.
                            panelUCSource.Controls.Add((UserControl)_uc);

                            wizardPageDescriptionSource.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.True;
                        }
                        else
                        {
                            wizardPageDescriptionSource.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
                            panelUCSource.Controls.Clear();
                        }
                    }
                }
            }
            else
            {
                // For a normal option the prepared control is moved into the panel, so switching
                // back and forth keeps its contents.
                this.panelUCSource.Controls.Clear();
                this.panelUCSource.Controls.Add((UserControl)_tt.UserControlSourceOption);

                // Informatie over bron toevoegen
                if (!string.IsNullOrEmpty(_tt.Info))
                {
                    this.labelSourceInfo.Text = _tt.Info;
                }
                else
                {
                    this.labelSourceInfo.Text = "(geen informatie beschikbaar)";
                }

                // Next is re-enabled here, undoing a disable left behind by an earlier failed
                // audio-template attempt.
                wizardPageDescriptionSource.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.True;
            }
        }

        /// <summary>
        /// Page button handlers with no body; the checks for leaving each page run in
        /// wizard1_WizardPageChanging.
        /// </summary>
        private void wizardPageDescriptionSource_NextButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void wizardPageDescriptionSource_BackButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void wizardPageDestionation_NextButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void wizardPageDestionation_BackButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Runs on every selection change, including the one made in SetControlsWithTemplate when
        /// there is a single option.
        /// </summary>
        private void comboboxExecutions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing first keeps at most one execute control in the panel, the one read as
            // Controls[0] on Next.
            this.panelUCExecute.Controls.Clear();
            // If no option matches the text, the panel stays empty and the info label keeps its
            // previous text.
            foreach (KeyValuePair<int, ExecuteOptionUserControl> kv in _executeucs)
            {
                if (kv.Value.ExecuteOption.Description.Equals(this.comboboxExecutions.Text))
                {
                    // When several options share a description, each match is added in turn, and
                    // Controls[0] is then the first one added.
                    this.panelUCExecute.Controls.Add((UserControl)kv.Value.UserControlInput);
                    this.lblExecuteInfo.Text = kv.Value.Info;
                }
            }
        }

        private void wizardPageExecute_BackButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void wizardPageExecute_NextButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        // start handmatig, toon beschrijving
        private void chkboxRunManual_CheckedChanged(object sender, EventArgs e)
        {
            // Manual run disables the picker and its control, since neither is read on Next when
            // checked.
            this.comboboxExecutions.Enabled = !chkboxRunManual.Checked;
            this.panelUCExecute.Enabled = !chkboxRunManual.Checked;

            if (chkboxRunManual.Checked == true)
            {
                // The manual text replaces the option's info; unchecking the box brings the
                // option's text back.
                this.lblExecuteInfo.Text = "De opdracht wordt niet automatisch uitgevoerd." + Environment.NewLine + Environment.NewLine + "Deze opdracht kunt u dan starten via het menu.";
            }
            else
            {
                // Unchecking restores the info text of the selected execute option, if any.
                if (comboboxExecutions.SelectedIndex > -1)
                {
                    // Uses the same Description match as comboboxExecutions_SelectedIndexChanged,
                    // looked up again rather than cached.
                    foreach (KeyValuePair<int, ExecuteOptionUserControl> kv in _executeucs)
                    {
                        if (kv.Value.ExecuteOption.Description.Equals(this.comboboxExecutions.Text))
                        {
                            this.lblExecuteInfo.Text = kv.Value.Info;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs from the Finish button; by then _job holds everything written by the earlier pages.
        /// </summary>
        private void wizard1_FinishButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // DialogResult is set before Close so that OnClosing sees OK and skips the stop
            // confirmation.
            DialogResult = DialogResult.OK;
            // Close runs OnClosing, which leaves DialogResult OK untouched because it is not None.
            Close();
        }

        /// <summary>
        /// Read by the caller after the dialog returns OK.
        /// </summary>
        public bool ModifyJob
        {
            // Reflects the finish page checkbox, which starts unchecked.
            get
            {
                return chkboxModifyJob.Checked;
            }
        }

        /// <summary>
        /// Null until a template has been applied on leaving the welcome page.
        /// </summary>
        public JobSettings Jobsettings
        {
            get
            {
                // Returns the same instance the page controls wrote into, not a copy.
                return _job;
            }
        }

        /// <summary>
        /// All page navigation is decided here. A branch that sets e.NewPage overrides the wizard's
        /// page order, and e.Cancel keeps the user on the current page. Page order is welcome,
        /// description/source, destination, execute, finish.
        /// </summary>
        private void wizard1_WizardPageChanging(object sender, DevComponents.DotNetBar.WizardCancelPageChangeEventArgs e)
        {
            // The template is built only on the first Next from the welcome page in Wizard mode.
            // Going back and forward again keeps it, together with whatever the user already
            // entered.
            if (e.PageChangeSource == DevComponents.DotNetBar.eWizardPageChangeSource.NextButton && e.OldPage == wizardPageWelcome)
            {
                // In other modes this branch sets nothing, so the wizard's default order applies
                // and no template is built here.
                if (_newjobenum == FormListJobs.NewJobMethodOptionsEnum.Wizard)
                {
                    // if no template yet then select default template
                    if (_jobtemplate == null)
                    {
                        // Builds the default template and applies it at once, so the source and
                        // execute comboboxes are filled before the source page shows.
                        _jobtemplate = new JobTemplate(true);
                        SetControlsWithTemplate();
                    }
                    e.NewPage = wizardPageDescriptionSource;
                }
            }

            if (e.OldPage == wizardPageDescriptionSource)
            {
                // stuff to do when going to next page
                if (e.PageChangeSource == DevComponents.DotNetBar.eWizardPageChangeSource.NextButton)
                {
                    // These checks stop at the first failure. The source control's own validation
                    // runs only once description, uniqueness and source selection have passed.
                    if (this.txtDescription.Text == string.Empty)
                    {
                        // The error mark sits on the description box; wizard1_NextButtonClick
                        // clears it on a later Next.
                        this.errorProvider1.SetError(this.txtDescription, "Voer hier een omschrijving voor de opdracht in.");
                        e.Cancel = true;
                    }
                    else if (JobAdmin.DefaultInstance.JobExist(this.txtDescription.Text))
                    {
                        // A description already used by a stored job stops here with both a
                        // message box and an error mark.
                        MessageBox.Show(this, string.Format("Opdracht omschrijving '{0}' is al reeds bekend bij een ander opdracht." + Environment.NewLine + Environment.NewLine + "U moet deze opdracht een andere omschrijving geven.", this.txtDescription.Text), "Fout", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.errorProvider1.SetError(this.txtDescription, "Opdracht omschrijving is al reeds bekend.");
                        e.Cancel = true;
                    }
                    else if (this.ComboboxSources.SelectedIndex == -1)
                    {
                        // This branch is reached when the list is empty, or when several sources
                        // were offered and none was picked.
                        this.errorProvider1.SetError(this.ComboboxSources, "Selecteer een bron.");
                        e.Cancel = true;
                    }
                    else
                    {
                        // Controls[0] must exist here; a failed or cancelled audio-template pick
                        // leaves the panel empty, but it also disables Next.
                        if (!((UserControl)this.panelUCSource.Controls[0]).ValidateChildren())
                        {
                            e.Cancel = true;
                        }
                    }

                    // The source control writes its section data into _job first. Source and
                    // Description are set afterwards, so they override anything the control wrote
                    // for them.
                    if (!e.Cancel)
                    {
                        // The lookup repeats the Description match used on selection, because the
                        // combobox stores only the key.
                        SourceOptionUserControl _tt = new SourceOptionUserControl();
                        foreach (KeyValuePair<string, SourceOptionUserControl> _kv in _sourceucs)
                        {
                            if (_kv.Value.Sourceoption.Description.Equals(this.ComboboxSources.Text))
                            {
                                _tt = _kv.Value;
                            }
                        }

                        ((IUserControlJobSettingsInput)this.panelUCSource.Controls[0]).GetSectionData(ref _job);
                        // Source comes from the template option, not from the control.
                        _job.SourceSection.Source = _tt.Sourceoption.Source;
                        _job.GeneralSection.Description = this.txtDescription.Text;

                        e.NewPage = wizardPageDestionation;
                    }
                }

                // stuff to do when going back to previous page
                if (e.PageChangeSource == DevComponents.DotNetBar.eWizardPageChangeSource.BackButton)
                {
                    // Back returns to the welcome page explicitly only in Wizard mode.
                    if (_newjobenum == FormListJobs.NewJobMethodOptionsEnum.Wizard)
                    {
                        e.NewPage = wizardPageWelcome;
                    }
                }
            }

            // Uses the same pattern as the source page: Next validates and reads the control, and
            // Back returns to the previous page.
            if (e.OldPage == wizardPageDestionation)
            {
                // going to next page
                if (e.PageChangeSource == DevComponents.DotNetBar.eWizardPageChangeSource.NextButton)
                {
                    // Both checks always run, so a missing destination and the control's own
                    // validation errors can be shown together.
                    if (((UCFunctionDestionation)this.panelUCDestionation.Controls[0]).DestionationDirectory.Count == 0)
                    {
                        // A count of 0 means no destination folder was entered in the destination
                        // control.
                        MessageBox.Show(this, "U moet minimaal één doellokatie opgeven voor het audiobestand.", "Fout", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        e.Cancel = true;
                    }

                    // The same control is cast to UserControl for validation and to
                    // IUserControlJobSettingsInput for reading, so it must be both.
                    UserControl _uc = (UserControl)this.panelUCDestionation.Controls[0];
                    if (!_uc.ValidateChildren())
                    {
                        e.Cancel = true;
                    }

                    if (!e.Cancel)
                    {
                        ((IUserControlJobSettingsInput)_uc).GetSectionData(ref _job);
                        // swich to certain execute settings if this is decided by source type

                        if (_job.SourceSection.TemplateId == ANPPlatform.ANWB_TEMPLATEID)
                        {
                            // For example, a source control that wrote the first listed template
                            // id into SourceSection fixes ExecutionMethod to that template's value
                            // and jumps to the finish page, skipping the execute page; any other
                            // id, including none written, shows the execute page.
                            _job.ExecutionSection.ExecutionMethod = ExecutionEnum.ANWB;
                            e.NewPage = wizardPageFinish;
                        }
                        else if (_job.SourceSection.TemplateId == ANPPlatform.ANP_TEMPLATEID)
                        {
                            _job.ExecutionSection.ExecutionMethod = ExecutionEnum.ANP;
                            e.NewPage = wizardPageFinish;
                        }
                        else if (_job.SourceSection.TemplateId == DATFilesProcess.DATFILES_TEMPLATEID)
                        {
                            _job.ExecutionSection.ExecutionMethod = ExecutionEnum.DATFiles;
                            e.NewPage = wizardPageFinish;
                        }
                        else
                        {
                            e.NewPage = wizardPageExecute;
                        }
                    }
                }

                // going back to previous page
                if (e.PageChangeSource == DevComponents.DotNetBar.eWizardPageChangeSource.BackButton)
                {
                    // Back goes to the source page with all earlier input still in place, because
                    // nothing here clears the panels or _job.
                    e.NewPage = wizardPageDescriptionSource;
                }
            }

            if (e.OldPage == wizardPageExecute)
            {
                // stuff to do when going to next page
                if (e.PageChangeSource == DevComponents.DotNetBar.eWizardPageChangeSource.NextButton)
                {
                    // Manual run leaves e.NewPage alone; finish is the next page in order anyway.
                    // The execute control is then not read, so whatever it holds does not reach
                    // the job.
                    if (chkboxRunManual.Checked)
                    {
                        // Only the method is set; any execute data an earlier pass wrote into _job
                        // stays in place.
                        _job.ExecutionSection.ExecutionMethod = ExecutionEnum.Manual;
                    }
                    else if (comboboxExecutions.SelectedIndex == -1)
                    {
                        this.errorProvider1.SetError(this.comboboxExecutions, "Selecteer een methode voor het wanneer uitvoeren.");
                        e.Cancel = true;
                    }
                    else
                    {
                        // An execute control is present whenever an option is selected and its
                        // Description matches the display text, because the combobox handler puts
                        // it there.
                        UserControl _ucexecute = (UserControl)this.panelUCExecute.Controls[0];
                        if (!_ucexecute.ValidateChildren())
                        {
                            e.Cancel = true;
                        }
                        else
                        {
                            ((IUserControlJobSettingsInput)_ucexecute).GetSectionData(ref _job);
                            e.NewPage = wizardPageFinish;
                        }
                    }
                }

                // stuff to do when going back to previous page
                if (e.PageChangeSource == DevComponents.DotNetBar.eWizardPageChangeSource.BackButton)
                {
                    // Back from the execute page always targets the destination page.
                    e.NewPage = wizardPageDestionation;
                }
            }
        }

        /// <summary>
        /// Disposes the components container first and then the controls through base.Dispose.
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
        /// Builds the layout and wires the wizard-wide Next, Finish and page-changing events, each
        /// page's button events, KeyPress on txtDescription, SelectedIndexChanged on both
        /// comboboxes and CheckedChanged on chkboxRunManual.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNewJobWizard));
            this.wizard1 = new DevComponents.DotNetBar.Wizard();
            this.wizardPageWelcome = new DevComponents.DotNetBar.WizardPage();
            this.label3 = new System.Windows.Forms.Label();
            this.labelWelcomeTextHeader = new System.Windows.Forms.Label();
            this.labelWelcomeText = new System.Windows.Forms.Label();
            this.wizardPageDescriptionSource = new DevComponents.DotNetBar.WizardPage();
            this.reflectionImage4 = new DevComponents.DotNetBar.Controls.ReflectionImage();
            this.labelSourceInfo = new DevComponents.DotNetBar.LabelX();
            this.panelUCSource = new System.Windows.Forms.Panel();
            this.ComboboxSources = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.wizardPageDestionation = new DevComponents.DotNetBar.WizardPage();
            this.label9 = new System.Windows.Forms.Label();
            this.reflectionImage3 = new DevComponents.DotNetBar.Controls.ReflectionImage();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.panelUCDestionation = new System.Windows.Forms.Panel();
            this.wizardPageExecute = new DevComponents.DotNetBar.WizardPage();
            this.panelUCExecute = new System.Windows.Forms.Panel();
            this.chkboxRunManual = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.reflectionImage2 = new DevComponents.DotNetBar.Controls.ReflectionImage();
            this.lblExecuteInfo = new DevComponents.DotNetBar.LabelX();
            this.label13 = new System.Windows.Forms.Label();
            this.comboboxExecutions = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.wizardPageFinish = new DevComponents.DotNetBar.WizardPage();
            this.chkboxModifyJob = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.wizard1.SuspendLayout();
            this.wizardPageWelcome.SuspendLayout();
            this.wizardPageDescriptionSource.SuspendLayout();
            this.wizardPageDestionation.SuspendLayout();
            this.wizardPageExecute.SuspendLayout();
            this.wizardPageFinish.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.BackButtonText = "< Terug";
            this.wizard1.BackColor = System.Drawing.SystemColors.Control;
            this.wizard1.CancelButtonText = "Annuleer";
            this.wizard1.Cursor = System.Windows.Forms.Cursors.Default;
            this.wizard1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizard1.FinishButtonTabIndex = 3;
            this.wizard1.FinishButtonText = "Gereed";
            this.wizard1.FooterStyle.BackColor = System.Drawing.SystemColors.Control;
            this.wizard1.FooterStyle.BackColorGradientAngle = 90;
            this.wizard1.FooterStyle.BorderBottomWidth = 1;
            this.wizard1.FooterStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizard1.FooterStyle.BorderLeftWidth = 1;
            this.wizard1.FooterStyle.BorderRightWidth = 1;
            this.wizard1.FooterStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.wizard1.FooterStyle.BorderTopColor = System.Drawing.SystemColors.Control;
            this.wizard1.FooterStyle.BorderTopWidth = 1;
            this.wizard1.FooterStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizard1.FooterStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.wizard1.FooterStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.wizard1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.wizard1.HeaderCaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizard1.HeaderDescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizard1.HeaderDescriptionIndent = 16;
            this.wizard1.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.wizard1.HeaderStyle.BackColorGradientAngle = 90;
            this.wizard1.HeaderStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.wizard1.HeaderStyle.BorderBottomWidth = 1;
            this.wizard1.HeaderStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizard1.HeaderStyle.BorderLeftWidth = 1;
            this.wizard1.HeaderStyle.BorderRightWidth = 1;
            this.wizard1.HeaderStyle.BorderTopWidth = 1;
            this.wizard1.HeaderStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizard1.HeaderStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.wizard1.HeaderStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.wizard1.HelpButtonVisible = false;
            this.wizard1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.NextButtonText = "Volgende >";
            this.wizard1.Size = new System.Drawing.Size(998, 617);
            this.wizard1.TabIndex = 0;
            this.wizard1.WizardPages.AddRange(new DevComponents.DotNetBar.WizardPage[] {
            this.wizardPageWelcome,
            this.wizardPageDescriptionSource,
            this.wizardPageDestionation,
            this.wizardPageExecute,
            this.wizardPageFinish});
            this.wizard1.NextButtonClick += new System.ComponentModel.CancelEventHandler(this.wizard1_NextButtonClick);
            this.wizard1.FinishButtonClick += new System.ComponentModel.CancelEventHandler(this.wizard1_FinishButtonClick);
            this.wizard1.WizardPageChanging += new DevComponents.DotNetBar.WizardCancelPageChangeEventHandler(this.wizard1_WizardPageChanging);
            // 
            // wizardPageWelcome
            // 
            this.wizardPageWelcome.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardPageWelcome.BackColor = System.Drawing.Color.White;
            this.wizardPageWelcome.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.wizardPageWelcome.Controls.Add(this.label3);
            this.wizardPageWelcome.Controls.Add(this.labelWelcomeTextHeader);
            this.wizardPageWelcome.Controls.Add(this.labelWelcomeText);
            this.wizardPageWelcome.InteriorPage = false;
            this.wizardPageWelcome.Location = new System.Drawing.Point(0, 0);
            this.wizardPageWelcome.Name = "wizardPageWelcome";
            this.wizardPageWelcome.Size = new System.Drawing.Size(998, 571);
            this.wizardPageWelcome.Style.BackColor = System.Drawing.Color.White;
            this.wizardPageWelcome.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("wizardPageWelcome.Style.BackgroundImage")));
            this.wizardPageWelcome.Style.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.TopLeft;
            this.wizardPageWelcome.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageWelcome.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageWelcome.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageWelcome.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(213, 545);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(773, 16);
            this.label3.TabIndex = 114;
            this.label3.Text = "Klik op 'Volgende >' om verder te gaan...";
            // 
            // labelWelcomeTextHeader
            // 
            this.labelWelcomeTextHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWelcomeTextHeader.BackColor = System.Drawing.Color.Transparent;
            this.labelWelcomeTextHeader.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWelcomeTextHeader.Location = new System.Drawing.Point(210, 18);
            this.labelWelcomeTextHeader.Name = "labelWelcomeTextHeader";
            this.labelWelcomeTextHeader.Size = new System.Drawing.Size(774, 66);
            this.labelWelcomeTextHeader.TabIndex = 0;
            this.labelWelcomeTextHeader.Text = "Nieuw opdracht wizard.\r\n";
            // 
            // labelWelcomeText
            // 
            this.labelWelcomeText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWelcomeText.BackColor = System.Drawing.Color.Transparent;
            this.labelWelcomeText.Location = new System.Drawing.Point(210, 93);
            this.labelWelcomeText.Name = "labelWelcomeText";
            this.labelWelcomeText.Size = new System.Drawing.Size(773, 115);
            this.labelWelcomeText.TabIndex = 1;
            this.labelWelcomeText.Text = "Welkom\r\n\r\n";
            // 
            // wizardPageDescriptionSource
            // 
            this.wizardPageDescriptionSource.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardPageDescriptionSource.Controls.Add(this.reflectionImage4);
            this.wizardPageDescriptionSource.Controls.Add(this.labelSourceInfo);
            this.wizardPageDescriptionSource.Controls.Add(this.panelUCSource);
            this.wizardPageDescriptionSource.Controls.Add(this.ComboboxSources);
            this.wizardPageDescriptionSource.Controls.Add(this.label8);
            this.wizardPageDescriptionSource.Controls.Add(this.txtDescription);
            this.wizardPageDescriptionSource.Controls.Add(this.label7);
            this.wizardPageDescriptionSource.Location = new System.Drawing.Point(7, 72);
            this.wizardPageDescriptionSource.Name = "wizardPageDescriptionSource";
            this.wizardPageDescriptionSource.PageTitle = "Omschrijving en bron";
            this.wizardPageDescriptionSource.Size = new System.Drawing.Size(984, 487);
            this.wizardPageDescriptionSource.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageDescriptionSource.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageDescriptionSource.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageDescriptionSource.TabIndex = 9;
            this.wizardPageDescriptionSource.BackButtonClick += new System.ComponentModel.CancelEventHandler(this.wizardPageDescriptionSource_BackButtonClick);
            this.wizardPageDescriptionSource.NextButtonClick += new System.ComponentModel.CancelEventHandler(this.wizardPageDescriptionSource_NextButtonClick);
            // 
            // reflectionImage4
            // 
            this.reflectionImage4.BackColor = System.Drawing.Color.Transparent;
            this.reflectionImage4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.reflectionImage4.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.reflectionImage4.Image = global::JalleRio.ZendeNia.Win32.Properties.Resources.Info;
            this.reflectionImage4.Location = new System.Drawing.Point(62, 101);
            this.reflectionImage4.Name = "reflectionImage4";
            this.reflectionImage4.Size = new System.Drawing.Size(36, 71);
            this.reflectionImage4.TabIndex = 117;
            // 
            // labelSourceInfo
            // 
            this.labelSourceInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.labelSourceInfo.AntiAlias = false;
            this.labelSourceInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSourceInfo.ForeColor = System.Drawing.Color.Black;
            this.labelSourceInfo.Location = new System.Drawing.Point(104, 111);
            this.labelSourceInfo.Name = "labelSourceInfo";
            this.labelSourceInfo.Size = new System.Drawing.Size(311, 373);
            this.labelSourceInfo.TabIndex = 116;
            this.labelSourceInfo.Text = "Selecteer een bron en voer de benodigde gegevens in.";
            this.labelSourceInfo.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelSourceInfo.WordWrap = true;
            // 
            // panelUCSource
            // 
            this.panelUCSource.Location = new System.Drawing.Point(443, 0);
            this.panelUCSource.Name = "panelUCSource";
            this.panelUCSource.Size = new System.Drawing.Size(480, 485);
            this.panelUCSource.TabIndex = 113;
            // 
            // ComboboxSources
            // 
            this.ComboboxSources.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboboxSources.FormattingEnabled = true;
            this.ComboboxSources.Location = new System.Drawing.Point(64, 70);
            this.ComboboxSources.Name = "ComboboxSources";
            this.ComboboxSources.Size = new System.Drawing.Size(361, 21);
            this.ComboboxSources.TabIndex = 3;
            this.ComboboxSources.SelectedIndexChanged += new System.EventHandler(this.ComboboxSources_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(61, 55);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Selecteer een bron:";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(64, 15);
            this.txtDescription.MaxLength = 25;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(361, 20);
            this.txtDescription.TabIndex = 1;
            this.txtDescription.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDescription_KeyPress);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(61, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(208, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Omschrijving opdracht (max. 25 karakters).";
            // 
            // wizardPageDestionation
            // 
            this.wizardPageDestionation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardPageDestionation.Controls.Add(this.label9);
            this.wizardPageDestionation.Controls.Add(this.reflectionImage3);
            this.wizardPageDestionation.Controls.Add(this.labelX1);
            this.wizardPageDestionation.Controls.Add(this.panelUCDestionation);
            this.wizardPageDestionation.Location = new System.Drawing.Point(7, 72);
            this.wizardPageDestionation.Name = "wizardPageDestionation";
            this.wizardPageDestionation.PageTitle = "Doel lokaties";
            this.wizardPageDestionation.Size = new System.Drawing.Size(984, 487);
            this.wizardPageDestionation.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageDestionation.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageDestionation.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageDestionation.TabIndex = 10;
            this.wizardPageDestionation.BackButtonClick += new System.ComponentModel.CancelEventHandler(this.wizardPageDestionation_BackButtonClick);
            this.wizardPageDestionation.NextButtonClick += new System.ComponentModel.CancelEventHandler(this.wizardPageDestionation_NextButtonClick);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(66, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(337, 16);
            this.label9.TabIndex = 116;
            this.label9.Text = "Waar moet het audiobestand naar toe worden gekopieerd?";
            // 
            // reflectionImage3
            // 
            this.reflectionImage3.BackColor = System.Drawing.Color.Transparent;
            this.reflectionImage3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.reflectionImage3.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.reflectionImage3.Image = global::JalleRio.ZendeNia.Win32.Properties.Resources.Info;
            this.reflectionImage3.Location = new System.Drawing.Point(69, 28);
            this.reflectionImage3.Name = "reflectionImage3";
            this.reflectionImage3.Size = new System.Drawing.Size(36, 71);
            this.reflectionImage3.TabIndex = 115;
            // 
            // labelX1
            // 
            this.labelX1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.labelX1.AntiAlias = false;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.ForeColor = System.Drawing.Color.Black;
            this.labelX1.Location = new System.Drawing.Point(124, 35);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(311, 401);
            this.labelX1.TabIndex = 114;
            this.labelX1.Text = resources.GetString("labelX1.Text");
            this.labelX1.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelX1.WordWrap = true;
            // 
            // panelUCDestionation
            // 
            this.panelUCDestionation.Location = new System.Drawing.Point(441, 0);
            this.panelUCDestionation.Name = "panelUCDestionation";
            this.panelUCDestionation.Size = new System.Drawing.Size(480, 485);
            this.panelUCDestionation.TabIndex = 113;
            // 
            // wizardPageExecute
            // 
            this.wizardPageExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardPageExecute.Controls.Add(this.panelUCExecute);
            this.wizardPageExecute.Controls.Add(this.chkboxRunManual);
            this.wizardPageExecute.Controls.Add(this.reflectionImage2);
            this.wizardPageExecute.Controls.Add(this.lblExecuteInfo);
            this.wizardPageExecute.Controls.Add(this.label13);
            this.wizardPageExecute.Controls.Add(this.comboboxExecutions);
            this.wizardPageExecute.Controls.Add(this.label12);
            this.wizardPageExecute.Location = new System.Drawing.Point(7, 72);
            this.wizardPageExecute.Name = "wizardPageExecute";
            this.wizardPageExecute.PageTitle = "Wanneer uitvoeren";
            this.wizardPageExecute.Size = new System.Drawing.Size(984, 487);
            this.wizardPageExecute.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageExecute.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageExecute.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageExecute.TabIndex = 11;
            this.wizardPageExecute.BackButtonClick += new System.ComponentModel.CancelEventHandler(this.wizardPageExecute_BackButtonClick);
            this.wizardPageExecute.NextButtonClick += new System.ComponentModel.CancelEventHandler(this.wizardPageExecute_NextButtonClick);
            // 
            // panelUCExecute
            // 
            this.panelUCExecute.Location = new System.Drawing.Point(441, 0);
            this.panelUCExecute.Name = "panelUCExecute";
            this.panelUCExecute.Size = new System.Drawing.Size(480, 485);
            this.panelUCExecute.TabIndex = 112;
            // 
            // chkboxRunManual
            // 
            this.chkboxRunManual.AntiAlias = false;
            this.chkboxRunManual.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkboxRunManual.Location = new System.Drawing.Point(71, 71);
            this.chkboxRunManual.Name = "chkboxRunManual";
            this.chkboxRunManual.Size = new System.Drawing.Size(352, 20);
            this.chkboxRunManual.TabIndex = 111;
            this.chkboxRunManual.Text = "Opdracht niet automatisch uitvoeren";
            this.chkboxRunManual.TextColor = System.Drawing.Color.Black;
            this.chkboxRunManual.CheckedChanged += new System.EventHandler(this.chkboxRunManual_CheckedChanged);
            // 
            // reflectionImage2
            // 
            this.reflectionImage2.BackColor = System.Drawing.Color.Transparent;
            this.reflectionImage2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.reflectionImage2.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.reflectionImage2.Image = global::JalleRio.ZendeNia.Win32.Properties.Resources.Info;
            this.reflectionImage2.Location = new System.Drawing.Point(82, 106);
            this.reflectionImage2.Name = "reflectionImage2";
            this.reflectionImage2.Size = new System.Drawing.Size(36, 71);
            this.reflectionImage2.TabIndex = 110;
            // 
            // lblExecuteInfo
            // 
            this.lblExecuteInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lblExecuteInfo.AntiAlias = false;
            this.lblExecuteInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblExecuteInfo.ForeColor = System.Drawing.Color.Black;
            this.lblExecuteInfo.Location = new System.Drawing.Point(124, 114);
            this.lblExecuteInfo.Name = "lblExecuteInfo";
            this.lblExecuteInfo.Size = new System.Drawing.Size(311, 366);
            this.lblExecuteInfo.TabIndex = 109;
            this.lblExecuteInfo.Text = resources.GetString("lblExecuteInfo.Text");
            this.lblExecuteInfo.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.lblExecuteInfo.WordWrap = true;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(69, 29);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(324, 17);
            this.label13.TabIndex = 108;
            this.label13.Text = "Selecteer een optie:";
            // 
            // comboboxExecutions
            // 
            this.comboboxExecutions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboboxExecutions.FormattingEnabled = true;
            this.comboboxExecutions.Location = new System.Drawing.Point(70, 46);
            this.comboboxExecutions.Name = "comboboxExecutions";
            this.comboboxExecutions.Size = new System.Drawing.Size(336, 21);
            this.comboboxExecutions.TabIndex = 106;
            this.comboboxExecutions.SelectedIndexChanged += new System.EventHandler(this.comboboxExecutions_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(69, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(337, 17);
            this.label12.TabIndex = 0;
            this.label12.Text = "Wanneer moet de opdracht worden uitgevoerd?";
            // 
            // wizardPageFinish
            // 
            this.wizardPageFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardPageFinish.Controls.Add(this.chkboxModifyJob);
            this.wizardPageFinish.Controls.Add(this.label15);
            this.wizardPageFinish.Controls.Add(this.label10);
            this.wizardPageFinish.Location = new System.Drawing.Point(7, 72);
            this.wizardPageFinish.Name = "wizardPageFinish";
            this.wizardPageFinish.PageTitle = "Einde";
            this.wizardPageFinish.Size = new System.Drawing.Size(984, 487);
            this.wizardPageFinish.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageFinish.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageFinish.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageFinish.TabIndex = 12;
            // 
            // chkboxModifyJob
            // 
            this.chkboxModifyJob.AutoSize = true;
            this.chkboxModifyJob.Location = new System.Drawing.Point(72, 89);
            this.chkboxModifyJob.Name = "chkboxModifyJob";
            this.chkboxModifyJob.Size = new System.Drawing.Size(342, 17);
            this.chkboxModifyJob.TabIndex = 3;
            this.chkboxModifyJob.Text = "Laat mij na afsluiten van deze wizard de opdracht verder bewerken";
            this.chkboxModifyJob.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(69, 131);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(504, 13);
            this.label15.TabIndex = 2;
            this.label15.Text = "U kunt opdracht nog altijd wijzigen via het 'wijzigen' optie die u vind in de lijst van opgegeven opdrachten.\r\n";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(69, 10);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(530, 65);
            this.label10.TabIndex = 0;
            this.label10.Text = resources.GetString("label10.Text");
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // FormNewJobWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(998, 617);
            this.Controls.Add(this.wizard1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNewJobWizard";
            this.ShowIcon = false;
            this.Text = "Een nieuw opdracht toevoegen";
            this.wizard1.ResumeLayout(false);
            this.wizardPageWelcome.ResumeLayout(false);
            this.wizardPageDescriptionSource.ResumeLayout(false);
            this.wizardPageDescriptionSource.PerformLayout();
            this.wizardPageDestionation.ResumeLayout(false);
            this.wizardPageExecute.ResumeLayout(false);
            this.wizardPageFinish.ResumeLayout(false);
            this.wizardPageFinish.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
