/*
 * Shows an about and license status dialog whose texts and button states are worked out on each
 * load from the static ApplicationConfiguration. Either constructor records whether the dialog
 * opens at program start; that flag only changes the close button's caption for a trial license.
 * OnLoad calls ChangeText, which picks one case: beta, freeware, or, for the other edition,
 * disabled, expired, trial or licensed. The license check button raises Program.CheckLicense and
 * then calls ChangeText again, so the texts match the configuration after the event. The other
 * buttons and links open web pages or copy the product code.
 */
using DevComponents.DotNetBar;
using JalleRio.ZendeNia.Lib.Configuration;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace JalleRio.ZendeNia.Win32.Forms
{
    public class FormInfo : Office2007Form
    {
        #region "FIELDS"
        /// <summary>
        /// Set by both constructors and read only in the trial branch of ChangeText, where true
        /// relabels the close button to start the program.
        /// </summary>
        private bool _startofprogram;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX LabelVersion;
        private DevComponents.DotNetBar.LabelX labelCopyright;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.ReflectionImage reflectionImage1;
        private DevComponents.DotNetBar.ButtonX btnCheckLicense;
        private DevComponents.DotNetBar.ButtonX btnOrderLicense;
        private DevComponents.DotNetBar.LabelX lblProductCode;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel linkLabel2;
        #endregion

        /// <summary>
        /// Info
        /// </summary>
        /// <param name="pShowBystartProgram"></param>
        public FormInfo(bool pShowBystartProgram)
        {
            InitializeComponent();
            // Cleared here so no designer text shows; ChangeText fills it with the product ID
            // during OnLoad.
            lblProductCode.Text = string.Empty;

            //Show This by Start Program
            _startofprogram = pShowBystartProgram;
        }

        /// <summary>
        /// Info with message
        /// </summary>
        /// <param name="message"></param>
        /// <param name="pShowBystartProgram"></param>
        public FormInfo(string message, bool pShowBystartProgram)
        {
            InitializeComponent();

            //Show This by Start Program
            _startofprogram = pShowBystartProgram;

            labelX3.Text = message;

            DialogResult = DialogResult.None;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Runs after base.OnLoad, so the controls exist and any Load handlers have already
            // run; every label text and button state shown is set here.
            ChangeText();

            Focus();
        }


        /// <summary>
        /// Can be called more than once, as the license check button does. The close button caption
        /// is reset on each call before a branch may change it, but buttons and links hidden by one
        /// call are never made visible again by a later call.
        /// </summary>
        private void ChangeText()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("Versie " + ApplicationConfiguration.VersionDescriptionWithRevision);

            sb.Append(". Editie: ");

            if (ApplicationConfiguration.RunningEdition == Lib.General.Enums.EditionsEnum.Freeware)
            {
                sb.Append("Freeware");

                // The product code copy link is hidden for freeware.
                linkLabel1.Visible = false;
            }
            else
            {
                sb.Append("Professional");
            }

            // set about text
            LabelVersion.Text = sb.ToString();

            //Set button
            buttonX1.Text = "Sluit venster";

            // Beta comes before edition and license state, so a beta build shows the beta end date
            // in dark red and hides both license buttons whatever the edition.
            if (ApplicationConfiguration.IsBeta)
            {
                StringBuilder sBuilder = new StringBuilder();

                sBuilder.Append("Dit product is BETA. Niet geschikt voor productie omgevingen." + Environment.NewLine + "Einde applicatie beta: " + ApplicationConfiguration.IsBetaEndTime.ToShortDateString());
                sBuilder.AppendFormat(Environment.NewLine + Environment.NewLine);

                //Hide ordering license button
                btnOrderLicense.Visible = false;

                //set label
                labelX3.Text = sBuilder.ToString();
                labelX3.ForeColor = Color.DarkRed;

                //Hide ordering license button
                btnOrderLicense.Visible = false;
                btnCheckLicense.Visible = false;
            }
            else
            {
                //show about label
                if (ApplicationConfiguration.RunningEdition == Lib.General.Enums.EditionsEnum.Freeware)
                {
                    labelX3.Text = "Binnen de voorwaarden die van toepassing zijn op dit product, kan deze 'freeware'-versie onbeperkt worden gebruikt.";

                    //Hide ordering license button
                    btnOrderLicense.Visible = false;
                    btnCheckLicense.Visible = false;
                }
                else
                {
                    StringBuilder sBuilder = new StringBuilder();

                    // License states are tested in the order disabled, expired, trial, licensed,
                    // so a key that is both disabled and expired shows only the disabled message.
                    if (ApplicationConfiguration.License.DisabledKey)
                    {
                        sBuilder.AppendLine("Deze installatie is uitgeschakeld.");
                    }
                    else if (ApplicationConfiguration.License.LicenseEnd)
                    {
                        // These texts carry line-break and bold tags that the label renders as
                        // formatting.
                        sBuilder.AppendFormat("De evaluatie periode is verlopen.<br/><br/>");
                        sBuilder.AppendLine("Om de professionele editie verder te gebruiken dient u een licentie aan te schaffen.<br/>");
                        sBuilder.AppendLine("Klik op de button 'Bestel licentie' voor meer informatie.");

                        // For an expired license outside beta, Main returns right after this
                        // dialog, so the close button is relabelled to say it ends the program.
                        buttonX1.Text = "Programma afsluiten";
                    }
                    else if (ApplicationConfiguration.License.IsTrial)
                    {
                        sBuilder.AppendLine("<b>Evaluatie periode</b><br/>");
                        sBuilder.AppendLine("<br/>");
                        sBuilder.AppendFormat("Einde evaluatie periode: <b>{0}</b><br/>", ApplicationConfiguration.License.EndLicenseDate.ToString("d"));

                        //Aanpassen knop bij Start programma
                        if (_startofprogram)
                        {
                            // At program start, Main goes on to open the main window once this
                            // dialog closes, so the button is labelled as starting the program;
                            // opened later, it keeps the close caption.
                            buttonX1.Text = "Start programma";
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(ApplicationConfiguration.License.LicenseName))
                        {
                            sBuilder.AppendLine("Gelicenseerd aan:<br/>");
                            sBuilder.AppendFormat(string.Format("Naam: {0}<br/>", ApplicationConfiguration.License.LicenseName));

                            if (!string.IsNullOrEmpty(ApplicationConfiguration.License.LicenseCompany))
                            {
                                sBuilder.AppendFormat(string.Format("Bedrijf: {0}<br/>", ApplicationConfiguration.License.LicenseCompany));
                            }

                            sBuilder.AppendLine("<br/>");
                        }
                        else
                        {
                            sBuilder.AppendFormat("Dit product is gelicenseerd.<br/><br/>");
                        }
                        
                        sBuilder.AppendFormat("Einde licentie: <b>{0}</b>", ApplicationConfiguration.License.EndLicenseDate.ToString("d"));

                        // This value is negative once the end date has passed. Example: an end
                        // date 20 days ahead gives about 20 total days, which is under 31, so the
                        // renew button is enabled. A date 45 days ahead disables it, and a date
                        // already passed enables it.
                        TimeSpan endDate = ApplicationConfiguration.License.EndLicenseDate - DateTime.Now;
                        if (endDate.TotalDays < 31)
                        {
                            btnOrderLicense.Enabled = true;
                        }
                        else
                        {
                            btnOrderLicense.Enabled = false;
                        }
                        btnOrderLicense.Text = "Verleng licentie";
                    }

                    //set label
                    labelX3.Text = sBuilder.ToString();
                }
            }

            //Add Year copyright
            labelCopyright.Text = string.Format(labelCopyright.Text, DateTime.Now.Year.ToString("0000"));
            // This product code is what the copy link puts on the clipboard and what the order
            // button sends as the pk query value.
            lblProductCode.Text = ApplicationConfiguration.ProductID;
        }

        /// <summary>
        /// Sets OK explicitly before closing; Main ignores the dialog's result, so only the caption
        /// tells the user what follows.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;

            //Close
            Close();
        }

        private void labelX2_Click(object sender, EventArgs e)
        {
            // A modal dialog ends ShowDialog on any result other than None, so resetting it keeps
            // the form open while the site is launched.
            DialogResult = DialogResult.None;

            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = "https://www.vendor.example";
            p.Start();
        }

        private void btnCheckLicense_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.None;

            // Raises LicenseCheckEvent with this form as sender; after the handlers return,
            // ChangeText rebuilds the texts from the configuration as it now stands.
            Program.CheckLicense(this);

            ChangeText();
        }

        private void btnOrderLicense_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.None;

            Process p = new Process();
            // The product ID is placed in the pk query parameter of the order page.
            p.StartInfo.FileName = string.Format("https://order.vendor.example/audiodownloadtool/start?pk={0}", ApplicationConfiguration.ProductID);
            p.Start();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Copies the shown product ID as plain text.
            Clipboard.SetText(lblProductCode.Text, TextDataFormat.Text);
        }

        private void linkLabel2_Click(object sender, EventArgs e)
        {
            Lib.Website.GoToWebsiteJalleRioWithId(217);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// True if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal; the base call follows in
            // both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        #region "DESIGNER"

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.LabelVersion = new DevComponents.DotNetBar.LabelX();
            this.labelCopyright = new DevComponents.DotNetBar.LabelX();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.reflectionImage1 = new DevComponents.DotNetBar.Controls.ReflectionImage();
            this.btnCheckLicense = new DevComponents.DotNetBar.ButtonX();
            this.btnOrderLicense = new DevComponents.DotNetBar.ButtonX();
            this.lblProductCode = new DevComponents.DotNetBar.LabelX();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX1.ForeColor = System.Drawing.Color.Black;
            this.labelX1.Location = new System.Drawing.Point(94, 12);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(394, 23);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "PELLAREL AudioDownload Tool";
            // 
            // LabelVersion
            // 
            this.LabelVersion.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelVersion.Location = new System.Drawing.Point(94, 32);
            this.LabelVersion.Name = "LabelVersion";
            this.LabelVersion.Size = new System.Drawing.Size(404, 23);
            this.LabelVersion.TabIndex = 2;
            // 
            // labelCopyright
            // 
            this.labelCopyright.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelCopyright.Location = new System.Drawing.Point(94, 199);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(274, 36);
            this.labelCopyright.TabIndex = 3;
            this.labelCopyright.Text = "Copyright (c) 2004-{0} JalleRio, \r\n<a href=\"https://www.vendor.example\">www." +
    "vendor.example</a>";
            this.labelCopyright.WordWrap = true;
            this.labelCopyright.Click += new System.EventHandler(this.labelX2_Click);
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonX1.Location = new System.Drawing.Point(412, 238);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(109, 23);
            this.buttonX1.TabIndex = 4;
            this.buttonX1.Text = "Sluit venster";
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.BorderType = DevComponents.DotNetBar.eBorderType.Sunken;
            this.labelX3.ForeColor = System.Drawing.Color.Black;
            this.labelX3.Location = new System.Drawing.Point(94, 63);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(426, 92);
            this.labelX3.TabIndex = 5;
            this.labelX3.WordWrap = true;
            // 
            // reflectionImage1
            // 
            this.reflectionImage1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.reflectionImage1.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.reflectionImage1.Image = global::JalleRio.ZendeNia.Win32.Properties.Resources.Gear64;
            this.reflectionImage1.Location = new System.Drawing.Point(12, 2);
            this.reflectionImage1.Name = "reflectionImage1";
            this.reflectionImage1.Size = new System.Drawing.Size(76, 123);
            this.reflectionImage1.TabIndex = 6;
            // 
            // btnCheckLicense
            // 
            this.btnCheckLicense.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCheckLicense.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCheckLicense.Location = new System.Drawing.Point(412, 161);
            this.btnCheckLicense.Name = "btnCheckLicense";
            this.btnCheckLicense.Size = new System.Drawing.Size(109, 23);
            this.btnCheckLicense.TabIndex = 7;
            this.btnCheckLicense.Text = "Controleer licentie";
            this.btnCheckLicense.Click += new System.EventHandler(this.btnCheckLicense_Click);
            // 
            // btnOrderLicense
            // 
            this.btnOrderLicense.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOrderLicense.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOrderLicense.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOrderLicense.Location = new System.Drawing.Point(301, 161);
            this.btnOrderLicense.Name = "btnOrderLicense";
            this.btnOrderLicense.Size = new System.Drawing.Size(108, 23);
            this.btnOrderLicense.TabIndex = 8;
            this.btnOrderLicense.Text = "Bestel licentie";
            this.btnOrderLicense.Click += new System.EventHandler(this.btnOrderLicense_Click);
            // 
            // lblProductCode
            // 
            this.lblProductCode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProductCode.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProductCode.ForeColor = System.Drawing.Color.Black;
            this.lblProductCode.Location = new System.Drawing.Point(94, 156);
            this.lblProductCode.Name = "lblProductCode";
            this.lblProductCode.Size = new System.Drawing.Size(201, 23);
            this.lblProductCode.TabIndex = 9;
            this.lblProductCode.Text = "PRODUCT_CODE_PLACEHOLDER";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel1.Location = new System.Drawing.Point(92, 174);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(157, 12);
            this.linkLabel1.TabIndex = 10;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "kopieer product sleutel naar klembord";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel2.Location = new System.Drawing.Point(92, 248);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(176, 13);
            this.linkLabel2.TabIndex = 11;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "informatie over opensource-licenties";
            this.linkLabel2.Click += new System.EventHandler(this.linkLabel2_Click);
            // 
            // FormInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(532, 271);
            this.Controls.Add(this.linkLabel2);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.btnOrderLicense);
            this.Controls.Add(this.btnCheckLicense);
            this.Controls.Add(this.reflectionImage1);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.LabelVersion);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.lblProductCode);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormInfo";
            this.ShowIcon = false;
            this.Text = "Over PELLAREL AudioDownload Tool";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
