/*
 * Dialog that shows a fatal error: SetError fills the heading with product, version and
 * installation id and the read-only box with the full exception text, and its one button closes
 * the form with OK through Enter or Escape.
 */
using System;
using System.Windows.Forms;

namespace JalleRio.ZendeNia.Win32.Forms.AppMain
{
    /// <summary>
    /// Shows an unexpected error of the program: product, version, installation id and the
    /// exception with its stack trace.
    /// </summary>
    public class FormApplicationFailed : Form
    {
        private Label labelMessage;
        private TextBox textBoxError;
        private Button buttonClose;

        public FormApplicationFailed()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call before showing; the exception's ToString includes type, message, inner exceptions
        /// and stack trace.
        /// </summary>
        public void SetError(Guid pInstallGuid, string pProduct, string pVersion, Exception pException)
        {
            labelMessage.Text = string.Format("Er is een onverwachte fout opgetreden in {0} (versie {1})." + Environment.NewLine +
                "Installatie-ID: {2}", pProduct, pVersion, pInstallGuid);
            textBoxError.Text = pException.ToString();
        }

        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.textBoxError = new TextBox();
            this.buttonClose = new Button();
            this.SuspendLayout();
            // labelMessage
            this.labelMessage.Location = new System.Drawing.Point(12, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(536, 36);
            // textBoxError
            this.textBoxError.Location = new System.Drawing.Point(12, 52);
            this.textBoxError.Multiline = true;
            this.textBoxError.Name = "textBoxError";
            this.textBoxError.ReadOnly = true;
            this.textBoxError.ScrollBars = ScrollBars.Both;
            this.textBoxError.Size = new System.Drawing.Size(536, 240);
            this.textBoxError.WordWrap = false;
            // buttonClose
            this.buttonClose.DialogResult = DialogResult.OK;
            this.buttonClose.Location = new System.Drawing.Point(473, 300);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.Text = "Sluiten";
            // FormApplicationFailed
            this.AcceptButton = this.buttonClose;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(560, 335);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.textBoxError);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormApplicationFailed";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Applicatie fout";
            this.ResumeLayout(false);
        }
    }
}
