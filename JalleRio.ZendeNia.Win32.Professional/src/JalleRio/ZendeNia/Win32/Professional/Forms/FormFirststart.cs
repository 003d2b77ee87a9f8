/*
 * Confirmation dialog with no code of its own: the buttons' DialogResult values, OK by Enter and
 * Cancel by Escape, are its only output.
 */
using System.Windows.Forms;

namespace JalleRio.ZendeNia.Win32.Professional.Forms
{
    /// <summary>
    /// Shown on the first start for this user; OK continues (the caller then saves a new
    /// InstallGuid), anything else ends the program.
    /// </summary>
    public class FormFirststart : Form
    {
        private Label labelWelcome;
        private Button buttonOK;
        private Button buttonCancel;

        public FormFirststart()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelWelcome = new Label();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // labelWelcome
            this.labelWelcome.Location = new System.Drawing.Point(12, 12);
            this.labelWelcome.Name = "labelWelcome";
            this.labelWelcome.Size = new System.Drawing.Size(416, 110);
            this.labelWelcome.Text = "Welkom bij PELLAREL AudioDownload Tool Professional." + System.Environment.NewLine + System.Environment.NewLine +
                "Het programma wordt voor het eerst door deze gebruiker op deze computer gestart. " +
                "Met OK worden de gebruikersinstellingen aangemaakt en wordt daarna de licentie gecontroleerd." + System.Environment.NewLine + System.Environment.NewLine +
                "Met Annuleren wordt het programma afgesloten.";
            // buttonOK
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(272, 130);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "OK";
            // buttonCancel
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(353, 130);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "Annuleren";
            // FormFirststart
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(440, 165);
            this.Controls.Add(this.labelWelcome);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFirststart";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PELLAREL AudioDownload Tool Professional - Eerste start";
            this.ResumeLayout(false);
        }
    }
}
