/*
 * Modal name prompt for a new DAT profile: OK closes with DialogResult.OK only when the trimmed
 * name is not empty and differs, ignoring case, from every name in the list given to the
 * constructor; Cancel closes through the button's DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace JalleRio.ZendeNia.Win32.Forms.Settings.DATFiles
{
    /// <summary>
    /// Vraagt de naam van een nieuw DAT profiel: verplicht en nog niet in gebruik.
    /// </summary>
    public class FormDATFileProfileName : Office2007Form
    {
        private readonly List<string> _existingNames;
        private LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxProfileName;
        private ButtonX ButtonOK;
        private ButtonX ButtonCancel;
        private ErrorProvider errorProvider1;

        public FormDATFileProfileName(List<string> existingNames)
        {
            InitializeComponent();
            _existingNames = existingNames;
        }

        /// <summary>
        /// Trimmed on each read, so callers get the same value the checks in ButtonOK_Click used.
        /// </summary>
        public string ProfileName => TextBoxProfileName.Text.Trim();

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            errorProvider1.Clear();
            if (ProfileName.Length == 0)
            {
                errorProvider1.SetError(TextBoxProfileName, "Verplicht veld.");
                return;
            }
            // The comparison ignores case: with "Standaard" in the list, "standaard" is refused.
            if (_existingNames.Exists(name => string.Equals(name, ProfileName, StringComparison.OrdinalIgnoreCase)))
            {
                errorProvider1.SetError(TextBoxProfileName, "Er is al een profiel met deze naam.");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.labelX1 = new LabelX();
            this.TextBoxProfileName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.ButtonOK = new ButtonX();
            this.ButtonCancel = new ButtonX();
            this.errorProvider1 = new ErrorProvider();
            this.SuspendLayout();
            // labelX1
            this.labelX1.Location = new System.Drawing.Point(12, 12);
            this.labelX1.Size = new System.Drawing.Size(300, 20);
            this.labelX1.Text = "Naam van het nieuwe DAT profiel:";
            // TextBoxProfileName
            this.TextBoxProfileName.Location = new System.Drawing.Point(12, 36);
            this.TextBoxProfileName.MaxLength = 50;
            this.TextBoxProfileName.Name = "TextBoxProfileName";
            this.TextBoxProfileName.Size = new System.Drawing.Size(280, 20);
            this.TextBoxProfileName.TabIndex = 0;
            this.TextBoxProfileName.WatermarkText = "Profielnaam";
            // ButtonOK
            this.ButtonOK.Location = new System.Drawing.Point(136, 70);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 1;
            this.ButtonOK.Text = "OK";
            this.ButtonOK.Click += new EventHandler(this.ButtonOK_Click);
            // ButtonCancel
            this.ButtonCancel.DialogResult = DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(217, 70);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 2;
            this.ButtonCancel.Text = "Annuleer";
            // FormDATFileProfileName
            this.AcceptButton = this.ButtonOK;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(320, 105);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.TextBoxProfileName);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.ButtonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDATFileProfileName";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "DAT profiel toevoegen";
            this.ResumeLayout(false);
        }
    }
}
