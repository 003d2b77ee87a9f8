/*
 * Edits a time-based schedule: a minute within each hour, an optional second minute, and a mode
 * for each weekday (not running, every hour, or between a start and end hour). The weekday rows
 * are built in code by AddDayControls and kept in three dictionaries keyed by DayOfWeek;
 * validation, loading and saving all walk these dictionaries. SetStateControls keeps the
 * second-minute and hour inputs enabled or disabled to match the checkbox and the selected modes.
 * GetSectionData also switches the execution method to the time schedule.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    /// <summary>
    /// Dit is de bedieningsinterface voor 'wanneer uitvoeren: tijd schema': per dag niet, elk uur
    /// of tussen twee uren, steeds op de ingestelde minuut (en eventueel een tweede minuut).
    /// </summary>
    public class UCFunctionTimeSchema : UCBase, IUserControlJobSettingsInput
    {
        /// <summary>Dagnamen, op volgorde van DayOfWeek.</summary>
        private static readonly string[] DAYNAMES = { "Zondag", "Maandag", "Dinsdag", "Woensdag", "Donderdag", "Vrijdag", "Zaterdag" };

        /// <summary>Keuzes per dag, op volgorde van DayTime.DayTimeMode.</summary>
        private static readonly string[] DAYMODES = { "Niet uitvoeren", "Elk uur", "Tussen de uren" };

        private IContainer components;
        private ErrorProvider errorProvider1;
        private LabelX labelX7;
        private JalleRio.Lib.UserControls.Drawing.Line line1;
        private LabelX labelX1;
        private IntegerInput IntegerInputStartMinute;
        private CheckBoxX CheckBoxStartMinuteSecond;
        private IntegerInput IntegerInputStartMinuteSecond;
        private LabelX labelX8;
        private JalleRio.Lib.UserControls.Drawing.Line line2;
        /// <summary>
        /// The three dictionaries are filled together in AddDayControls, so every key in _daymode
        /// is also present in the other two. The loops over _daymode.Keys rely on this.
        /// </summary>
        private Dictionary<DayOfWeek, ComboBox> _daymode = new Dictionary<DayOfWeek, ComboBox>();
        private Dictionary<DayOfWeek, IntegerInput> _daystarthour = new Dictionary<DayOfWeek, IntegerInput>();
        private Dictionary<DayOfWeek, IntegerInput> _dayendhour = new Dictionary<DayOfWeek, IntegerInput>();

        public UCFunctionTimeSchema()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Controleer de input gegevens: tussen de uren mag het begin uur niet na het eind uur liggen.
        /// </summary>
        public override bool ValidateChildren()
        {
            bool iIsValid = true;
            this.errorProvider1.Clear();
            // Only days in between-hours mode are checked. A start equal to the end passes, so 9
            // to 9 is valid while 10 to 9 marks the end hour.
            foreach (DayOfWeek day in this._daymode.Keys)
            {
                // SelectedIndex is compared with the enum value, so DAYMODES must stay in the same
                // order as DayTime.DayTimeMode.
                if (this._daymode[day].SelectedIndex == (int)DayTime.DayTimeMode.ExecuteBetweenHours && this._daystarthour[day].Value > this._dayendhour[day].Value)
                {
                    this.errorProvider1.SetError(this._dayendhour[day], "Het eind uur ligt voor het begin uur.");
                    iIsValid = false;
                }
            }
            return iIsValid;
        }

        /// <summary>
        /// Uses the EventHandler signature so it can serve both the checkbox and every day combo
        /// box. It is also called directly after loading and at the end of InitializeComponent.
        /// </summary>
        private void SetStateControls(object sender, EventArgs e)
        {
            this.IntegerInputStartMinuteSecond.Enabled = this.CheckBoxStartMinuteSecond.Checked;
            foreach (DayOfWeek day in this._daymode.Keys)
            {
                // Hour inputs are editable only in between-hours mode; they keep their values
                // while disabled.
                bool iBetween = this._daymode[day].SelectedIndex == (int)DayTime.DayTimeMode.ExecuteBetweenHours;
                this._daystarthour[day].Enabled = iBetween;
                this._dayendhour[day].Enabled = iBetween;
            }
        }

        #region IUserControlJobSettingsInput

        public new void InitControlsForNewJob()
        {
        }

        public new void SetControlsWithSection(JobSettings pJobSettings)
        {
            this.SetControlsWithSection(new ISection[] { pJobSettings.ExecutionSection });
        }

        public void SetControlsWithSection(ISection[] pSection)
        {
            ExecutionSection iExecutionSection = (ExecutionSection)pSection[0];
            this.IntegerInputStartMinute.Value = iExecutionSection.StartMinute;
            this.CheckBoxStartMinuteSecond.Checked = iExecutionSection.UseStarthourSecond;
            this.IntegerInputStartMinuteSecond.Value = iExecutionSection.StartMinuteSecond;
            // All seven days exist as keys, so any DayOfWeek in the stored schema finds its
            // controls; days absent from the schema keep their current values. The stored mode
            // must be 0 to 2 to be a valid combo box index.
            foreach (KeyValuePair<DayOfWeek, DayTime> day in iExecutionSection.Timeschema)
            {
                this._daymode[day.Key].SelectedIndex = (int)day.Value.DaytimeMode;
                this._daystarthour[day.Key].Value = day.Value.Starthour;
                this._dayendhour[day.Key].Value = day.Value.Endhour;
            }
            // Calling this directly makes every enabled state match the loaded data, even when
            // setting a value raised no change event.
            this.SetStateControls(this, EventArgs.Empty);
        }

        /// <summary>
        /// Schrijft het tijd schema en zet de manier van uitvoeren op 'tijd schema' (de wizard zet
        /// die zelf niet).
        /// </summary>
        public void GetSectionData(ref JobSettings pJobSettings)
        {
            ExecutionSection iExecutionSection = pJobSettings.ExecutionSection;
            iExecutionSection.ExecutionMethod = ExecutionEnum.Timeschema;
            iExecutionSection.StartMinute = this.IntegerInputStartMinute.Value;
            iExecutionSection.UseStarthourSecond = this.CheckBoxStartMinuteSecond.Checked;
            // The second minute is stored even when its checkbox is off.
            iExecutionSection.StartMinuteSecond = this.IntegerInputStartMinuteSecond.Value;
            // Each day gets a new DayTime that replaces the stored entry. Hours are saved for
            // every mode, not only for between-hours.
            foreach (DayOfWeek day in this._daymode.Keys)
            {
                iExecutionSection.Timeschema[day] = new DayTime
                {
                    DaytimeMode = (DayTime.DayTimeMode)this._daymode[day].SelectedIndex,
                    Starthour = this._daystarthour[day].Value,
                    Endhour = this._dayendhour[day].Value
                };
            }
        }

        public void HideControls(string[] pControlsToHide)
        {
            StaticFunctionsUserControlInput.HideControls(this.Controls, pControlsToHide);
        }

        public void ChangeLabels(Dictionary<string, string> pChangeLabels)
        {
            StaticFunctionsUserControlInput.ChangeLabels(this.Controls, pChangeLabels);
        }

        public new FormJob FormJobObject { get; set; }

        #endregion IUserControlJobSettingsInput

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
        /// Eén regel per dag (maandag eerst): naam, keuze, begin uur en eind uur.
        /// </summary>
        private void AddDayControls(DayOfWeek pDay, int pTop, int pTabIndex)
        {
            // DayOfWeek starts at Sunday = 0, matching the order of DAYNAMES, so Monday picks
            // 'Maandag'. The day suffix keeps each control name unique, for example
            // 'integerInputEndMonday'.
            LabelX iLabel = new LabelX { BackColor = Color.Transparent, Location = new Point(12, pTop), Name = "labelDay" + pDay, Size = new Size(80, 20), Text = DAYNAMES[(int)pDay] + ":" };
            ComboBox iMode = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, pTop), Name = "comboBoxMode" + pDay, Size = new Size(130, 21), TabIndex = pTabIndex };
            iMode.Items.AddRange(DAYMODES);
            // Every row starts in every-hour mode. This is set before the handler is attached, so
            // it does not raise SetStateControls.
            iMode.SelectedIndex = (int)DayTime.DayTimeMode.ExecuteEveryHour;
            iMode.SelectedIndexChanged += new EventHandler(this.SetStateControls);
            IntegerInput iStart = new IntegerInput { Location = new Point(245, pTop), MinValue = 0, MaxValue = 23, Name = "integerInputStart" + pDay, ShowUpDown = true, Size = new Size(45, 20), TabIndex = pTabIndex + 1 };
            LabelX iTo = new LabelX { BackColor = Color.Transparent, Location = new Point(295, pTop), Name = "labelTo" + pDay, Size = new Size(20, 20), Text = "tot" };
            // Both hour inputs allow 0 to 23. The end hour starts at 23, so a row switched to
            // between-hours passes validation for any start hour.
            IntegerInput iEnd = new IntegerInput { Location = new Point(320, pTop), MinValue = 0, MaxValue = 23, Name = "integerInputEnd" + pDay, ShowUpDown = true, Size = new Size(45, 20), TabIndex = pTabIndex + 2, Value = 23 };
            LabelX iHour = new LabelX { BackColor = Color.Transparent, Location = new Point(370, pTop), Name = "labelHour" + pDay, Size = new Size(30, 20), Text = "uur" };
            this.groupPanel1.Controls.AddRange(new Control[] { iLabel, iMode, iStart, iTo, iEnd, iHour });
            this._daymode.Add(pDay, iMode);
            this._daystarthour.Add(pDay, iStart);
            this._dayendhour.Add(pDay, iEnd);
        }

        /// <summary>
        /// The day loop maps i to (i + 1) % 7. So i = 0 gives Monday at top 130 with tab index 3,
        /// and i = 6 gives Sunday at top 298 with tab index 21, continuing after the three minute
        /// controls. The closing SetStateControls call disables all hour inputs, since every row
        /// starts in every-hour mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.errorProvider1 = new ErrorProvider(this.components);
            this.labelX7 = new LabelX();
            this.line1 = new JalleRio.Lib.UserControls.Drawing.Line();
            this.labelX1 = new LabelX();
            this.IntegerInputStartMinute = new IntegerInput();
            this.CheckBoxStartMinuteSecond = new CheckBoxX();
            this.IntegerInputStartMinuteSecond = new IntegerInput();
            this.labelX8 = new LabelX();
            this.line2 = new JalleRio.Lib.UserControls.Drawing.Line();
            this.groupPanel1.SuspendLayout();
            ((ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.labelX7);
            this.groupPanel1.Controls.Add(this.line1);
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Controls.Add(this.IntegerInputStartMinute);
            this.groupPanel1.Controls.Add(this.CheckBoxStartMinuteSecond);
            this.groupPanel1.Controls.Add(this.IntegerInputStartMinuteSecond);
            this.groupPanel1.Controls.Add(this.labelX8);
            this.groupPanel1.Controls.Add(this.line2);
            this.groupPanel1.Text = "Wanneer uitvoeren: tijd schema";
            // 
            // labelX7
            // 
            this.labelX7.BackColor = Color.Transparent;
            this.labelX7.Location = new Point(11, 10);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new Size(60, 17);
            this.labelX7.Text = "Starttijd";
            // 
            // line1
            // 
            this.line1.EndColor = Color.FromArgb(175, 210, 255);
            this.line1.HeightLine = 1;
            this.line1.Location = new Point(71, 21);
            this.line1.Name = "line1";
            this.line1.Size = new Size(389, 1);
            this.line1.StartColor = Color.FromArgb(186, 222, 221);
            // 
            // labelX1
            // 
            this.labelX1.BackColor = Color.Transparent;
            this.labelX1.Location = new Point(12, 40);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(220, 20);
            this.labelX1.Text = "Uitvoeren elk uur op minuut:";
            // 
            // IntegerInputStartMinute
            // 
            this.IntegerInputStartMinute.Location = new Point(245, 40);
            this.IntegerInputStartMinute.MinValue = 0;
            this.IntegerInputStartMinute.MaxValue = 59;
            this.IntegerInputStartMinute.Name = "IntegerInputStartMinute";
            this.IntegerInputStartMinute.ShowUpDown = true;
            this.IntegerInputStartMinute.Size = new Size(45, 20);
            this.IntegerInputStartMinute.TabIndex = 0;
            this.IntegerInputStartMinute.Value = 53;
            // 
            // CheckBoxStartMinuteSecond
            // 
            this.CheckBoxStartMinuteSecond.BackColor = Color.Transparent;
            this.CheckBoxStartMinuteSecond.Location = new Point(12, 66);
            this.CheckBoxStartMinuteSecond.Name = "CheckBoxStartMinuteSecond";
            this.CheckBoxStartMinuteSecond.Size = new Size(220, 20);
            this.CheckBoxStartMinuteSecond.TabIndex = 1;
            this.CheckBoxStartMinuteSecond.Text = "En ook op minuut:";
            this.CheckBoxStartMinuteSecond.TextColor = Color.Black;
            this.CheckBoxStartMinuteSecond.CheckedChanged += new EventHandler(this.SetStateControls);
            // 
            // IntegerInputStartMinuteSecond
            // 
            this.IntegerInputStartMinuteSecond.Enabled = false;
            this.IntegerInputStartMinuteSecond.Location = new Point(245, 66);
            this.IntegerInputStartMinuteSecond.MinValue = 0;
            this.IntegerInputStartMinuteSecond.MaxValue = 59;
            this.IntegerInputStartMinuteSecond.Name = "IntegerInputStartMinuteSecond";
            this.IntegerInputStartMinuteSecond.ShowUpDown = true;
            this.IntegerInputStartMinuteSecond.Size = new Size(45, 20);
            this.IntegerInputStartMinuteSecond.TabIndex = 2;
            // 
            // labelX8
            // 
            this.labelX8.BackColor = Color.Transparent;
            this.labelX8.Location = new Point(11, 100);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new Size(60, 17);
            this.labelX8.Text = "Dagen";
            // 
            // line2
            // 
            this.line2.EndColor = Color.FromArgb(175, 210, 255);
            this.line2.HeightLine = 1;
            this.line2.Location = new Point(71, 111);
            this.line2.Name = "line2";
            this.line2.Size = new Size(389, 1);
            this.line2.StartColor = Color.FromArgb(186, 222, 221);
            // 
            // days, monday first
            // 
            for (int i = 0; i < 7; i++)
            {
                this.AddDayControls((DayOfWeek)((i + 1) % 7), 130 + i * 28, 3 + i * 3);
            }
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // UCFunctionTimeSchema
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "UCFunctionTimeSchema";
            this.groupPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.SetStateControls(this, EventArgs.Empty);
        }

        #endregion Component Designer generated code
    }
}
