/*
 * Lets a user create or edit one job in a modal dialog. A left-hand menu of DotNetBar button items
 * chooses which settings user control appears in PanelUC, and a status label sums up the
 * description, run method and source. Each menu button carries its screen in Tag, and most click
 * handlers pass that screen to ShowUC, which the _busyinit flag silences while a job is being
 * loaded. InitControls, reached through NewJob or the Job setter, pushes the JobSettings into
 * every screen and replays the matching menu clicks. On save, SaveJob validates the screens and
 * marks failing entries red before CreateJobObject pulls every screen's data back into the same
 * JobSettings and calls its Validate.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using JalleRio.ZendeNia.Win32.Forms.Jobs.UC;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using JalleRio.ZendeNia.Lib.Services;
using JalleRio.ZendeNia.Lib.DataClasses;
using JalleRio.ZendeNia.Lib.Job.Execution.Sources;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using JalleRio.ZendeNia.Lib.General.Enums;
using JalleRio.ZendeNia.Win32.Forms.Jobs.SourceTemplates;

namespace JalleRio.ZendeNia.Win32.Forms.Jobs
{
    /// <summary>
    /// Form to create, edit a job. 
    /// </summary>
    public class FormJob : Office2007Form
    {
        #region variables

        /// <summary>
        /// Job object to create, edit.
        /// </summary>
        private JobSettings _job;

        /// <summary>
        /// Job description last reported by the general screen's change event, shown as the first
        /// line of the summary. It starts empty, so the summary shows no description until the
        /// general screen raises that event.
        /// </summary>
        string _description = string.Empty;

        /// <summary>
        /// When true, FormJob_FormClosing asks whether to save. ButtonCancel_Click and a fully
        /// validated SaveJob clear it so the dialog closes without asking, and FormJob_Shown sets
        /// it again each time the form appears.
        /// </summary>
        bool _ischanged = true;

        /// <summary>
        /// Starts true, so the click handlers that the constructor and InitControls call only
        /// update check marks, run options and the summary. ShowUC puts nothing in the panel until
        /// InitControls or FormJob_Shown clears the flag.
        /// </summary>
        bool _busyinit = true;

        /// <summary>
        /// Limits the XML question in ConfirmXMLData to one asking. In editions other than
        /// freeware, ButtonItemRunByXml_Click resets it, so choosing the XML run option again lets
        /// the question come back.
        /// </summary>
        bool _xmlasked = false;
        #endregion

        #region User control variable (global)

        UCFunctionWelcome _ucWelcome;
        /// <summary>
        /// Screen controls for the fixed menu entries. Each one gets this form as FormJobObject, is
        /// tied to its menu button through Tag in the constructor, and lives as long as the form,
        /// whether or not it is in the panel.
        /// </summary>
        UCFunctionsGeneral _ucGeneral;
        UCFunctionSourceHTTP _ucSourceHTTP;
        UCFunctionSourceFTP _ucSourceFTP;
        UCFunctionSourceLocal _ucSourceLocal;
        UCFunctionSourceXML _ucSourceXML;

        /// <summary>
        /// Which kind of source is chosen, and ChangeSource is the only method that writes it. It
        /// decides the source that CreateJobObject records, the source line of the summary, which
        /// source screen SaveJob validates and which screen ButtonItemSourceMain_Click reopens.
        /// </summary>
        Sources _selectedsources = Sources.none;
        /// <summary>
        /// Chosen source template, or null. Only btn_Click and the template branch of InitControls
        /// set it. When the source is a template and this is null, SaveJob refuses to save and
        /// CreateJobObject writes no template data.
        /// </summary>
        SourceType _selectedsourcetemplate = null;

        UCFunctionSettings _ucSettings;
        UCFunctionRunManual _ucRunManual;
        UCFunctionTimeSchema _ucRunTimeSchema;
        /// <summary>
        /// Used instead of _ucRunXml as the screen of the XML run option in the freeware edition;
        /// the constructor picks one of the two for that button's Tag.
        /// </summary>
        UCFunctionRunXmlFreeware _ucRunXmlFreeware;
        UCFunctionRunXml _ucRunXml;
        /// <summary>
        /// These TimeSchema controls have no menu button of their own. ShowWhenExecuteOptions puts
        /// one of them in ButtonItemRunWhen.Tag when the chosen template or the job's execution
        /// method is ANWB, ANP or DATFiles.
        /// </summary>
        UCFunctionTimeSchemaANWB _ucRunAnwb;
        UCFunctionTimeSchemaANP _ucRunAnp;
        UCFunctionTimeSchemaDATFiles _ucRunDatfiles;

        UCFunctionDestionation _ucDestionation;
        UCFunctionAudioDesign _ucAudioDesign;
        UCFunctionAudioEdit _ucAudioEdit;
        UCFunctionAfterRun _ucAfterRun;

        /// <summary>
        /// One entry per available source template, filled by LoadSources. The value is null when
        /// the template's control type could not be resolved, and btn_Click, InitControls and
        /// Dispose each check for that before using an entry.
        /// </summary>
        private Dictionary<SourceType, IUserControlSourceTemplate> _sourcetemplatesusercontrols = new Dictionary<SourceType, IUserControlSourceTemplate>();
        #endregion

        #region execute variables

        /// <summary>
        /// The three run-option buttons, keyed by execution method and built in the constructor.
        /// ShowWhenExecuteOptions adds them to or removes them from the ButtonItemRunWhen submenu,
        /// so they are kept here even while the submenu is empty. Their Checked flags record which
        /// run method is chosen.
        /// </summary>
        Dictionary<ExecutionEnum, ButtonItem> _whenexecutesubitems = new Dictionary<ExecutionEnum, ButtonItem>();
        #endregion

        #region designer variables

        private System.ComponentModel.IContainer components;
        private ItemPanel ItemPanelMenu;
        private System.Windows.Forms.Panel PanelUC;
        private ButtonItem ButtonItemGeneral;
        private ButtonItem ButtonItemSourceFTP;
        private ButtonItem ButtonItemRunWhen;
        private ButtonItem ButtonItemSourceMain;
        private ButtonItem ButtonItemSourceHTTP;
        private ButtonItem ButtonItemSourceLocal;
        private ButtonItem ButtonItemSourceXML;
        private ButtonItem ButtonItemDestionation;
        private ButtonItem ButtonItemSettings;
        private ButtonItem ButtonItemAudioDesignEditing;
        private ButtonItem ButtonItemAfterRun;
        private LabelX LabelStatus;
        private LabelX LabelInfo;
        private ButtonX ButtonOK;
        private ExpandablePanel expandablePanel2;
        private ExpandablePanel expandablePanel1;
        private ButtonX ButtonCancel;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private ButtonItem buttonItemSourcesServices;
        private ButtonItem buttonItemSourcesGetData;
        private ButtonItem buttonItemAudioEditing;
        private ButtonItem buttonItemAudioDesign;
        #endregion

        #region constructor

        /// <summary>
        /// Constructor for creating a new job.
        /// </summary>
        public FormJob()
        {
            // Must come first, because the menu buttons, PanelUC and LabelStatus used below are
            // created there.
            InitializeComponent();

            _ucWelcome = new UCFunctionWelcome();
            // Every screen control is told its owning form through FormJobObject right after it is
            // created.
            _ucWelcome.FormJobObject = this;

            _ucGeneral = new UCFunctionsGeneral();
            _ucGeneral.FormJobObject = this;
            // Each time the general screen raises this event, the handler stores the new text in
            // _description and rebuilds the summary.
            _ucGeneral.JobDescriptionChangesEvent += new JobDescriptionChangeDelegate(ucGeneral_JobDescriptionChangesEvent);

            _ucSourceHTTP = new UCFunctionSourceHTTP();
            _ucSourceHTTP.FormJobObject = this;

            _ucSourceFTP = new UCFunctionSourceFTP();
            _ucSourceFTP.FormJobObject = this;

            _ucSourceLocal = new UCFunctionSourceLocal();
            _ucSourceLocal.FormJobObject = this;

            _ucSourceXML = new UCFunctionSourceXML();
            _ucSourceXML.FormJobObject = this;

            _ucSettings = new UCFunctionSettings();
            _ucSettings.FormJobObject = this;

            _ucRunManual = new UCFunctionRunManual();
            _ucRunManual.FormJobObject = this;

            _ucRunTimeSchema = new UCFunctionTimeSchema();
            _ucRunTimeSchema.FormJobObject = this;

            _ucRunXmlFreeware = new UCFunctionRunXmlFreeware();
            _ucRunXmlFreeware.FormJobObject = this;

            _ucRunXml = new UCFunctionRunXml();
            _ucRunXml.FormJobObject = this;

            _ucRunAnwb = new UCFunctionTimeSchemaANWB();
            _ucRunAnwb.FormJobObject = this;


            _ucRunDatfiles = new UCFunctionTimeSchemaDATFiles();
            _ucRunDatfiles.FormJobObject = this;
            
            _ucRunAnp = new UCFunctionTimeSchemaANP();
            _ucRunAnp.FormJobObject = this;

            _ucDestionation = new UCFunctionDestionation();
            _ucDestionation.FormJobObject = this;

            _ucAudioDesign = new UCFunctionAudioDesign();
            _ucAudioDesign.FormJobObject = this;

            _ucAudioEdit = new UCFunctionAudioEdit();
            _ucAudioEdit.FormJobObject = this;

            _ucAfterRun = new UCFunctionAfterRun();
            _ucAfterRun.FormJobObject = this;


            // The run-option buttons are built here rather than in InitializeComponent and are
            // kept in _whenexecutesubitems, so ShowWhenExecuteOptions can take them out of the
            // ButtonItemRunWhen submenu and put them back.
            ButtonItem btn = new ButtonItem();
            btn.Name = "ButtonRunManual";
            btn.Text = "Handmatig";
            // Tag carries the screen for the button, and the click handlers cast it back to
            // UserControl for ShowUC. Location (0,0) puts the screen at the top-left corner of
            // PanelUC.
            btn.Tag = _ucRunManual;
            ((UserControl)btn.Tag).Location = new System.Drawing.Point(0, 0);
            btn.Click += ButtonRunManual_Click;
            _whenexecutesubitems.Add(ExecutionEnum.Manual, btn);

            btn = new ButtonItem();
            btn.Name = "ButtonItemRunTimeSchema";
            btn.Text = "Tijd schema";
            btn.Tag = _ucRunTimeSchema;
            ((UserControl)btn.Tag).Location = new System.Drawing.Point(0, 0);
            btn.Click += ButtonItemRunTimeSchema_Click;
            _whenexecutesubitems.Add(ExecutionEnum.Timeschema, btn);


            btn = new ButtonItem();
            btn.Name = "btnXml";
            btn.Text = "XML";
            // Editions other than freeware get the full XML run screen, and freeware gets the
            // limited one. The cast gives both branches of the conditional the common type
            // UserControl.
            btn.Tag = (ApplicationConfiguration.RunningEdition != EditionsEnum.Freeware ? _ucRunXml : (UserControl)_ucRunXmlFreeware);
            ((UserControl)btn.Tag).Location = new System.Drawing.Point(0, 0);
            btn.Click += ButtonItemRunByXml_Click;
            _whenexecutesubitems.Add(ExecutionEnum.XmlUpdate, btn);

            // The form starts with the three run options in the submenu. InitControls and
            // ChangeSource may later swap them for a single fixed control.
            ShowWhenExecuteOptions(true, null);

            // The fixed menu entries get their screen in Tag the same way, and their click
            // handlers hand that Tag to ShowUC.
            ButtonItemGeneral.Tag = _ucGeneral;
            ((UserControl)ButtonItemGeneral.Tag).Location = new System.Drawing.Point(0, 0);

            ButtonItemSourceHTTP.Tag = _ucSourceHTTP;
            ((UserControl)ButtonItemSourceHTTP.Tag).Location = new System.Drawing.Point(0, 0);

            ButtonItemSourceFTP.Tag = _ucSourceFTP;
            ((UserControl)ButtonItemSourceFTP.Tag).Location = new System.Drawing.Point(0, 0);

            ButtonItemSourceLocal.Tag = _ucSourceLocal;
            ((UserControl)ButtonItemSourceFTP.Tag).Location = new System.Drawing.Point(0, 0);

            ButtonItemSourceXML.Tag = _ucSourceXML;
            ((UserControl)ButtonItemSourceXML.Tag).Location = new System.Drawing.Point(0, 0);

            ButtonItemDestionation.Tag = _ucDestionation;
            ((UserControl)ButtonItemDestionation.Tag).Location = new System.Drawing.Point(0, 0);

            ButtonItemSettings.Tag = _ucSettings;
            ((UserControl)ButtonItemSettings.Tag).Location = new System.Drawing.Point(0, 0);

            buttonItemAudioDesign.Tag = _ucAudioDesign;
            ((UserControl)buttonItemAudioDesign.Tag).Location = new System.Drawing.Point(0, 0);

            buttonItemAudioEditing.Tag = _ucAudioEdit;
            ((UserControl)buttonItemAudioEditing.Tag).Location = new System.Drawing.Point(0, 0);
            
            ButtonItemAfterRun.Tag = _ucAfterRun;
            ((UserControl)ButtonItemAfterRun.Tag).Location = new System.Drawing.Point(0, 0);

            // Fills the status label before any job is set. _selectedsources is still none, so
            // CreateSummary does not read _job here, and with no run option checked the run line
            // stays empty.
            CreateSummary();
        }
        #endregion

        #region Methods
        /// <summary>
        /// NewJob
        /// </summary>
        public void NewJob()
        {
            // A fresh JobSettings. InitControls then loads every screen from it, and it becomes
            // the object that CreateJobObject fills on save.
            _job = new JobSettings();

            InitControls();
        }

        /// <summary>
        /// Job object.
        /// </summary>
        public JobSettings Job
        {
            get
            {
                return _job;
            }
            set
            {
                _job = value;
                // Assigning a job reloads every screen from it. The getter returns the same object
                // that CreateJobObject fills, so after a successful save it holds the edited
                // settings.
                InitControls();
            }
        }

        /// <summary>
        /// Init controls.
        /// </summary>
        private void InitControls()
        {
            // All four fixed source screens are loaded from the job, whichever source the job
            // uses.
            _ucGeneral.SetControlsWithSection(_job);
            _ucSourceHTTP.SetControlsWithSection(_job);
            _ucSourceFTP.SetControlsWithSection(_job);
            _ucSourceLocal.SetControlsWithSection(_job);
            _ucSourceXML.SetControlsWithSection(_job);

            // Replays the menu click for the job's source. _busyinit is still true, so these calls
            // set the source, check marks, run options and summary, but put nothing in PanelUC.
            switch (_job.SourceSection.Source)
            {
                case SourceEnum.FTP:
                    ButtonItemSourceFTP_Click(ButtonItemSourceFTP, null);
                    break;
                case SourceEnum.HTTP:
                    ButtonItemSourceHTTP_Click(ButtonItemSourceHTTP, null);
                    break;
                case SourceEnum.LocalNetwork:
                    ButtonItemSourceLocal_Click(ButtonItemSourceLocal, null);
                    break;
                case SourceEnum.XML:
                    ButtonItemSourceXML_Click(ButtonItemSourceXML, null);
                    break;
                case SourceEnum.Template:

                    // A template source needs the template list first. LoadSources may open the
                    // download dialog, and it builds one control per available template, loading
                    // the job's data only into the control for the job's own template.
                    LoadSources();
                    // With no template list, no template can be matched: only the services entry
                    // is checked and _selectedsourcetemplate is left as it is.
                    if (SourcesTemplates.AvailableSources != null)
                    {
                        foreach (KeyValuePair<SourceType, IUserControlSourceTemplate> item in _sourcetemplatesusercontrols)
                        {
                            // Only an available template that has a user control is picked (LoadSources
                            // has filled it from the job). When several entries match, the last one wins.
                            if (item.Key.Id.Equals(_job.SourceSection.TemplateId) && item.Key.Available && item.Value != null)
                            {
                                _selectedsourcetemplate = item.Key;
                            }
                        }

                        // No template with a control matched the job's TemplateId. The user is
                        // told, may open an information page in the browser, and is asked to pick
                        // another source. _selectedsourcetemplate stays null, so SaveJob refuses
                        // to save until a source is chosen.
                        if (_selectedsourcetemplate == null)
                        {
                            if (DevComponents.DotNetBar.MessageBoxEx.Show(this,
                                "De geselecteerde audioleverancier is als bron niet meer beschikbaar." + Environment.NewLine + Environment.NewLine +
                                "Wilt u meer informatie? Een browser wordt opgestart.", "Audioleverancier niet meer beschikbaar", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                            {
                                // Passing a web address as FileName has the shell open it in the
                                // default browser.
                                using (Process p = new Process())
                                {
                                    p.StartInfo.FileName = "https://www.vendor.example/services/zendenia/audiosourceinfo?id=" + _job.SourceSection.TemplateId.ToString();
                                    p.Start();
                                }
                            }
                            DevComponents.DotNetBar.MessageBoxEx.Show(this, "U dient een andere bron te selecteren.", "Bron", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        buttonItemSourcesServices.Checked = true;
                    }

                    // Runs in each template branch, matched or not, so _selectedsources becomes
                    // template. ChangeSource also sets the run options from the name of the
                    // checked template entry.
                    ChangeSource(Sources.template);
                    break;
            }

            // The destination, run and settings screens are loaded from the same job object.
            _ucDestionation.SetControlsWithSection(_job);
            _ucRunTimeSchema.SetControlsWithSection(_job);
            _ucRunXml.SetControlsWithSection(_job);
            _ucSettings.SetControlsWithSection(_job);

            // ANWB, ANP and DATFiles jobs get no run-option submenu; the matching fixed control
            // goes into ButtonItemRunWhen.Tag instead. Any other method gets the three options
            // back, and the saved method is checked by replaying its click.
            if (_job.ExecutionSection.ExecutionMethod == ExecutionEnum.ANWB)
            {
                ShowWhenExecuteOptions(false, _ucRunAnwb);
            }
            else if (_job.ExecutionSection.ExecutionMethod == ExecutionEnum.ANP)
            {
                ShowWhenExecuteOptions(false, _ucRunAnp);
            }
            else if (_job.ExecutionSection.ExecutionMethod == ExecutionEnum.DATFiles)
            {
                ShowWhenExecuteOptions(false, _ucRunDatfiles);
            }
            else
            {
                ShowWhenExecuteOptions(true, null);

                switch (_job.ExecutionSection.ExecutionMethod)
                {
                    case ExecutionEnum.Manual:
                        ButtonRunManual_Click(_whenexecutesubitems[ExecutionEnum.Manual], null);
                        break;
                    case ExecutionEnum.Timeschema:
                        ButtonItemRunTimeSchema_Click(_whenexecutesubitems[ExecutionEnum.Timeschema], null);
                        break;
                    case ExecutionEnum.XmlUpdate:
                        // The freeware edition does not offer running on XML updates, so such a
                        // job is switched to the manual option after a warning. The job object
                        // itself only changes when it is saved.
                        if (ApplicationConfiguration.RunningEdition == EditionsEnum.Freeware)
                        {
                            MessageBox.Show(this,
                                "De opdracht wordt aangepast voor handmatig gebruik en zal niet automatisch worden uitgevoerd." + Environment.NewLine + Environment.NewLine +
                                "De opdracht staat ingesteld voor automatisch uitvoeren, maar is niet mogelijk met de freeware editie.",
                                "Let op", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            ButtonRunManual_Click(_whenexecutesubitems[ExecutionEnum.Manual], null);
                        }
                        else
                        {
                            ButtonItemRunByXml_Click(_whenexecutesubitems[ExecutionEnum.XmlUpdate], null);
                        }
                        break;
                }
            }

            // The audio and after-run screens are loaded last from the same job.
            _ucAudioDesign.SetControlsWithSection(_job);
            _ucAudioEdit.SetControlsWithSection(_job);
            _ucAfterRun.SetControlsWithSection(_job);

            // From here on, menu clicks show their screens in PanelUC.
            _busyinit = false;
        }

        /// <summary>
        /// Create job object from form data.
        /// </summary>
        private void CreateJobObject()
        {
            // Every fixed source screen hands over its data, whichever source is selected.
            // SourceSection.Source below records which one is used.
            _ucGeneral.GetSectionData(ref _job);
            _ucSourceHTTP.GetSectionData(ref _job);
            _ucSourceFTP.GetSectionData(ref _job);
            _ucSourceLocal.GetSectionData(ref _job);
            _ucSourceXML.GetSectionData(ref _job);

            if (_selectedsources == Sources.http)
            {
                _job.SourceSection.Source = SourceEnum.HTTP;
            }
            else if (_selectedsources == Sources.ftp)
            {
                _job.SourceSection.Source = SourceEnum.FTP;
            }
            else if (_selectedsources == Sources.local)
            {
                _job.SourceSection.Source = SourceEnum.LocalNetwork;
            }
            else if (_selectedsources == Sources.xml)
            {
                _job.SourceSection.Source = SourceEnum.XML;
            }
            else if (_selectedsources == Sources.template)
            {
                _job.SourceSection.Source = SourceEnum.Template;
                // Only the selected template's control hands over its data. Its dictionary entry
                // is non-null, because btn_Click and InitControls only select templates that have
                // a control.
                if (_selectedsourcetemplate != null)
                {
                    ((IUserControlJobSettingsInput)_sourcetemplatesusercontrols[_selectedsourcetemplate]).GetSectionData(ref _job);
                }
            }
            
            _ucDestionation.GetSectionData(ref _job);
            _ucRunTimeSchema.GetSectionData(ref _job);
            _ucRunXml.GetSectionData(ref _job);
            _ucSettings.GetSectionData(ref _job);

            // An empty run submenu means ShowWhenExecuteOptions(false, ...) hid the options for a
            // template with a fixed run method, so the method is taken from TemplateId. If
            // TemplateId matches none of the three constants, the execution method keeps its
            // current value.
            if (ButtonItemRunWhen.SubItems.Count == 0) // Tag is set for run method
            {
                if (_job.SourceSection.TemplateId == ANPPlatform.ANP_TEMPLATEID)
                {
                    _job.ExecutionSection.ExecutionMethod = ExecutionEnum.ANP;
                }

                if (_job.SourceSection.TemplateId == ANPPlatform.ANWB_TEMPLATEID)
                {
                    _job.ExecutionSection.ExecutionMethod = ExecutionEnum.ANWB;
                }

                if (_job.SourceSection.TemplateId == DATFilesProcess.DATFILES_TEMPLATEID)
                {
                    _job.ExecutionSection.ExecutionMethod = ExecutionEnum.DATFiles;
                }
            }
            else
            {
                // Otherwise the checked option decides. If neither Manual nor Timeschema is
                // checked, freeware falls back to Manual and other editions take XmlUpdate.
                // SaveJob has already refused to go on when none of the three is checked.
                if (_whenexecutesubitems[ExecutionEnum.Manual].Checked)
                {
                    _job.ExecutionSection.ExecutionMethod = ExecutionEnum.Manual;
                }
                else if (_whenexecutesubitems[ExecutionEnum.Timeschema].Checked) // till time
                {
                    _job.ExecutionSection.ExecutionMethod = ExecutionEnum.Timeschema;
                }
                else if (ApplicationConfiguration.RunningEdition == EditionsEnum.Freeware)
                {
                    _job.ExecutionSection.ExecutionMethod = ExecutionEnum.Manual;
                }
                else
                {
                    _job.ExecutionSection.ExecutionMethod = ExecutionEnum.XmlUpdate; // new file pattern
                }
            }

            _ucAudioDesign.GetSectionData(ref _job);
            _ucAudioEdit.GetSectionData(ref _job);
            _ucAfterRun.GetSectionData(ref _job);
        }

        /// <summary>
        /// Handle description changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="Description"></param>
        private void ucGeneral_JobDescriptionChangesEvent(object sender, string Description)
        {
            // Stores the text for CreateSummary, which rebuilds the status label at once.
            _description = Description;
            CreateSummary();
        }

        /// <summary>
        /// Create summary for all actions.
        /// </summary>
        private void CreateSummary()
        {
            // Builds a three-line format string in the label's markup: {0} is the description, {1}
            // the run method and {2} the source, each caption in a span of width 90. For example,
            // description Nieuws, a checked manual option and an FTP source give the lines
            // Omschrijving: Nieuws, Uitvoeren: handmatig and Bron: FTP.
            StringBuilder strb = new StringBuilder(string.Empty);
            strb.AppendLine("<span width='90'><b>Omschrijving:</b></span>{0}<br/>");
            strb.AppendLine("<span width='90'><b>Uitvoeren:</b></span>{1}<br/>");
            strb.AppendLine("<span width='90'><b>Bron:</b></span>{2}<br/>");

            string execstring = string.Empty;
            // An empty run submenu means a template fixes the run method, shown as automatisch.
            // Otherwise the first checked option in the order Manual, Timeschema, XmlUpdate names
            // the method, and with none checked the line stays empty.
            if (ButtonItemRunWhen.SubItems.Count == 0)
            {
                execstring = "automatisch";
            }
            else if (_whenexecutesubitems[ExecutionEnum.Manual].Checked)
            {
                execstring = "handmatig";
            }
            else if (_whenexecutesubitems[ExecutionEnum.Timeschema].Checked)
            {
                execstring = "volgens tijd schema";
            }
            else if (_whenexecutesubitems[ExecutionEnum.XmlUpdate].Checked)
            {
                execstring = "nieuw bestand";
            }
            else
            {
                execstring = string.Empty;
            }

            string altsourcestring = string.Empty;
            if (_selectedsources == Sources.http)
            {
                altsourcestring = "HTTP";
            }
            else if (_selectedsources == Sources.ftp)
            {
                altsourcestring = "FTP";
            }
            else if (_selectedsources == Sources.local)
            {
                altsourcestring = "lokaal/netwerk";
            }
            else if (_selectedsources == Sources.xml)
            {
                altsourcestring = "XML";
            }
            else if (_selectedsources == Sources.template && _job.SourceSection.TemplateDescription != null)
            {
                altsourcestring = _job.SourceSection.TemplateDescription;
            }

            // Replaces the placeholder text that InitializeComponent put in LabelStatus each time
            // the summary is rebuilt.
            LabelStatus.Text = string.Format(strb.ToString(), _description, execstring, altsourcestring);
        }

        /// <summary>
        /// Show user control in panel.
        /// </summary>
        /// <param name="UCToShow">User control to show.</param>
        private void ShowUC(UserControl UCToShow)
        {
            // While InitControls is still loading a job, the click handlers it calls must only set
            // check marks. Showing a control now would put a half-filled screen in the panel and
            // could trigger the XML question too early. The form starts with this flag set, and
            // InitControls and FormJob_Shown clear it.
            if (_busyinit) return;

            // If the XML question was just answered yes, the source has already been switched to
            // XML, so the XML source screen is shown instead of the one that was asked for.
            if (ConfirmXMLData())
            {
                CreateSummary();
                UCToShow = _ucSourceXML;
            }

            // The panel holds one screen at a time, and ConfirmXMLData reads Controls[0] as the
            // screen on show. Clear removes the previous screen without disposing it, so it keeps
            // its entries and can be shown again.
            PanelUC.Controls.Clear();

            // The audio design screen receives the current description from the general screen
            // each time it is shown.
            if (UCToShow.GetType().Equals(typeof(UCFunctionAudioDesign)))
            {
                _ucAudioDesign.Jobdescription = _ucGeneral.Description;
            }

            PanelUC.Controls.Add(UCToShow);
        }
        #endregion

        #region eventhandlers

        #region control events

        /// <summary>
        /// Show welcome screen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormJob_Shown(object sender, EventArgs e)
        {
            // Opens on the General screen each time the form is shown. A form shown again after a
            // failed save or a declined overwrite had _busyinit set on closing: it is cleared, and
            // its entries count as unsaved again.
            _busyinit = false;
            _ischanged = true;
            // Replaying the General click checks that entry and, with _busyinit now false, shows
            // its screen.
            ButtonItemGeneral_Click(ButtonItemGeneral, null);
        }

        #region wanneer de opdracht uict te voeren

        /// <summary>
        /// Clicked, Show time schema.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonItemRunTimeSchema_Click(object sender, EventArgs e)
        {
            ((ButtonItem)sender).Checked = true;

            // The three run options act like radio buttons: the chosen one is checked and the
            // other two are cleared here.
            _whenexecutesubitems[ExecutionEnum.Manual].Checked = false;
            _whenexecutesubitems[ExecutionEnum.XmlUpdate].Checked = false;
            // Also checks the parent entry, as ButtonItemRunWhen_PopupOpen does when the submenu
            // opens.
            ButtonItemRunWhen.Checked = true;

            CreateSummary();
            ShowUC((UserControl)((ButtonItem)sender).Tag);
        }

        /// <summary>
        /// Clicked, Show manual run.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonRunManual_Click(object sender, EventArgs e)
        {
            ((ButtonItem)sender).Checked = true;

            // Same exclusive checking as the time-schema handler, except that the parent entry is
            // not checked here.
            _whenexecutesubitems[ExecutionEnum.Timeschema].Checked = false;
            _whenexecutesubitems[ExecutionEnum.XmlUpdate].Checked = false;

            CreateSummary();
            ShowUC((UserControl)((ButtonItem)sender).Tag);
        }

        /// <summary>
        /// Clicked, Show XML run.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonItemRunByXml_Click(object sender, EventArgs e)
        {
            ButtonItem btn = (ButtonItem)sender;

            // In the freeware edition the option is never checked and only the freeware screen in
            // Tag is shown, so a freeware job cannot be set to run on XML updates from this menu.
            if (ApplicationConfiguration.RunningEdition != EditionsEnum.Freeware)
            {
                btn.Checked = true;

                _whenexecutesubitems[ExecutionEnum.Timeschema].Checked = false;
                _whenexecutesubitems[ExecutionEnum.Manual].Checked = false;

                CreateSummary();
                // A new choice of the XML option allows ConfirmXMLData to ask its question again.
                _xmlasked = false;
            }
            ShowUC((UserControl)((ButtonItem)sender).Tag);
        }

        /// <summary>
        /// Clicked, execution screen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonItemRunWhen_Click(object sender, EventArgs e)
        {
            // An empty submenu means a fixed run control sits in Tag, and ButtonAutomatic shows
            // it. Otherwise the screen of the checked option is reopened, and with none checked
            // the submenu is expanded so the user can pick one.
            if (ButtonItemRunWhen.SubItems.Count == 0) // Tag is set for run method
            {
                ButtonAutomatic(ButtonItemRunWhen);
            }
            else if (_whenexecutesubitems[ExecutionEnum.Timeschema].Checked)
            {
                ButtonItemRunTimeSchema_Click(_whenexecutesubitems[ExecutionEnum.Timeschema], null);
            }
            else if (_whenexecutesubitems[ExecutionEnum.Manual].Checked)
            {
                ButtonRunManual_Click(_whenexecutesubitems[ExecutionEnum.Manual], null);
            }
            else if (_whenexecutesubitems[ExecutionEnum.XmlUpdate].Checked)
            {
                ButtonItemRunByXml_Click(_whenexecutesubitems[ExecutionEnum.XmlUpdate], null);
            }
            else
            {
                ButtonItemRunWhen.Expanded = true;
            }

            CreateSummary();
        }

        /// <summary>
        /// Set run method.
        /// </summary>
        /// <param name="sender"></param>
        private void ButtonAutomatic(object sender)
        {
            // With a fixed run control none of the three options applies, so all are cleared.
            // CreateSummary then reports automatisch because the submenu is empty.
            _whenexecutesubitems[ExecutionEnum.Manual].Checked = false;
            _whenexecutesubitems[ExecutionEnum.Timeschema].Checked = false;
            _whenexecutesubitems[ExecutionEnum.XmlUpdate].Checked = false;

            CreateSummary();
            // Tag holds the control that ShowWhenExecuteOptions(false, ...) stored, cast to
            // UserControl for the panel.
            ShowUC((UserControl)((ButtonItem)sender).Tag);
        }

        /// <summary>
        /// PopupOpen, Set checked, menu.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonItemRunWhen_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            // Opening the submenu checks the parent entry even before an option is chosen.
            ButtonItemRunWhen.Checked = true;
        }

        /// <summary>
        /// Clicked, Show general.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonItemGeneral_Click(object sender, EventArgs e)
        {
            ((ButtonItem)sender).Checked = true;
            ShowUC((UserControl)((ButtonItem)sender).Tag);
        }

        /// <summary>
        /// Clicked, Show source mode.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonItemSourceMain_Click(object sender, EventArgs e)
        {
            // Reopens the screen of the source already chosen by replaying its click. With no
            // source chosen yet, the source submenu is expanded instead.
            if (_selectedsources == Sources.ftp) // currently ftp screen?, create source screen
            {
                ButtonItemSourceFTP_Click(ButtonItemSourceFTP, null);
            }
            else if (_selectedsources == Sources.http)
            {
                ButtonItemSourceHTTP_Click(ButtonItemSourceHTTP, null);
            }
            else if (_selectedsources == Sources.local)
            {
                ButtonItemSourceLocal_Click(ButtonItemSourceLocal, null);
            }
            else if (_selectedsources == Sources.xml)
            {
                ButtonItemSourceXML_Click(ButtonItemSourceXML, null);
            }
            else if (_selectedsources == Sources.template)
            {
                // open services
                buttonItemSourcesServices.Expanded = true;
                // For a template source, the services submenu is opened and the entry whose Tag
                // equals the selected template is clicked again, which shows that template's
                // control.
                if (_selectedsourcetemplate != null)
                {
                    foreach (ButtonItem item in buttonItemSourcesServices.SubItems)
                    {
                        if (item.Tag.Equals(_selectedsourcetemplate)) btn_Click(item, null);
                    }
                }
            }
            else
            {
                ButtonItemSourceMain.Expanded = true; // show sub menu sources
            }
        }

        /// <summary>
        /// Clicked, Show ftp source.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonItemSourceFTP_Click(object sender, EventArgs e)
        {
            // ChangeSource runs first, so check marks, run options and summary are up to date
            // before the screen is shown. ShowUC may still show the XML source screen instead.
            ChangeSource(Sources.ftp);

            ShowUC((UserControl)((ButtonItem)sender).Tag);
        }

        /// <summary>
        /// Clicked, Show http source.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonItemSourceHTTP_Click(object sender, EventArgs e)
        {
            ChangeSource(Sources.http);

            ShowUC((UserControl)((ButtonItem)sender).Tag);
        }

        /// <summary>
        /// Clicked, Show local source.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonItemSourceLocal_Click(object sender, EventArgs e)
        {
            ChangeSource(Sources.local);

            ShowUC((UserControl)((ButtonItem)sender).Tag);
        }

        /// <summary>
        /// Clicked, Show xml source.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonItemSourceXML_Click(object sender, EventArgs e)
        {
            ChangeSource(Sources.xml);

            ShowUC((UserControl)((ButtonItem)sender).Tag);
        }

        /// <summary>
        /// Clicked, Show destination.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonItemDestionation_Click(object sender, EventArgs e)
        {
            ((ButtonItem)sender).Checked = true;
            ShowUC((UserControl)((ButtonItem)sender).Tag);
        }

        /// <summary>
        /// Clicked, Show conditions.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonItemConditions_Click(object sender, EventArgs e)
        {
            ((ButtonItem)sender).Checked = true;
            // Handler for the settings entry, ButtonItemSettings; it checks the entry and shows
            // the settings screen.
            ShowUC((UserControl)((ButtonItem)sender).Tag);
        }

        /// <summary>
        /// Click, Show audio design.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonItemAudioDesign_Click(object sender, EventArgs e)
        {
            // Shows the design screen without setting Checked on its button, as the editing entry
            // below also does.
            ShowUC((UserControl)((ButtonItem)sender).Tag);
        }

        /// <summary>
        /// Clicked, expand audio design and editing menu.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonItemAudioDesignEditing_Click(object sender, EventArgs e)
        {
            // The parent entry has no screen of its own; clicking it only opens the submenu with
            // the design and editing entries.
            ButtonItemAudioDesignEditing.Expanded = true;
        }

        /// <summary>
        /// Click, Show audio edit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItemAudioEditing_Click(object sender, EventArgs e)
        {
            ButtonItem btn = (ButtonItem)sender;
            ShowUC((UserControl)btn.Tag);
        }

        /// <summary>
        /// Clicked, Show after run.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonItemAfterRun_Click(object sender, EventArgs e)
        {
            ((ButtonItem)sender).Checked = true;
            ShowUC((UserControl)((ButtonItem)sender).Tag);
        }

        /// <summary>
        /// Hover for general.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonItemGeneral_MouseHover(object sender, EventArgs e)
        {
            // The hover handlers only set the help text of LabelInfo, written in the label's bold
            // and line-break markup.
            LabelInfo.Text = "<b>Algemeen</b><br/><br/>Dit zijn de algemene gegevens over de opdracht.";
        }

        /// <summary>
        /// Hover for source.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonItemSourceMain_MouseHover(object sender, EventArgs e)
        {
            LabelInfo.Text = "<b>Bron</b><br/><br/>Hier stelt u het bronbestand in.";
        }

        /// <summary>
        /// Hover for destination.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonItemDestionation_MouseHover(object sender, EventArgs e)
        {
            LabelInfo.Text = "<b>Doel lokaties / audio conversies</b><br/><br/>Doelmap(pen) waar het audiobestand moet worden geplaatst. Plus andere audio instellingen.";
        }

        /// <summary>
        /// Hover for time schema.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonItemRunWhen_MouseHover(object sender, EventArgs e)
        {
            LabelInfo.Text = "<b>Automatisch uitvoeren</b><br/><br/>Het wanneer uitvoeren van de opdracht. ";
        }

        /// <summary>
        /// Hover for conditions.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonItemConditions_MouseHover(object sender, EventArgs e)
        {
            LabelInfo.Text = "<b>Instellingen</b><br/><br/>Verschillende instellingen en validaties.";
        }

        /// <summary>
        /// Hover for design.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonItemAudioDesign_MouseHover(object sender, EventArgs e)
        {
            LabelInfo.Text = "<b>Audio vormgeving</b><br/><br/>Het audiobestand voorzien van vormgeving of in losse items knippen.";
        }

        /// <summary>
        /// Hover for edit.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItemAudioEditing_MouseHover(object sender, EventArgs e)
        {
            LabelInfo.Text = "<b>Audio bewerken</b><br/><br/>Het audiobestand bewerken zoals trimmen van het audiobestand.";
        }

        /// <summary>
        /// Hover for afterrun.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonItemAfterRun_MouseHover(object sender, EventArgs e)
        {
            LabelInfo.Text = "<b>Na uitvoeren</b><br/><br/>Na het uitvoeren van de opdracht een commando laten uitvoeren.";
        }

        /// <summary>
        /// Click, Cancel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // Cleared first so FormJob_FormClosing does not ask to save; setting DialogResult on a
            // modal form closes it.
            _ischanged = false;
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Remove red color from menu item.
        /// </summary>
        /// <param name="Button"></param>
        private void RemoveRedColorMenuItem(ButtonItem Button)
        {
            // Strips the red font wrapping that SaveJob puts around a menu text. Both patterns are
            // literal, and Replace removes every occurrence, so an entry wrapped twice, such as
            // the audio parent entry when both audio screens failed, reads as before. A text
            // without the opening tag is left unchanged.
            Regex r = new Regex("<font color='red'>");
            Match m = r.Match(Button.Text);
            if (m.Success == false) return;

            string temptekst = Button.Text.Replace(m.Value.ToString(), string.Empty);

            r = new Regex("</font>");
            m = r.Match(temptekst);
            if (m.Success == true) temptekst = temptekst.ToString().Replace(m.Value.ToString(), string.Empty);

            Button.Text = temptekst;
            Button.Refresh();
        }

        /// <summary>
        /// Save job.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // A yes to the XML question switches the source and stops here without saving. When
            // SaveJob returns true, DialogResult.OK closes the modal form, and FormJob_FormClosing
            // does not ask because SaveJob has cleared _ischanged.
            if (ConfirmXMLData()) return;
            if (SaveJob()) this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Confirm XML Data
        /// </summary>
        /// <returns></returns>
        private bool ConfirmXMLData()
        {
            // Every condition must hold: professional edition, the XML run screen is the one in
            // the panel with an XPathAudioVersion entered, XML is not yet the source, the XML run
            // option is checked, and the question has not been asked since that option was last
            // chosen.
            if (ApplicationConfiguration.RunningEdition == EditionsEnum.Professional && PanelUC.Controls.Count > 0 && PanelUC.Controls[0].GetType() == typeof(UCFunctionRunXml) && !string.IsNullOrEmpty(_ucRunXml.XPathAudioVersion) && !ButtonItemSourceXML.Checked
                    && _whenexecutesubitems[ExecutionEnum.XmlUpdate].Checked && !_xmlasked)
            {
                // Set before the question is shown, so a no answer also stops it from coming back
                // on the next screen change or save.
                _xmlasked = true;
                if (MessageBox.Show(this, "U hebt gegevens ingevoerd voor direct uitvoeren bij een nieuw bronbestand." + Environment.NewLine + Environment.NewLine + "Om deze mogelijkheid in te schakelen, dient u als bron te kiezen voor 'XML'. Tevens dient u hiervoor de benodigde gegevens in te voeren." + Environment.NewLine + Environment.NewLine + "Wilt u dit alsnog doen?", "Waarschuwing", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    MessageBox.Show(this, "De bron voor dit opdracht is gewijzigd naar XML.", "Let op", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ChangeSource(Sources.xml);

                    // Returning true makes ButtonOK_Click stop without saving, so the user can
                    // first fill in the XML source. The selected source is switched to XML here.
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Save job.
        /// </summary>
        /// <returns></returns>
        private bool SaveJob()
        {
            // validate on fields
            RemoveRedColorMenuItem(ButtonItemGeneral);
            RemoveRedColorMenuItem(ButtonItemAfterRun);
            RemoveRedColorMenuItem(ButtonItemSourceMain);

            RemoveRedColorMenuItem(ButtonItemAudioDesignEditing);
            // Sub-items are cleared as well, since a failing audio screen marks both the parent
            // entry and its own entry.
            foreach (ButtonItem btn in ButtonItemAudioDesignEditing.SubItems)
            {
                RemoveRedColorMenuItem(btn);
            }

            RemoveRedColorMenuItem(ButtonItemDestionation);
            RemoveRedColorMenuItem(ButtonItemSettings);

            foreach (KeyValuePair<ExecutionEnum, ButtonItem> item in _whenexecutesubitems)
            {
                RemoveRedColorMenuItem(item.Value);
            }
            RemoveRedColorMenuItem(ButtonItemRunWhen);

            RemoveRedColorMenuItem(ButtonItemSourceFTP);
            RemoveRedColorMenuItem(ButtonItemSourceHTTP);
            RemoveRedColorMenuItem(ButtonItemSourceLocal);
            RemoveRedColorMenuItem(ButtonItemSourceXML);

            RemoveRedColorMenuItem(buttonItemSourcesServices);
            foreach (ButtonItem btn in buttonItemSourcesServices.SubItems)
            {
                RemoveRedColorMenuItem(btn);
            }

            // Two blocking checks come first and return at once. A source must be chosen, and a
            // template source also needs a selected template. When the run submenu is shown, one
            // of its three options must be checked.
            if (_selectedsources == Sources.none || (_selectedsources == Sources.template && _selectedsourcetemplate == null))
            {
                ButtonItemSourceMain.Text = string.Format("<font color='red'>{0}</font>", ButtonItemSourceMain.Text);
                ButtonItemSourceMain.Refresh();
                MessageBox.Show(this, "Er is geen bron geselecteerd." + Environment.NewLine + Environment.NewLine +
                    "Klik op menu item 'bron' (welke rood wordt aangegeven) en selecteer een bron.", "Bron nodig", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            if (ButtonItemRunWhen.SubItems.Count > 0 && !_whenexecutesubitems[ExecutionEnum.Manual].Checked
                && !_whenexecutesubitems[ExecutionEnum.Timeschema].Checked && !_whenexecutesubitems[ExecutionEnum.XmlUpdate].Checked
                )
            {
                ButtonItemRunWhen.Text = string.Format("<font color='red'>{0}</font>", ButtonItemRunWhen.Text);
                ButtonItemRunWhen.Refresh();

                MessageBox.Show(this,
                    "Er is geen optie geselecteerd voor het wanneer uitvoeren van de opdracht." + Environment.NewLine + Environment.NewLine +
                    "Klik op menu item 'uitvoeren' welke rood wordt aangegeven en selecteer een manier.",
                    "Manier van uitvoeren nodig", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // From here each failing screen marks its menu entry red, and a failing source or run
            // screen also marks its parent entry. All checks run before the single message, so
            // every failing entry is marked in one pass.
            bool valid = true;

            if (!_ucGeneral.ValidateChildren()) // validate on correct fields.
            {
                valid = false;
                ButtonItemGeneral.Text = string.Format("<font color='red'>{0}</font>", ButtonItemGeneral.Text);
                ButtonItemGeneral.Refresh();
            }

            // Only the screen of the selected source is validated, so incomplete entries on unused
            // source screens do not stop a save.
            if (_selectedsources == Sources.ftp && !_ucSourceFTP.ValidateChildren()) // validate on correct fields.
            {
                valid = false;
                ButtonItemSourceFTP.Text = string.Format("<font color='red'>{0}</font>", ButtonItemSourceFTP.Text);
                ButtonItemSourceFTP.Refresh();

                ButtonItemSourceMain.Text = string.Format("<font color='red'>{0}</font>", ButtonItemSourceMain.Text);
                ButtonItemSourceMain.Refresh();
            }
            if (_selectedsources == Sources.http && !_ucSourceHTTP.ValidateChildren())
            {
                valid = false;
                ButtonItemSourceHTTP.Text = string.Format("<font color='red'>{0}</font>", ButtonItemSourceHTTP.Text);
                ButtonItemSourceHTTP.Refresh();

                ButtonItemSourceMain.Text = string.Format("<font color='red'>{0}</font>", ButtonItemSourceMain.Text);
                ButtonItemSourceMain.Refresh();
            }
            if (_selectedsources == Sources.local && !_ucSourceLocal.ValidateChildren())
            {
                valid = false;
                ButtonItemSourceLocal.Text = string.Format("<font color='red'>{0}</font>", ButtonItemSourceLocal.Text);
                ButtonItemSourceLocal.Refresh();

                ButtonItemSourceMain.Text = string.Format("<font color='red'>{0}</font>", ButtonItemSourceMain.Text);
                ButtonItemSourceMain.Refresh();
            }
            if (_selectedsources == Sources.xml && !_ucSourceXML.ValidateChildren())
            {
                valid = false;
                ButtonItemSourceXML.Text = string.Format("<font color='red'>{0}</font>", ButtonItemSourceXML.Text);
                ButtonItemSourceXML.Refresh();

                ButtonItemSourceMain.Text = string.Format("<font color='red'>{0}</font>", ButtonItemSourceMain.Text);
                ButtonItemSourceMain.Refresh();
            }
            // The template's control is validated through UCBase. Its entry in the services
            // submenu is found by Tag, and if none matches, the services entry itself is marked.
            if (_selectedsources == Sources.template && _selectedsourcetemplate != null && !((UCBase)_sourcetemplatesusercontrols[_selectedsourcetemplate]).ValidateChildren())
            {

                ButtonItem st = null;
                foreach (ButtonItem item in buttonItemSourcesServices.SubItems)
                {
                    if (item.Tag.Equals(_selectedsourcetemplate))
                    {
                        st = item;
                    }
                }
                if (st == null)
                {
                    st = buttonItemSourcesServices;
                }

                valid = false;
                st.Text = string.Format("<font color='red'>{0}</font>", st.Text);
                st.Refresh();

                ButtonItemSourceMain.Text = string.Format("<font color='red'>{0}</font>", ButtonItemSourceMain.Text);
                ButtonItemSourceMain.Refresh();
            }

            if (!_ucDestionation.ValidateChildren()) // validate on correct fields.
            {
                valid = false;
                ButtonItemDestionation.Text = string.Format("<font color='red'>{0}</font>", ButtonItemDestionation.Text);
                ButtonItemDestionation.Refresh();
            }

            // Only the run screen of the checked option is validated.
            if (_whenexecutesubitems[ExecutionEnum.Timeschema].Checked && !_ucRunTimeSchema.ValidateChildren()) // validate on correct fields.
            {
                valid = false;
                _whenexecutesubitems[ExecutionEnum.Timeschema].Text = string.Format("<font color='red'>{0}</font>", _whenexecutesubitems[ExecutionEnum.Timeschema].Text);
                _whenexecutesubitems[ExecutionEnum.Timeschema].Refresh();

                ButtonItemRunWhen.Text = string.Format("<font color='red'>{0}</font>", ButtonItemRunWhen.Text);
                ButtonItemRunWhen.Refresh();
            }
            if (_whenexecutesubitems[ExecutionEnum.XmlUpdate].Checked && _ucRunXml != null && !_ucRunXml.ValidateChildren()) // validate on correct fields.
            {
                valid = false;
                _whenexecutesubitems[ExecutionEnum.XmlUpdate].Text = string.Format("<font color='red'>{0}</font>", _whenexecutesubitems[ExecutionEnum.XmlUpdate].Text);
                _whenexecutesubitems[ExecutionEnum.XmlUpdate].Refresh();

                ButtonItemRunWhen.Text = string.Format("<font color='red'>{0}</font>", ButtonItemRunWhen.Text);
                ButtonItemRunWhen.Refresh();
            }

            if (!_ucSettings.ValidateChildren()) // validate on correct fields.
            {
                valid = false;
                ButtonItemSettings.Text = string.Format("<font color='red'>{0}</font>", ButtonItemSettings.Text);
                ButtonItemSettings.Refresh();
            }

            // Both audio screens mark the shared parent entry, so a double failure wraps it twice;
            // RemoveRedColorMenuItem removes both pairs on the next save.
            if (!_ucAudioDesign.ValidateChildren()) // validate on correct fields.
            {
                valid = false;
                ButtonItemAudioDesignEditing.Text = string.Format("<font color='red'>{0}</font>", ButtonItemAudioDesignEditing.Text);
                ButtonItemAudioDesignEditing.Refresh();

                buttonItemAudioDesign.Text = string.Format("<font color='red'>{0}</font>", buttonItemAudioDesign.Text);
                buttonItemAudioDesign.Refresh();
            }

            if (!_ucAudioEdit.ValidateChildren()) // validate on correct fields.
            {
                valid = false;
                ButtonItemAudioDesignEditing.Text = string.Format("<font color='red'>{0}</font>", ButtonItemAudioDesignEditing.Text);
                ButtonItemAudioDesignEditing.Refresh();

                buttonItemAudioEditing.Text = string.Format("<font color='red'>{0}</font>", buttonItemAudioEditing.Text);
                buttonItemAudioEditing.Refresh();
            }

            if (!_ucAfterRun.ValidateChildren()) // validate on correct fields.
            {
                valid = false;
                ButtonItemAfterRun.Text = string.Format("<font color='red'>{0}</font>", ButtonItemAfterRun.Text);
                ButtonItemAfterRun.Refresh();
            }

            if (!valid)
            {
                // One message covers every failure; the red entries show where to look.
                MessageBox.Show(this, "Niet alle veplichte velden zijn ingevuld." + Environment.NewLine + Environment.NewLine + "Selecteer het menu item welke rood wordt weergeven.", "Validatie mislukt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // create job object from data on form
            CreateJobObject();

            // validate job
            string[] validateresults = _job.Validate();
            // The screens passed, so CreateJobObject has already filled _job. JobSettings.Validate
            // returns messages, and an empty array lets the save go through; any message is listed
            // and blocks it, while _job keeps the values just written.
            if (validateresults.Length > 0)
            {
                StringBuilder strb = new StringBuilder("Opdracht is niet gevalideerd.");
                strb.AppendLine();
                foreach (string item in validateresults)
                {
                    strb.AppendLine(item);
                }
                MessageBox.Show(this, strb.ToString(), "Validatie mislukt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // Only a fully validated save clears the flag that makes closing ask to save.
            _ischanged = false;


            return true;
        }

        /// <summary>
        /// FormClosing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormJob_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Yes saves, and a failed save keeps the form open; No closes with Cancel; Cancel
            // keeps the form open. The early returns skip the _busyinit line below.
            if (_ischanged)
            {
                DialogResult res = MessageBox.Show(this, "Wilt u de wijzigingen opslaan?", "Bevestiging", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (res == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                else if (res == DialogResult.Yes)
                {
                    if (!SaveJob())
                    {
                        e.Cancel = true;
                        return;
                    }
                    // OK tells the caller that the job was saved; the close then goes on.
                    this.DialogResult = DialogResult.OK;
                }
                else if (res == DialogResult.No)
                {
                    this.DialogResult = DialogResult.Cancel;
                }
            }
            // Setting this back to true makes ShowUC ignore later calls while closing, so no user
            // control is shown in the panel. FormJob_Shown clears it when the form is shown again.
            _busyinit = true;
        }
        #endregion
        #endregion

        /// <summary>
        /// Makes a repeated Dispose skip releasing the screen controls again.
        /// </summary>
        bool _disposed; // create a field to detect duplicate Dipose() calls.

        /// <summary>
        /// Release resources.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {

                if (disposing)
                {
                    if (components != null)
                    {
                        // components holds items created in InitializeComponent, such as the error
                        // provider. The screen controls not in PanelUC are not children of the
                        // form, so they are disposed here by name, along with any template
                        // controls.
                        components.Dispose();

                        _ucAfterRun.Dispose();
                        _ucAudioDesign.Dispose();
                        _ucAudioEdit.Dispose();
                        _ucDestionation.Dispose();
                        _ucGeneral.Dispose();
                        _ucRunManual.Dispose();
                        _ucRunTimeSchema.Dispose();
                        _ucRunXml.Dispose();
                        _ucRunXmlFreeware.Dispose();
                        _ucRunAnwb.Dispose();
                        _ucRunDatfiles.Dispose();
                        _ucRunAnp.Dispose();
                        _ucSettings.Dispose();
                        _ucSourceFTP.Dispose();
                        _ucSourceHTTP.Dispose();
                        _ucSourceLocal.Dispose();
                        _ucSourceXML.Dispose();
                        _ucWelcome.Dispose();
                        foreach (KeyValuePair<SourceType, IUserControlSourceTemplate> item in _sourcetemplatesusercontrols)
                        {
                            // Null entries are templates whose control type could not be resolved.
                            if (item.Value != null)
                            {
                                ((UserControl)item.Value).Dispose();
                            }
                        }
                    }
                }

                _disposed = true;
            }
            // Called on every Dispose, so the base form always releases its own resources.
            base.Dispose(disposing);
        }


        /// <summary>
        /// Click, Get sources from internet.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItemSourcesGetData_Click(object sender, EventArgs e)
        {
            // When the download dialog reports no success, nothing in the menu changes.
            if (!LoadSources())
            {
                return;
            }

            // Counts every available template, including those without a control. When the job
            // already uses a template, its entry is clicked so that template is selected and its
            // control is shown.
            if (_sourcetemplatesusercontrols.Count > 0)
            {
                ButtonItemSourceMain.Expanded = true;
                buttonItemSourcesServices.Expanded = true;

                if (_job.SourceSection.TemplateId != Guid.Empty)
                {
                    foreach (ButtonItem item in buttonItemSourcesServices.SubItems)
                    {
                        if (((SourceType)item.Tag).Id.Equals(_job.SourceSection.TemplateId))
                        {
                            btn_Click(item, null);
                        }
                    }
                }
            }
            else
            {
                DevComponents.DotNetBar.MessageBoxEx.Show(this, "Er zijn geen andere audioleveranciers beschikbaar.", "Niet beschikbaar.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        private bool LoadSources()
        {
            // The download dialog opens only when SourcesTemplates says the list must be loaded;
            // otherwise the list it already holds is used.
            if (SourcesTemplates.SourcesMustLoad)
            {
                using (FormGetDataFromServicesPoint fg = new FormGetDataFromServicesPoint())
                {
                    fg.StartPosition = FormStartPosition.CenterParent;
                    fg.ShowDialog(this);

                    if (!fg.Success)
                    {
                        return false;
                    }
                }
            }

            if (SourcesTemplates.AvailableSources != null)
            {
                // Clearing also removes the download entry from InitializeComponent, so after a
                // load the services submenu holds only template entries.
                buttonItemSourcesServices.SubItems.Clear();

                foreach (SourceType source in SourcesTemplates.AvailableSources)
                {
                    // Unavailable templates get neither a menu entry nor a dictionary entry.
                    if (source.Available)
                    {
                        ButtonItem btn = new ButtonItem();
                        btn.Text = source.Name;
                        btn.Tag = source;
                        btn.Click += new EventHandler(btn_Click);

                        buttonItemSourcesServices.SubItems.Add(btn);

                        // ClassDefinitionUser names the control type. Type.GetType returns null
                        // when the type cannot be found, and null is then stored so btn_Click can
                        // show the template's own message.
                        Type t = Type.GetType(source.ClassDefinitionUser);
                        UCBase ucSourceTemplate = null;
                        if (t != null)
                        {
                            ucSourceTemplate = (UCBase)Activator.CreateInstance(t);
                            ucSourceTemplate.FormJobObject = this;

                            // Only the control for the job's own template is loaded from the job.
                            // The other templates' controls, and all of them for a job with an
                            // empty TemplateId, start as for a new job.
                            if (_job.SourceSection.TemplateId != Guid.Empty)
                            {
                                if (source.Id.Equals(_job.SourceSection.TemplateId))
                                {
                                    ucSourceTemplate.SetControlsWithSection(_job);
                                }
                                else
                                {
                                    ucSourceTemplate.InitControlsForNewJob();
                                }
                            }
                            else
                            {
                                ucSourceTemplate.InitControlsForNewJob();
                            }
                        }
                        _sourcetemplatesusercontrols.Add(source, (IUserControlSourceTemplate)ucSourceTemplate);
                    }
                }
                // With no available template, the services entry is disabled.
                if (this.buttonItemSourcesServices.SubItems.Count == 0)
                {
                    this.buttonItemSourcesServices.Enabled = false;
                }
            }
            return true;
        }

        /// <summary>
        /// Click, service has been clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Click(object sender, EventArgs e)
        {
            // Tag holds the SourceType stored by LoadSources. A template without a control shows
            // its MessageWhenAssemblyNotAvailable text and changes nothing.
            SourceType source = (SourceType)((ButtonItem)sender).Tag;
            if (_sourcetemplatesusercontrols[source] == null)
            {
                DevComponents.DotNetBar.MessageBoxEx.Show(this, source.MessageWhenAssemblyNotAvailable, "Niet mogelijk.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The template is stored before ChangeSource, which reads it to check the right
            // submenu entry and to pick the run options.
            _selectedsourcetemplate = source;
            ChangeSource(Sources.template);

            UCBase uc = (UCBase)_sourcetemplatesusercontrols[_selectedsourcetemplate];

            ShowUC(uc);
        }
        /// <summary>
        /// Change source 
        /// </summary>
        /// <param name="pSelectedSource"></param>
        private void ChangeSource(Sources pSelectedSource)
        {
            _selectedsources = pSelectedSource;

            // Every source entry and template entry is cleared first, so exactly one ends up
            // checked, or none for Sources.none or a template source with no template selected.
            ButtonItemSourceHTTP.Checked = false;
            ButtonItemSourceFTP.Checked = false;
            ButtonItemSourceLocal.Checked = false;
            ButtonItemSourceXML.Checked = false;
            buttonItemSourcesServices.Checked = false;

            foreach (ButtonItem item in buttonItemSourcesServices.SubItems)
            {
                item.Checked = false;
            }

            switch (pSelectedSource)
            {
                case Sources.http:
                    ButtonItemSourceHTTP.Checked = true;
                    break;
                case Sources.ftp:
                    ButtonItemSourceFTP.Checked = true;
                    break;
                case Sources.local:
                    ButtonItemSourceLocal.Checked = true;
                    break;
                case Sources.xml:
                    ButtonItemSourceXML.Checked = true;
                    break;
                case Sources.template:
                    if (_selectedsourcetemplate != null)
                    {
                        buttonItemSourcesServices.Checked = true;
                        foreach (ButtonItem item in buttonItemSourcesServices.SubItems)
                        {
                            item.Checked = item.Tag.Equals(_selectedsourcetemplate);
                        }
                    }
                    break;
            }
            // For a template source, the Name of the checked entry is compared with the ANWB, ANP
            // and DATFiles template names, while CreateJobObject compares TemplateId. A match
            // replaces the run options with that fixed control, and a template matching none of
            // them leaves the run menu as it was. Other sources get the three options back.
            if (pSelectedSource == Sources.template)
            {

                foreach (ButtonItem item in buttonItemSourcesServices.SubItems)
                {
                    if (item.Checked)
                    {
                        SourceType st = (SourceType)item.Tag;
                        if (st.Name == ANPPlatform.ANWB_TEMPLATENAME)
                        {
                            ShowWhenExecuteOptions(false, _ucRunAnwb);
                        }
                        else if (st.Name == ANPPlatform.ANP_TEMPLATENAME)
                        {
                            ShowWhenExecuteOptions(false, _ucRunAnp);
                        }
                        else if (st.Name == DATFilesProcess.DATFILES_TEMPLATENAME)
                        {
                            ShowWhenExecuteOptions(false, _ucRunDatfiles);
                        }
                    }
                }
            }
            else
            {
                ShowWhenExecuteOptions(true, null);
            }
            ButtonItemRunWhen.Refresh();

            // Listeners receive this form as sender and null event args, and can read
            // CurrentSourceEnum and CurrentSourceTemplate.
            if (SourceChangedEvent != null) SourceChangedEvent(this, null);

            CreateSummary();
        }
        /// <summary>
        /// Switches ButtonItemRunWhen between two modes. With pVisible false the submenu is
        /// emptied, the three options are cleared and the given control goes into Tag;
        /// CreateSummary, CreateJobObject, SaveJob and ButtonItemRunWhen_Click read an empty
        /// submenu as a fixed run method. With true the three buttons go back in with their checks
        /// kept, and Tag is not touched.
        /// </summary>
        public void ShowWhenExecuteOptions(bool pVisible, IUserControlJobSettingsInput pShowUserControlWhenFalse)
        {
            ButtonItemRunWhen.SubItems.Clear();
            ButtonItemRunWhen.AutoCollapseOnClick = false;
            if (pVisible == false)
            {
                foreach (KeyValuePair<ExecutionEnum, ButtonItem> item in _whenexecutesubitems)
                {
                    item.Value.Checked = false;
                }
                ButtonItemRunWhen.Tag = pShowUserControlWhenFalse;
            }
            else
            {
                foreach (KeyValuePair<ExecutionEnum, ButtonItem> item in _whenexecutesubitems)
                {
                    ButtonItemRunWhen.SubItems.Add(item.Value);
                }
                ButtonItemRunWhen.AutoCollapseOnClick = true;
            }
        }
        #endregion

        #region public properties

        /// <summary>
        /// Source chosen.
        /// </summary>
        internal Sources CurrentSourceEnum
        {
            get
            {
                return _selectedsources;
            }
        }
        /// <summary>
        /// SourceTemplate Id chosen.
        /// </summary>
        internal Guid CurrentSourceTemplate
        {
            get
            {
                // Only meaningful while a template is selected; otherwise _selectedsourcetemplate
                // is null and reading Id throws a NullReferenceException.
                return _selectedsourcetemplate.Id;
            }
        }
        /// <summary>
        /// Source type chosen.
        /// </summary>
        internal enum Sources
        {
            /// <summary>
            /// No source chosen
            /// </summary>
            none,
            /// <summary>
            /// HTTP
            /// </summary>
            http,
            /// <summary>
            /// FTP
            /// </summary>
            ftp,
            /// <summary>
            /// XML
            /// </summary>
            xml,
            /// <summary>
            /// Local
            /// </summary>
            local,
            /// <summary>
            /// Template (web service)
            /// </summary>
            template
        }
        #endregion

        #region events
        /// <summary>
        /// Event for changes on source type.
        /// </summary>
        public event EventHandler SourceChangedEvent;
        #endregion

        #region designer

        /// <summary>
        /// Create and lay out the controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ItemPanelMenu = new DevComponents.DotNetBar.ItemPanel();
            this.ButtonItemGeneral = new DevComponents.DotNetBar.ButtonItem();
            this.ButtonItemSourceMain = new DevComponents.DotNetBar.ButtonItem();
            this.ButtonItemSourceHTTP = new DevComponents.DotNetBar.ButtonItem();
            this.ButtonItemSourceFTP = new DevComponents.DotNetBar.ButtonItem();
            this.ButtonItemSourceLocal = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemSourcesServices = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemSourcesGetData = new DevComponents.DotNetBar.ButtonItem();
            this.ButtonItemSourceXML = new DevComponents.DotNetBar.ButtonItem();
            this.ButtonItemDestionation = new DevComponents.DotNetBar.ButtonItem();
            this.ButtonItemRunWhen = new DevComponents.DotNetBar.ButtonItem();
            this.ButtonItemSettings = new DevComponents.DotNetBar.ButtonItem();
            this.ButtonItemAudioDesignEditing = new DevComponents.DotNetBar.ButtonItem();
            this.ButtonItemAfterRun = new DevComponents.DotNetBar.ButtonItem();
            this.PanelUC = new System.Windows.Forms.Panel();
            this.LabelStatus = new DevComponents.DotNetBar.LabelX();
            this.LabelInfo = new DevComponents.DotNetBar.LabelX();
            this.ButtonOK = new DevComponents.DotNetBar.ButtonX();
            this.expandablePanel1 = new DevComponents.DotNetBar.ExpandablePanel();
            this.expandablePanel2 = new DevComponents.DotNetBar.ExpandablePanel();
            this.ButtonCancel = new DevComponents.DotNetBar.ButtonX();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.buttonItemAudioDesign = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemAudioEditing = new DevComponents.DotNetBar.ButtonItem();
            this.expandablePanel1.SuspendLayout();
            this.expandablePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // ItemPanelMenu
            // 
            this.ItemPanelMenu.BackColor = System.Drawing.SystemColors.Control;
            this.ItemPanelMenu.BackgroundStyle.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ItemPanelMenu.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ItemPanelMenu.BackgroundStyle.BorderBottomWidth = 1;
            this.ItemPanelMenu.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            this.ItemPanelMenu.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ItemPanelMenu.BackgroundStyle.BorderLeftWidth = 1;
            this.ItemPanelMenu.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ItemPanelMenu.BackgroundStyle.BorderRightWidth = 1;
            this.ItemPanelMenu.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ItemPanelMenu.BackgroundStyle.BorderTopWidth = 1;
            this.ItemPanelMenu.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ItemPanelMenu.BackgroundStyle.PaddingBottom = 1;
            this.ItemPanelMenu.BackgroundStyle.PaddingLeft = 1;
            this.ItemPanelMenu.BackgroundStyle.PaddingRight = 1;
            this.ItemPanelMenu.BackgroundStyle.PaddingTop = 1;
            this.ItemPanelMenu.ContainerControlProcessDialogKey = true;
            this.ItemPanelMenu.DragDropSupport = true;
            this.ItemPanelMenu.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ButtonItemGeneral,
            this.ButtonItemSourceMain,
            this.ButtonItemDestionation,
            this.ButtonItemRunWhen,
            this.ButtonItemSettings,
            this.ButtonItemAudioDesignEditing,
            this.ButtonItemAfterRun});
            this.ItemPanelMenu.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ItemPanelMenu.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ItemPanelMenu.Location = new System.Drawing.Point(12, 12);
            this.ItemPanelMenu.Name = "ItemPanelMenu";
            this.ItemPanelMenu.ReserveLeftSpace = false;
            this.ItemPanelMenu.Size = new System.Drawing.Size(203, 169);
            this.ItemPanelMenu.TabIndex = 0;
            this.ItemPanelMenu.Text = "itemPanel1";
            // 
            // ButtonItemGeneral
            // 
            this.ButtonItemGeneral.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ButtonItemGeneral.Name = "ButtonItemGeneral";
            this.ButtonItemGeneral.OptionGroup = "Job";
            this.ButtonItemGeneral.Text = "Algemeen";
            this.ButtonItemGeneral.Click += new System.EventHandler(this.ButtonItemGeneral_Click);
            this.ButtonItemGeneral.MouseHover += new System.EventHandler(this.ButtonItemGeneral_MouseHover);
            // 
            // ButtonItemSourceMain
            // 
            this.ButtonItemSourceMain.AutoExpandOnClick = true;
            this.ButtonItemSourceMain.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ButtonItemSourceMain.Name = "ButtonItemSourceMain";
            this.ButtonItemSourceMain.OptionGroup = "Job";
            this.ButtonItemSourceMain.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ButtonItemSourceHTTP,
            this.ButtonItemSourceFTP,
            this.ButtonItemSourceLocal,
            this.buttonItemSourcesServices,
            this.ButtonItemSourceXML});
            this.ButtonItemSourceMain.Text = "Bron";
            this.ButtonItemSourceMain.Click += new System.EventHandler(this.ButtonItemSourceMain_Click);
            this.ButtonItemSourceMain.MouseHover += new System.EventHandler(this.ButtonItemSourceMain_MouseHover);
            // 
            // ButtonItemSourceHTTP
            // 
            this.ButtonItemSourceHTTP.Name = "ButtonItemSourceHTTP";
            this.ButtonItemSourceHTTP.Text = "HTTP";
            this.ButtonItemSourceHTTP.Click += new System.EventHandler(this.ButtonItemSourceHTTP_Click);
            // 
            // ButtonItemSourceFTP
            // 
            this.ButtonItemSourceFTP.Name = "ButtonItemSourceFTP";
            this.ButtonItemSourceFTP.OptionGroup = "Job";
            this.ButtonItemSourceFTP.Text = "FTP";
            this.ButtonItemSourceFTP.Click += new System.EventHandler(this.ButtonItemSourceFTP_Click);
            // 
            // ButtonItemSourceLocal
            // 
            this.ButtonItemSourceLocal.Name = "ButtonItemSourceLocal";
            this.ButtonItemSourceLocal.Text = "Lokaal of netwerk";
            this.ButtonItemSourceLocal.Click += new System.EventHandler(this.ButtonItemSourceLocal_Click);
            // 
            // buttonItemSourcesServices
            // 
            this.buttonItemSourcesServices.Name = "buttonItemSourcesServices";
            this.buttonItemSourcesServices.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemSourcesGetData});
            this.buttonItemSourcesServices.Text = "Audio leveranciers";
            // 
            // buttonItemSourcesGetData
            // 
            this.buttonItemSourcesGetData.Name = "buttonItemSourcesGetData";
            this.buttonItemSourcesGetData.Text = "(klik hier voor het ophalen van gegevens. Internet is nodig).";
            this.buttonItemSourcesGetData.Click += new System.EventHandler(this.buttonItemSourcesGetData_Click);
            // 
            // ButtonItemSourceXML
            // 
            this.ButtonItemSourceXML.Name = "ButtonItemSourceXML";
            this.ButtonItemSourceXML.Text = "XML";
            this.ButtonItemSourceXML.Click += new System.EventHandler(this.ButtonItemSourceXML_Click);
            // 
            // ButtonItemDestionation
            // 
            this.ButtonItemDestionation.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ButtonItemDestionation.Name = "ButtonItemDestionation";
            this.ButtonItemDestionation.OptionGroup = "Job";
            this.ButtonItemDestionation.Text = "Doel lokaties en audio conversies";
            this.ButtonItemDestionation.Click += new System.EventHandler(this.ButtonItemDestionation_Click);
            this.ButtonItemDestionation.MouseHover += new System.EventHandler(this.ButtonItemDestionation_MouseHover);
            // 
            // ButtonItemRunWhen
            // 
            this.ButtonItemRunWhen.Name = "ButtonItemRunWhen";
            this.ButtonItemRunWhen.OptionGroup = "Job";
            this.ButtonItemRunWhen.Text = "Wanneer uitvoeren";
            this.ButtonItemRunWhen.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.ButtonItemRunWhen_PopupOpen);
            this.ButtonItemRunWhen.Click += new System.EventHandler(this.ButtonItemRunWhen_Click);
            this.ButtonItemRunWhen.MouseHover += new System.EventHandler(this.ButtonItemRunWhen_MouseHover);
            // 
            // ButtonItemSettings
            // 
            this.ButtonItemSettings.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ButtonItemSettings.Name = "ButtonItemSettings";
            this.ButtonItemSettings.OptionGroup = "Job";
            this.ButtonItemSettings.Text = "Instellingen en validaties";
            this.ButtonItemSettings.Click += new System.EventHandler(this.ButtonItemConditions_Click);
            this.ButtonItemSettings.MouseHover += new System.EventHandler(this.ButtonItemConditions_MouseHover);
            // 
            // ButtonItemAudioDesignEditing
            // 
            this.ButtonItemAudioDesignEditing.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ButtonItemAudioDesignEditing.Name = "ButtonItemAudioDesignEditing";
            this.ButtonItemAudioDesignEditing.OptionGroup = "Job";
            this.ButtonItemAudioDesignEditing.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemAudioEditing,
            this.buttonItemAudioDesign});
            this.ButtonItemAudioDesignEditing.Text = "Audiovormgeving en bewerken";
            this.ButtonItemAudioDesignEditing.Click += new System.EventHandler(this.ButtonItemAudioDesignEditing_Click);
            // 
            // ButtonItemAfterRun
            // 
            this.ButtonItemAfterRun.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ButtonItemAfterRun.Name = "ButtonItemAfterRun";
            this.ButtonItemAfterRun.OptionGroup = "Job";
            this.ButtonItemAfterRun.Text = "Na het uitvoeren";
            this.ButtonItemAfterRun.Click += new System.EventHandler(this.ButtonItemAfterRun_Click);
            this.ButtonItemAfterRun.MouseHover += new System.EventHandler(this.ButtonItemAfterRun_MouseHover);
            // 
            // PanelUC
            // 
            this.PanelUC.Location = new System.Drawing.Point(221, 12);
            this.PanelUC.Name = "PanelUC";
            this.PanelUC.Size = new System.Drawing.Size(477, 466);
            this.PanelUC.TabIndex = 1;
            // 
            // LabelStatus
            // 
            this.LabelStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelStatus.ForeColor = System.Drawing.Color.Black;
            this.LabelStatus.Location = new System.Drawing.Point(3, 28);
            this.LabelStatus.Name = "LabelStatus";
            this.LabelStatus.Size = new System.Drawing.Size(194, 88);
            this.LabelStatus.TabIndex = 0;
            this.LabelStatus.Text = "<span width='110'><b>Omschrijving:</b></span>{0}<br/>\r\n<span width='110'><b>Uitvoeren:</b></span>{1}<br/>\r\n<span width='110'><b>Bron:</b></span>{2}<br/>\r\n";
            this.LabelStatus.TextLineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // LabelInfo
            // 
            this.LabelInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelInfo.ForeColor = System.Drawing.Color.Black;
            this.LabelInfo.Location = new System.Drawing.Point(3, 34);
            this.LabelInfo.Name = "LabelInfo";
            this.LabelInfo.Size = new System.Drawing.Size(194, 100);
            this.LabelInfo.TabIndex = 0;
            this.LabelInfo.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.LabelInfo.WordWrap = true;
            // 
            // ButtonOK
            // 
            this.ButtonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonOK.Location = new System.Drawing.Point(15, 455);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 4;
            this.ButtonOK.Text = "Opslaan";
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // expandablePanel1
            // 
            this.expandablePanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.expandablePanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.expandablePanel1.Controls.Add(this.LabelInfo);
            this.expandablePanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.expandablePanel1.ExpandButtonVisible = false;
            this.expandablePanel1.Location = new System.Drawing.Point(12, 312);
            this.expandablePanel1.Name = "expandablePanel1";
            this.expandablePanel1.Size = new System.Drawing.Size(203, 137);
            this.expandablePanel1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanel1.Style.BackColor1.Color = System.Drawing.Color.WhiteSmoke;
            this.expandablePanel1.Style.BackColor2.Color = System.Drawing.Color.WhiteSmoke;
            this.expandablePanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.expandablePanel1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandablePanel1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandablePanel1.Style.GradientAngle = 90;
            this.expandablePanel1.TabIndex = 0;
            this.expandablePanel1.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanel1.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandablePanel1.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandablePanel1.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.expandablePanel1.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandablePanel1.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.expandablePanel1.TitleStyle.GradientAngle = 90;
            this.expandablePanel1.TitleText = "Info";
            // 
            // expandablePanel2
            // 
            this.expandablePanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.expandablePanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.expandablePanel2.Controls.Add(this.LabelStatus);
            this.expandablePanel2.DisabledBackColor = System.Drawing.Color.Empty;
            this.expandablePanel2.ExpandButtonVisible = false;
            this.expandablePanel2.Location = new System.Drawing.Point(12, 187);
            this.expandablePanel2.Name = "expandablePanel2";
            this.expandablePanel2.Size = new System.Drawing.Size(203, 119);
            this.expandablePanel2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanel2.Style.BackColor1.Color = System.Drawing.Color.WhiteSmoke;
            this.expandablePanel2.Style.BackColor2.Color = System.Drawing.Color.WhiteSmoke;
            this.expandablePanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.expandablePanel2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandablePanel2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandablePanel2.Style.GradientAngle = 90;
            this.expandablePanel2.TabIndex = 1;
            this.expandablePanel2.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanel2.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandablePanel2.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandablePanel2.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.expandablePanel2.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandablePanel2.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.expandablePanel2.TitleStyle.GradientAngle = 90;
            this.expandablePanel2.TitleText = "Opdracht";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonCancel.CausesValidation = false;
            this.ButtonCancel.Location = new System.Drawing.Point(106, 455);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 5;
            this.ButtonCancel.Text = "Annuleer";
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // buttonItemAudioDesign
            // 
            this.buttonItemAudioDesign.Name = "buttonItemAudioDesign";
            this.buttonItemAudioDesign.Text = "Audiovormgeving instellen";
            this.buttonItemAudioDesign.Click += new System.EventHandler(this.ButtonItemAudioDesign_Click);
            this.buttonItemAudioDesign.MouseHover += new System.EventHandler(this.ButtonItemAudioDesign_MouseHover);
            // 
            // buttonItemAudioEditing
            // 
            this.buttonItemAudioEditing.Name = "buttonItemAudioEditing";
            this.buttonItemAudioEditing.Text = "Audiobewerk opties";
            this.buttonItemAudioEditing.Click += new System.EventHandler(this.buttonItemAudioEditing_Click);
            this.buttonItemAudioEditing.MouseHover += new System.EventHandler(this.buttonItemAudioEditing_MouseHover);
            // 
            // FormJob
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(194, 217, 247);
            this.ClientSize = new System.Drawing.Size(715, 489);
            this.Controls.Add(this.PanelUC);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.ItemPanelMenu);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.expandablePanel1);
            this.Controls.Add(this.expandablePanel2);
            this.DoubleBuffered = true;
            this.EnableGlass = false;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormJob";
            this.ShowIcon = false;
            this.Text = "Opdracht";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormJob_FormClosing);
            this.Shown += new System.EventHandler(this.FormJob_Shown);
            this.expandablePanel1.ResumeLayout(false);
            this.expandablePanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
