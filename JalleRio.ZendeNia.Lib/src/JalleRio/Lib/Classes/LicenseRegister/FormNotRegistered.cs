/*
 * Builds a fixed-size dialog in code. It is centred on the screen and tells the user that this
 * copy is not registered and that the job still runs.
 */
using System.Drawing;
using System.Windows.Forms;
using JalleRio.ZendeNia.Lib.Configuration;

namespace JalleRio.Lib.Classes.LicenseRegister
{
    /// <summary>
    /// Tells the user that this copy is not registered.
    /// </summary>
    public class FormNotRegistered : Form
    {
        public FormNotRegistered()
        {
            Label labelMessage = new Label();
            Button buttonOK = new Button();

            labelMessage.Text = "Deze versie van " + ApplicationConfiguration.ApplicationName + " is niet geregistreerd." +
                "\r\n\r\nDe opdracht wordt wel uitgevoerd.";
            labelMessage.Location = new Point(12, 12);
            labelMessage.Size = new Size(360, 70);

            buttonOK.Text = "OK";
            // Giving the button a DialogResult makes a click close a dialog shown with ShowDialog
            // and return OK; AcceptButton below lets Enter do the same.
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(297, 90);
            buttonOK.Size = new Size(75, 23);

            this.Text = "Niet geregistreerd";
            // The 384 by 125 client area fits the 360-pixel label at x 12 with a 12-pixel margin
            // on the right, matching the button's right edge at 297 + 75 = 372.
            this.ClientSize = new Size(384, 125);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.AcceptButton = buttonOK;
            this.Controls.Add(labelMessage);
            this.Controls.Add(buttonOK);
        }
    }
}
