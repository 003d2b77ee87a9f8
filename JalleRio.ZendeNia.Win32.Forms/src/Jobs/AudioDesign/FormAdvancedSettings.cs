/*
 * Edits when inserted audio must be placed for an AudioFileDesign. The constructor loads a flag
 * and two millisecond times into a checkbox and two spin boxes that show seconds. OK checks the
 * values and writes them back as milliseconds. Both buttons carry designer DialogResults, so a
 * click normally closes the form. _cancel records a failed check, and OnFormClosing uses it to
 * keep the dialog open, so the settings object changes only on a valid OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using JalleRio.ZendeNia.Lib.Job.Setting.Section;


namespace JalleRio.ZendeNia.Win32.Forms.Jobs.AudioDesign
{
    public class FormAdvancedSettings : Office2007Form
    {
        public AudioFileDesign AudiofileDesignSettings { get; set; }
        /// <summary>
        /// Set by each button handler before the close its DialogResult triggers; true only after a
        /// failed OK check.
        /// </summary>
        private bool _cancel;

        private IContainer components;
        private Label labelTitle;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxAdvancedForcedInsertBeforeEnd;
        private ButtonX Buttoncancel;
        private ButtonX ButtonOK;
        private NumericUpDown NumUpDownAdvancedForcedInsertBeforeMinimalEndSec;
        private Label label1;
        private Label label2;
        private NumericUpDown NumUpDownAdvancedForcedInsertBeforeMaximalEndSec;


        public FormAdvancedSettings(AudioFileDesign pAudiofileDesign)
        {
            InitializeComponent();

            labelTitle.Text = pAudiofileDesign.Description;

            AudiofileDesignSettings = pAudiofileDesign;
            CheckBoxAdvancedForcedInsertBeforeEnd.Checked =
                AudiofileDesignSettings.ForceAudioInsertedEnabled;

            // Stored times are milliseconds and the spin boxes show seconds, so 1500 becomes 1.5.
            // Assigning Value throws if the result lies outside the control's Minimum–Maximum
            // range.
            NumUpDownAdvancedForcedInsertBeforeMinimalEndSec.Value =
                Convert.ToDecimal(AudiofileDesignSettings.ForceAudioInsertedMinimalTime) / 1000;

            NumUpDownAdvancedForcedInsertBeforeMaximalEndSec.Value =
                Convert.ToDecimal(AudiofileDesignSettings.ForceAudioInsertedMaximalTime) / 1000;

            // Called directly because assigning Checked its current value raises no CheckedChanged
            // event, which would leave the spin boxes' Enabled state out of step with the loaded
            // flag.
            CheckBoxAdvancedForcedInsertBeforeEnd_CheckedChanged(this, null);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Runs after base.OnFormClosing has raised FormClosing, so this overrides any Cancel
            // value set by handlers.
            e.Cancel = _cancel;
        }

        private void CheckBoxAdvancedForcedInsertBeforeEnd_CheckedChanged(object sender, EventArgs e)
        {
            NumUpDownAdvancedForcedInsertBeforeMinimalEndSec.Enabled
                = CheckBoxAdvancedForcedInsertBeforeEnd.Checked;

            NumUpDownAdvancedForcedInsertBeforeMaximalEndSec.Enabled
              = CheckBoxAdvancedForcedInsertBeforeEnd.Checked;
        }

        private void Buttoncancel_Click(object sender, EventArgs e)
        {
            // Clears a block left by an earlier failed OK, so Cancel can still close the dialog.
            _cancel = false;
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // The range is checked only while the window is enabled; values in disabled spin boxes
            // are saved as they stand.
            if (CheckBoxAdvancedForcedInsertBeforeEnd.Checked
                && NumUpDownAdvancedForcedInsertBeforeMinimalEndSec.Value
                > NumUpDownAdvancedForcedInsertBeforeMaximalEndSec.Value)
            {
                MessageBoxEx.Show(this,"De startpositie moet lager of gelijk zijn dan de eindpositie.",
                                "Validatie fout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Keeps the form open even though ButtonOK's DialogResult starts a close.
                _cancel = true;
                return;
            }

            if (CheckBoxAdvancedForcedInsertBeforeEnd.Checked
                    && NumUpDownAdvancedForcedInsertBeforeMaximalEndSec.Value
                    < NumUpDownAdvancedForcedInsertBeforeMinimalEndSec.Value)
            {
                MessageBoxEx.Show(this, "De eindpositie moet hoger of gelijk zijn dan de startpositie.",
                                "Validatie fout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _cancel = true;
                return;
            }

            _cancel = false;
            AudiofileDesignSettings.ForceAudioInsertedEnabled
                = CheckBoxAdvancedForcedInsertBeforeEnd.Checked;

            // Seconds go back to milliseconds, so 2.5 becomes 2500. With one decimal place the
            // product is a whole number, so Convert.ToInt32 drops nothing.
            AudiofileDesignSettings.ForceAudioInsertedMinimalTime =
                Convert.ToInt32(NumUpDownAdvancedForcedInsertBeforeMinimalEndSec.Value * 1000);

            AudiofileDesignSettings.ForceAudioInsertedMaximalTime =
                Convert.ToInt32(NumUpDownAdvancedForcedInsertBeforeMaximalEndSec.Value * 1000);


            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            labelTitle = new Label();
            CheckBoxAdvancedForcedInsertBeforeEnd = new DevComponents.DotNetBar.Controls.CheckBoxX();
            Buttoncancel = new ButtonX();
            ButtonOK = new ButtonX();
            NumUpDownAdvancedForcedInsertBeforeMinimalEndSec = new NumericUpDown();
            label1 = new Label();
            label2 = new Label();
            NumUpDownAdvancedForcedInsertBeforeMaximalEndSec = new NumericUpDown();
            ((ISupportInitialize)NumUpDownAdvancedForcedInsertBeforeMinimalEndSec).BeginInit();
            ((ISupportInitialize)NumUpDownAdvancedForcedInsertBeforeMaximalEndSec).BeginInit();
            SuspendLayout();
            // 
            // labelTitle
            // 
            labelTitle.AutoSize = true;
            labelTitle.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            labelTitle.Location = new Point(16, 14);
            labelTitle.Name = "labelTitle";
            labelTitle.Size = new Size(45, 16);
            labelTitle.TabIndex = 0;
            labelTitle.Text = "label1";
            // 
            // CheckBoxAdvancedForcedInsertBeforeEnd
            // 
            CheckBoxAdvancedForcedInsertBeforeEnd.BackColor = Color.Transparent;
            CheckBoxAdvancedForcedInsertBeforeEnd.BackgroundStyle.CornerType = eCornerType.Square;
            CheckBoxAdvancedForcedInsertBeforeEnd.FocusCuesEnabled = false;
            CheckBoxAdvancedForcedInsertBeforeEnd.Location = new Point(12, 45);
            CheckBoxAdvancedForcedInsertBeforeEnd.Name = "CheckBoxAdvancedForcedInsertBeforeEnd";
            CheckBoxAdvancedForcedInsertBeforeEnd.Size = new Size(294, 23);
            CheckBoxAdvancedForcedInsertBeforeEnd.TabIndex = 83;
            CheckBoxAdvancedForcedInsertBeforeEnd.Text = "Audiovormgeving moet zijn toegevoegd in de periode";
            CheckBoxAdvancedForcedInsertBeforeEnd.TextColor = Color.Black;
            CheckBoxAdvancedForcedInsertBeforeEnd.CheckedChanged += new EventHandler(CheckBoxAdvancedForcedInsertBeforeEnd_CheckedChanged);
            // 
            // Buttoncancel
            // 
            Buttoncancel.AccessibleRole = AccessibleRole.PushButton;
            Buttoncancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Buttoncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Buttoncancel.FocusOnLeftMouseButtonDown = true;
            Buttoncancel.Location = new Point(96, 96);
            Buttoncancel.Name = "Buttoncancel";
            Buttoncancel.Size = new Size(75, 23);
            Buttoncancel.TabIndex = 85;
            Buttoncancel.Text = "Annuleer";
            Buttoncancel.Click += new EventHandler(Buttoncancel_Click);
            // 
            // ButtonOK
            // 
            ButtonOK.AccessibleRole = AccessibleRole.PushButton;
            ButtonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            ButtonOK.FocusOnLeftMouseButtonDown = true;
            ButtonOK.Location = new Point(15, 96);
            ButtonOK.Name = "ButtonOK";
            ButtonOK.Size = new Size(75, 23);
            ButtonOK.TabIndex = 84;
            ButtonOK.Text = "OK";
            ButtonOK.Click += new EventHandler(ButtonOK_Click);
            // 
            // NumUpDownAdvancedForcedInsertBeforeMinimalEndSec
            // 
            NumUpDownAdvancedForcedInsertBeforeMinimalEndSec.DecimalPlaces = 1;
            NumUpDownAdvancedForcedInsertBeforeMinimalEndSec.Enabled = false;
            NumUpDownAdvancedForcedInsertBeforeMinimalEndSec.Font = new Font("Verdana", 8.25F);
            NumUpDownAdvancedForcedInsertBeforeMinimalEndSec.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            NumUpDownAdvancedForcedInsertBeforeMinimalEndSec.Location = new Point(303, 47);
            NumUpDownAdvancedForcedInsertBeforeMinimalEndSec.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
            NumUpDownAdvancedForcedInsertBeforeMinimalEndSec.Minimum = new decimal(new int[] { 360, 0, 0, -2147483648 });
            NumUpDownAdvancedForcedInsertBeforeMinimalEndSec.Name = "NumUpDownAdvancedForcedInsertBeforeMinimalEndSec";
            NumUpDownAdvancedForcedInsertBeforeMinimalEndSec.Size = new Size(54, 21);
            NumUpDownAdvancedForcedInsertBeforeMinimalEndSec.TabIndex = 86;
            NumUpDownAdvancedForcedInsertBeforeMinimalEndSec.TextAlign = HorizontalAlignment.Center;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(467, 50);
            label1.Name = "label1";
            label1.Size = new Size(107, 13);
            label1.TabIndex = 87;
            label1.Text = "sec. vanaf het einde.";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(363, 50);
            label2.Name = "label2";
            label2.Size = new Size(42, 13);
            label2.TabIndex = 88;
            label2.Text = "sec. tot";
            // 
            // NumUpDownAdvancedForcedInsertBeforeMaximalEndSec
            // 
            NumUpDownAdvancedForcedInsertBeforeMaximalEndSec.DecimalPlaces = 1;
            NumUpDownAdvancedForcedInsertBeforeMaximalEndSec.Enabled = false;
            NumUpDownAdvancedForcedInsertBeforeMaximalEndSec.Font = new Font("Verdana", 8.25F);
            NumUpDownAdvancedForcedInsertBeforeMaximalEndSec.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            NumUpDownAdvancedForcedInsertBeforeMaximalEndSec.Location = new Point(407, 47);
            NumUpDownAdvancedForcedInsertBeforeMaximalEndSec.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
            NumUpDownAdvancedForcedInsertBeforeMaximalEndSec.Minimum = new decimal(new int[] { 360, 0, 0, -2147483648 });
            NumUpDownAdvancedForcedInsertBeforeMaximalEndSec.Name = "NumUpDownAdvancedForcedInsertBeforeMaximalEndSec";
            NumUpDownAdvancedForcedInsertBeforeMaximalEndSec.Size = new Size(54, 21);
            NumUpDownAdvancedForcedInsertBeforeMaximalEndSec.TabIndex = 89;
            NumUpDownAdvancedForcedInsertBeforeMaximalEndSec.TextAlign = HorizontalAlignment.Center;
            // 
            // FormAdvancedSettings
            // 
            ClientSize = new Size(618, 131);
            Controls.Add(NumUpDownAdvancedForcedInsertBeforeMaximalEndSec);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(NumUpDownAdvancedForcedInsertBeforeMinimalEndSec);
            Controls.Add(Buttoncancel);
            Controls.Add(ButtonOK);
            Controls.Add(CheckBoxAdvancedForcedInsertBeforeEnd);
            Controls.Add(labelTitle);
            DoubleBuffered = true;
            EnableGlass = false;
            FormBorderStyle = FormBorderStyle.Fixed3D;
            MaximizeBox = false;
            Name = "FormAdvancedSettings";
            ShowIcon = false;
            Text = "Geavanceerde instellingen";
            ((ISupportInitialize)NumUpDownAdvancedForcedInsertBeforeMinimalEndSec).EndInit();
            ((ISupportInitialize)NumUpDownAdvancedForcedInsertBeforeMaximalEndSec).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
