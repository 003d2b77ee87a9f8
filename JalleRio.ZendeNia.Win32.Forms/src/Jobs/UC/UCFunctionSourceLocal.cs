/*
 * A Windows Forms user control for choosing a local or network file as a job's source. It pairs a
 * path text box and a file-dialog button with a check box that says whether the source file is
 * removed once the job succeeds. The hosting form fills it through SetControlsWithSection, writes
 * it back into the job's SourceSection with GetSectionData, and checks it with ValidateChildren. A
 * TextChanged and Validating pair controls whether leaving the path box runs the file-type check.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using JalleRio.ZendeNia.Lib.Job.Setting;
using Section = JalleRio.ZendeNia.Lib.Job.Setting.Section;
using JalleRio.ZendeNia.Win32.Forms.Jobs.Support;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
  /// <summary>
  /// Dit is de bedieningsinterface voor de uit te voeren taak bronactie 'lokaal / netwerk'.
  /// </summary>
  public class UCFunctionSourceLocal : UserControl, IUserControlJobSettingsInput
  {
    private IContainer components;
    private TextBoxX TextBoxAudioFile;
    private CheckBoxX CheckBoxRemoveFile;
    private ButtonX ButtonSelectFileOpener;
    private GroupPanel groupPanel1;
    private LabelX labelX1;
    private ErrorProvider errorProvider1;
    private LabelX labelX7;
    private JalleRio.Lib.UserControls.Drawing.Line line1;

    /// <summary>
    /// Init component.
    /// </summary>
    public UCFunctionSourceLocal()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Controleer de input gegevens.
    /// </summary>
    /// <returns></returns>
    public override bool ValidateChildren()
    {
      // Only checks that the path is non-empty; the file-type check runs in the Validating handler
      // instead, and base validation is not called.
      bool iIsValid = true;

      // Clearing first removes a mark left by an earlier call once the field has been filled.
      this.errorProvider1.Clear();

      // A path made only of spaces counts as filled here.
      if (this.TextBoxAudioFile.Text == string.Empty)
      {
        this.errorProvider1.SetError(this.TextBoxAudioFile, "Verplicht veld.");
        iIsValid = false;

      }

      return iIsValid;

    }

    #region Event Procedures

    /// <summary>
    /// Toon het bestandsvenster om een bestand te selecteren.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ButtonSelectFile_Click(object sender, EventArgs e)
    {
      // Toon OpenFileDialog boxje.
      OpenFileDialog iOpenFileDialog = new OpenFileDialog();
      iOpenFileDialog.Filter = "Alle bestanden (*.*)|*.*";
      iOpenFileDialog.Title = "Selecteer het bron bestand.";
      iOpenFileDialog.Multiselect = false;

      // Zet bestand indien opgegeven in dit tekstveld.
      if (this.TextBoxAudioFile.Text != string.Empty && File.Exists(this.TextBoxAudioFile.Text))
      {
        // The current path is preset only when that file exists, so the dialog opens on it;
        // otherwise the dialog starts with no file name.
        iOpenFileDialog.FileName = this.TextBoxAudioFile.Text;
      }

      // Cancelling leaves the text untouched; accepting sets it, which raises TextChanged and
      // turns validation back on.
      if (iOpenFileDialog.ShowDialog(this) == DialogResult.OK)
      {
        // Neem het geselecteerde bestand over.
        this.TextBoxAudioFile.Text = iOpenFileDialog.FileName;
      }
    }
    #endregion Event Procedures

    #region IUserControlJobSettingsInput

    /// <summary>
    /// Initial controls for a new job.
    /// </summary>
    public void InitControlsForNewJob()
    {
    }


    public void SetControlsWithSection(JobSettings pJobSettings)
    {
      // Wraps the single section in a one-element array because the array overload reads only
      // element 0.
      this.SetControlsWithSection(new Section.ISection[] { pJobSettings.SourceSection });
    }

    /// <summary>
    /// Toon alle input velden met de huidige inhoud.
    /// </summary>
    /// <param name="pSection"></param>
    public void SetControlsWithSection(Section.ISection[] pSection)
    {
      // The first element must be a SourceSection or the cast throws; an empty array throws as
      // well, and extra elements are ignored.
      Section.SourceSection iSourceSection = (Section.SourceSection)pSection[0];

      this.TextBoxAudioFile.Text = iSourceSection.File;
      this.CheckBoxRemoveFile.Checked = iSourceSection.FileRemoveWhenFinish;
    }
    
    /// <summary>
    /// Lees alle input velden en schrijf deze naar de parameter.
    /// </summary>
    /// <param name="pJobSettings"></param>
    public void GetSectionData(ref JobSettings pJobSettings)
    {
      // Writes into the SourceSection object already held by the caller's settings, so the change
      // is seen without reassigning the ref parameter.
      pJobSettings.SourceSection.File = this.TextBoxAudioFile.Text;
      pJobSettings.SourceSection.FileRemoveWhenFinish = this.CheckBoxRemoveFile.Checked;
    }


    /// <summary>
    /// Alle controls met de text die in de array string wordt gegeven verbergen.
    /// </summary>
    /// <param name="pControlsToHide"></param>
    public void HideControls(string[] pControlsToHide)
    {
      // The collection passed holds only groupPanel1, and the input fields sit inside that panel.
      StaticFunctionsUserControlInput.HideControls(this.Controls, pControlsToHide);
    }
    
    /// <summary>
    /// Alle labels met de text die in de dictionary wordt gegeven wijzigen.
    /// </summary>
    /// <param name="pChangeLabels"></param>
    public void ChangeLabels(Dictionary<string,string> pChangeLabels)
    {
      StaticFunctionsUserControlInput.ChangeLabels(this.Controls, pChangeLabels);
    }
    
    #endregion IUserControlJobSettingsInput


    /// <summary>The form that displays this userControl</summary>
    public FormJob FormJobObject { get; set; }

    private void TextBoxAudioFile_TextChanged(object sender, EventArgs e)
    {
      // Undoes the switch-off made after a rejected value, so the next focus change checks the
      // edited path again.
      this.TextBoxAudioFile.CausesValidation = true;

    }

    private void TextBoxAudioFile_Validating(object sender, CancelEventArgs e)
    {
      // Want to validate file on saving form.
      bool iCancelEventArgs = !SupportInput.ValidateTypeAudiofile(this.TextBoxAudioFile.Text);

      if (iCancelEventArgs)
      {
        // Cancelling keeps focus in the box; clearing CausesValidation afterwards lets the next
        // attempt to leave succeed without rerunning the check until the text changes.
        e.Cancel = true;
        this.TextBoxAudioFile.CausesValidation = false;
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// errorProvider1 is created with the components container, so Dispose releases it; both
    /// path-box event handlers are wired here.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      this.ButtonSelectFileOpener = new ButtonX();
      this.CheckBoxRemoveFile = new CheckBoxX();
      this.TextBoxAudioFile = new TextBoxX();
      this.groupPanel1 = new GroupPanel();
      this.labelX7 = new LabelX();
      this.line1 = new JalleRio.Lib.UserControls.Drawing.Line();
      this.labelX1 = new LabelX();
      this.errorProvider1 = new ErrorProvider(this.components);
      this.groupPanel1.SuspendLayout();
      ((ISupportInitialize)(this.errorProvider1)).BeginInit();
      this.SuspendLayout();
      // 
      // ButtonSelectFileOpener
      // 
      this.ButtonSelectFileOpener.AccessibleRole = AccessibleRole.PushButton;
      this.ButtonSelectFileOpener.Image = JalleRio.ZendeNia.Win32.Properties.Resources.FolderOpenSmall;
      this.ButtonSelectFileOpener.Location = new Point(436, 47);
      this.ButtonSelectFileOpener.Name = "ButtonSelectFileOpener";
      this.ButtonSelectFileOpener.Size = new Size(23, 20);
      this.ButtonSelectFileOpener.TabIndex = 1;
      this.ButtonSelectFileOpener.Click += new EventHandler(this.ButtonSelectFile_Click);
      // 
      // CheckBoxRemoveFile
      // 
      this.CheckBoxRemoveFile.BackColor = Color.Transparent;
      this.CheckBoxRemoveFile.BackgroundStyle.Class = "";
      this.CheckBoxRemoveFile.BackgroundStyle.CornerType = eCornerType.Square;
      this.CheckBoxRemoveFile.Location = new Point(12, 90);
      this.CheckBoxRemoveFile.Name = "CheckBoxRemoveFile";
      this.CheckBoxRemoveFile.Size = new Size(448, 20);
      this.CheckBoxRemoveFile.TabIndex = 2;
      this.CheckBoxRemoveFile.Text = "Verwijder audiobestand bij de bron zodra de opdracht met succes wordt uitgevoerd.";
      this.CheckBoxRemoveFile.TextColor = Color.Black;
      // 
      // TextBoxAudioFile
      // 
      this.TextBoxAudioFile.Border.Class = "TextBoxBorder";
      this.TextBoxAudioFile.Border.CornerType = eCornerType.Square;
      this.TextBoxAudioFile.Location = new Point(110, 47);
      this.TextBoxAudioFile.MaxLength = 255;
      this.TextBoxAudioFile.Name = "TextBoxAudioFile";
      this.TextBoxAudioFile.Size = new Size(320, 20);
      this.TextBoxAudioFile.TabIndex = 0;
      this.TextBoxAudioFile.WatermarkText = "<Verplicht veld>";
      this.TextBoxAudioFile.TextChanged += new EventHandler(this.TextBoxAudioFile_TextChanged);
      this.TextBoxAudioFile.Validating += new CancelEventHandler(this.TextBoxAudioFile_Validating);
      // 
      // groupPanel1
      // 
      this.groupPanel1.CanvasColor = SystemColors.Control;
      this.groupPanel1.ColorSchemeStyle = eDotNetBarStyle.Office2007;
      this.groupPanel1.Controls.Add(this.labelX7);
      this.groupPanel1.Controls.Add(this.line1);
      this.groupPanel1.Controls.Add(this.labelX1);
      this.groupPanel1.Controls.Add(this.ButtonSelectFileOpener);
      this.groupPanel1.Controls.Add(this.CheckBoxRemoveFile);
      this.groupPanel1.Controls.Add(this.TextBoxAudioFile);
      this.groupPanel1.Dock = DockStyle.Fill;
      this.groupPanel1.Location = new Point(0, 0);
      this.groupPanel1.Name = "groupPanel1";
      this.groupPanel1.Size = new Size(477, 466);
      this.groupPanel1.Style.BackColor = Color.FromArgb(239, 239, 239);
      this.groupPanel1.Style.BackColor2 = Color.FromArgb(239, 239, 239);
      this.groupPanel1.Style.BackColorGradientAngle = 90;
      this.groupPanel1.Style.BorderBottom = eStyleBorderType.Solid;
      this.groupPanel1.Style.BorderBottomWidth = 1;
      this.groupPanel1.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
      this.groupPanel1.Style.BorderLeft = eStyleBorderType.Solid;
      this.groupPanel1.Style.BorderLeftWidth = 1;
      this.groupPanel1.Style.BorderRight = eStyleBorderType.Solid;
      this.groupPanel1.Style.BorderRightWidth = 1;
      this.groupPanel1.Style.BorderTop = eStyleBorderType.Solid;
      this.groupPanel1.Style.BorderTopWidth = 1;
      this.groupPanel1.Style.Class = "";
      this.groupPanel1.Style.CornerDiameter = 4;
      this.groupPanel1.Style.CornerType = eCornerType.Rounded;
      this.groupPanel1.Style.TextColorSchemePart = eColorSchemePart.PanelText;
      this.groupPanel1.Style.TextLineAlignment = eStyleTextAlignment.Near;
      this.groupPanel1.StyleMouseDown.Class = "";
      this.groupPanel1.StyleMouseDown.CornerType = eCornerType.Square;
      this.groupPanel1.StyleMouseOver.Class = "";
      this.groupPanel1.StyleMouseOver.CornerType = eCornerType.Square;
      this.groupPanel1.TabIndex = 3;
      this.groupPanel1.Text = "Bron: lokaal / netwerk";
      // 
      // labelX7
      // 
      this.labelX7.BackColor = Color.Transparent;
      this.labelX7.BackgroundStyle.Class = "";
      this.labelX7.BackgroundStyle.CornerType = eCornerType.Square;
      this.labelX7.Location = new Point(11, 10);
      this.labelX7.Name = "labelX7";
      this.labelX7.Size = new Size(96, 17);
      this.labelX7.TabIndex = 129;
      this.labelX7.Text = "Lokaal / netwerk";
      // 
      // line1
      // 
      this.line1.EndColor = Color.FromArgb(175, 210, 255);
      this.line1.HeightLine = 1;
      this.line1.Location = new Point(37, 21);
      this.line1.Name = "line1";
      this.line1.Size = new Size(423, 1);
      this.line1.StartColor = Color.FromArgb(186, 222, 221);
      this.line1.TabIndex = 130;
      // 
      // labelX1
      // 
      this.labelX1.BackColor = Color.Transparent;
      this.labelX1.BackgroundStyle.Class = "";
      this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
      this.labelX1.ForeColor = Color.Black;
      this.labelX1.Location = new Point(12, 47);
      this.labelX1.Name = "labelX1";
      this.labelX1.Size = new Size(92, 20);
      this.labelX1.TabIndex = 63;
      this.labelX1.Text = "Audiobestand:";
      // 
      // errorProvider1
      // 
      this.errorProvider1.ContainerControl = this;
      // 
      // UCFunctionSourceLocal
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.groupPanel1);
      this.Name = "UCFunctionSourceLocal";
      this.Size = new Size(477, 466);
      this.groupPanel1.ResumeLayout(false);
      ((ISupportInitialize)(this.errorProvider1)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion Component Designer generated code

  }
}
