/*
 * Modal dialog for entering or editing one SMS phone number. A caller may preload the text box
 * through the SMSTelNumber setter, shows the form, and after a DialogResult of OK reads the
 * property back, which builds a new SMSTelNumber from the current text. The OK handler closes the
 * dialog only once the text is non-empty and every character is a digit or '+'. Otherwise it marks
 * the text box through the error provider and keeps the form open.
 */
namespace JalleRio.ZendeNia.Win32.Forms.Settings.SMS
{
    using JalleRio.Lib.Classes.SMS.Data;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormSMSTelNumber : Form
    {
        #region Private fields
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxTelNumbers;
        private DevComponents.DotNetBar.ButtonX ButtonOK;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private DevComponents.DotNetBar.ButtonX ButtonCancel;
        #endregion
        #region Class constructor and desructor functions
        public FormSMSTelNumber()
        {
            this.InitializeComponent();
        }
        #endregion
        #region Private methods
        /// <summary>
        /// Clears any earlier error first so a corrected entry does not keep the old marker.
        /// Example: "+31612345678" passes every check and closes the form, while "06-1234" fails at
        /// the '-' and the dialog stays open.
        /// </summary>
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            this.errorProvider1.Clear();
            if (string.IsNullOrEmpty(this.TextBoxTelNumbers.Text))
            {
                this.errorProvider1.SetError(this.TextBoxTelNumbers, "Verplicht veld.");
                return;
            }
            string str = this.TextBoxTelNumbers.Text;
            for (int i = 0; i < str.Length; i++)
            {
                char ch = str[i];
                if (!char.IsDigit(ch) && (ch != '+'))
                {
                    this.errorProvider1.SetError(this.TextBoxTelNumbers, "Telefoonnummer bestaat uitsluitend uit cijfers en kan beginnen met een '+'. Vewijder eventuele '-' tekens.");
                    return;
                }
            }
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }
        #endregion
        #region Dispose method
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.TextBoxTelNumbers = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.ButtonOK = new DevComponents.DotNetBar.ButtonX();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.ButtonCancel = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // labelX1
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.ForeColor = System.Drawing.Color.Black;
            this.labelX1.Location = new System.Drawing.Point(12, 13);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(95, 15);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Telefoonnummer:";
            // TextBoxTelNumbers
            this.TextBoxTelNumbers.Border.Class = "TextBoxBorder";
            this.TextBoxTelNumbers.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxTelNumbers.Location = new System.Drawing.Point(113, 11);
            this.TextBoxTelNumbers.MaxLength = 25;
            this.TextBoxTelNumbers.Name = "TextBoxTelNumbers";
            this.TextBoxTelNumbers.Size = new System.Drawing.Size(203, 20);
            this.TextBoxTelNumbers.TabIndex = 0;
            this.TextBoxTelNumbers.WatermarkText = "Verplicht veld";
            // ButtonOK
            this.ButtonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonOK.FocusOnLeftMouseButtonDown = true;
            this.ButtonOK.Location = new System.Drawing.Point(15, 46);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.ButtonOK.TabIndex = 2;
            this.ButtonOK.Text = "OK";
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // errorProvider1
            this.errorProvider1.ContainerControl = this;
            // ButtonCancel
            this.ButtonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.FocusOnLeftMouseButtonDown = true;
            this.ButtonCancel.Location = new System.Drawing.Point(110, 46);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.ButtonCancel.TabIndex = 3;
            this.ButtonCancel.Text = "Annuleer";
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // FormSMSTelNumber
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(345, 88);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.TextBoxTelNumbers);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSMSTelNumber";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Telefoonnummer";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region Public properties
        public SMSTelNumber SMSTelNumber
        {
            // Returns null for empty text; because OK only closes the dialog when the text is
            // non-empty, the result read after OK is non-null.
            get
            {
                if (string.IsNullOrEmpty(this.TextBoxTelNumbers.Text))
                {
                    return null;
                }

                SMSTelNumber number = new SMSTelNumber
                {
                    Number = this.TextBoxTelNumbers.Text
                };

                return number;
            }
            // Dereferences value, so assigning null throws.
            set
            {
                this.TextBoxTelNumbers.Text = value.Number;
            }
        }
        #endregion
    }
}
