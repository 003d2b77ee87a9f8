/*
 * Wait window with a marquee bar that animates without progress values; it has no close button and
 * no code that closes it.
 */
using System.Windows.Forms;

namespace JalleRio.ZendeNia.Win32.Professional.Licensing
{
    /// <summary>
    /// Shown while the licence check runs; the caller closes it when the check ends.
    /// </summary>
    public class FormLicenceProgress : Form
    {
        private Label labelMessage;
        private ProgressBar progressBar;

        public FormLicenceProgress()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.progressBar = new ProgressBar();
            this.SuspendLayout();
            // labelMessage
            this.labelMessage.Location = new System.Drawing.Point(12, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(336, 23);
            this.labelMessage.Text = "De licentie wordt gecontroleerd. Een moment geduld...";
            // progressBar
            this.progressBar.Location = new System.Drawing.Point(12, 40);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(336, 20);
            this.progressBar.Style = ProgressBarStyle.Marquee;
            // FormLicenceProgress
            this.ClientSize = new System.Drawing.Size(360, 72);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.progressBar);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FormLicenceProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Licentie";
            this.ResumeLayout(false);
        }
    }
}
