namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    partial class UCFunctionSourceFTP
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TextBoxFTPDownloadFile = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.TextBoxFTPPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.TextBoxFTPUsername = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.TextBoxFTPHostname = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.rbFTPTypeRfc1738 = new System.Windows.Forms.RadioButton();
            this.rbFTPTypeByHost = new System.Windows.Forms.RadioButton();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.TextBoxFTPRfc1738 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.line1 = new JalleRio.Lib.UserControls.Drawing.Line();
            this.rbFTPDefault = new System.Windows.Forms.RadioButton();
            this.rbFTPES = new System.Windows.Forms.RadioButton();
            this.rbFTPS = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbSFTP = new System.Windows.Forms.RadioButton();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TextBoxFTPDownloadFile
            // 
            this.TextBoxFTPDownloadFile.Border.Class = "TextBoxBorder";
            this.TextBoxFTPDownloadFile.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxFTPDownloadFile.Location = new System.Drawing.Point(37, 277);
            this.TextBoxFTPDownloadFile.Margin = new System.Windows.Forms.Padding(4);
            this.TextBoxFTPDownloadFile.MaxLength = 255;
            this.TextBoxFTPDownloadFile.Name = "TextBoxFTPDownloadFile";
            this.TextBoxFTPDownloadFile.Size = new System.Drawing.Size(564, 22);
            this.TextBoxFTPDownloadFile.TabIndex = 4;
            this.TextBoxFTPDownloadFile.WatermarkText = "<verplicht veld>";
            this.TextBoxFTPDownloadFile.TextChanged += new System.EventHandler(this.TextBoxFTPDownloadFile_TextChanged);
            this.TextBoxFTPDownloadFile.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxFTPDownloadFile_Validating);
            // 
            // TextBoxFTPPassword
            // 
            this.TextBoxFTPPassword.Border.Class = "TextBoxBorder";
            this.TextBoxFTPPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxFTPPassword.Location = new System.Drawing.Point(37, 222);
            this.TextBoxFTPPassword.Margin = new System.Windows.Forms.Padding(4);
            this.TextBoxFTPPassword.MaxLength = 40;
            this.TextBoxFTPPassword.Name = "TextBoxFTPPassword";
            this.TextBoxFTPPassword.PasswordChar = '●';
            this.TextBoxFTPPassword.Size = new System.Drawing.Size(255, 22);
            this.TextBoxFTPPassword.TabIndex = 3;
            this.TextBoxFTPPassword.UseSystemPasswordChar = true;
            // 
            // TextBoxFTPUsername
            // 
            this.TextBoxFTPUsername.Border.Class = "TextBoxBorder";
            this.TextBoxFTPUsername.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxFTPUsername.Location = new System.Drawing.Point(37, 164);
            this.TextBoxFTPUsername.Margin = new System.Windows.Forms.Padding(4);
            this.TextBoxFTPUsername.MaxLength = 40;
            this.TextBoxFTPUsername.Name = "TextBoxFTPUsername";
            this.TextBoxFTPUsername.Size = new System.Drawing.Size(255, 22);
            this.TextBoxFTPUsername.TabIndex = 2;
            this.TextBoxFTPUsername.WatermarkText = "<verplicht veld>";
            // 
            // TextBoxFTPHostname
            // 
            this.TextBoxFTPHostname.Border.Class = "TextBoxBorder";
            this.TextBoxFTPHostname.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxFTPHostname.Location = new System.Drawing.Point(137, 72);
            this.TextBoxFTPHostname.Margin = new System.Windows.Forms.Padding(4);
            this.TextBoxFTPHostname.MaxLength = 255;
            this.TextBoxFTPHostname.Name = "TextBoxFTPHostname";
            this.TextBoxFTPHostname.Size = new System.Drawing.Size(428, 22);
            this.TextBoxFTPHostname.TabIndex = 1;
            this.TextBoxFTPHostname.WatermarkText = "<verplicht veld>";
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.panel1);
            this.groupPanel1.Controls.Add(this.TextBoxFTPRfc1738);
            this.groupPanel1.Controls.Add(this.labelX6);
            this.groupPanel1.Controls.Add(this.rbFTPTypeRfc1738);
            this.groupPanel1.Controls.Add(this.rbFTPTypeByHost);
            this.groupPanel1.Controls.Add(this.labelX7);
            this.groupPanel1.Controls.Add(this.line1);
            this.groupPanel1.Controls.Add(this.TextBoxFTPHostname);
            this.groupPanel1.Controls.Add(this.TextBoxFTPDownloadFile);
            this.groupPanel1.Controls.Add(this.TextBoxFTPPassword);
            this.groupPanel1.Controls.Add(this.TextBoxFTPUsername);
            this.groupPanel1.Controls.Add(this.labelX4);
            this.groupPanel1.Controls.Add(this.labelX3);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPanel1.Location = new System.Drawing.Point(0, 0);
            this.groupPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(636, 574);
            this.groupPanel1.Style.BackColor = System.Drawing.Color.FromArgb(239, ((int)(((byte)(239)))), ((int)(((byte)(239)))));
            this.groupPanel1.Style.BackColor2 = System.Drawing.Color.FromArgb(239, ((int)(((byte)(239)))), ((int)(((byte)(239)))));
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 3;
            this.groupPanel1.Text = "Bron: FTP / SFTP";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.ForeColor = System.Drawing.Color.Black;
            this.labelX4.Location = new System.Drawing.Point(37, 249);
            this.labelX4.Margin = new System.Windows.Forms.Padding(4);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(501, 28);
            this.labelX4.TabIndex = 64;
            this.labelX4.Text = "Lokatie audiobestand of FTP adres:";
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.ForeColor = System.Drawing.Color.Black;
            this.labelX3.Location = new System.Drawing.Point(37, 196);
            this.labelX3.Margin = new System.Windows.Forms.Padding(4);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(108, 28);
            this.labelX3.TabIndex = 63;
            this.labelX3.Text = "FTP Password:";
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.ForeColor = System.Drawing.Color.Black;
            this.labelX2.Location = new System.Drawing.Point(37, 138);
            this.labelX2.Margin = new System.Windows.Forms.Padding(4);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(108, 28);
            this.labelX2.TabIndex = 62;
            this.labelX2.Text = "FTP Username:";
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.ForeColor = System.Drawing.Color.Black;
            this.labelX1.Location = new System.Drawing.Point(37, 68);
            this.labelX1.Margin = new System.Windows.Forms.Padding(4);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(108, 28);
            this.labelX1.TabIndex = 61;
            this.labelX1.Text = "FTP Hostname:";
            // 
            // labelX7
            // 
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(8, 10);
            this.labelX7.Margin = new System.Windows.Forms.Padding(4);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(56, 21);
            this.labelX7.TabIndex = 127;
            this.labelX7.Text = "FTP";
            // 
            // rbFTPTypeRfc1738
            // 
            this.rbFTPTypeRfc1738.AutoSize = true;
            this.rbFTPTypeRfc1738.BackColor = System.Drawing.Color.Transparent;
            this.rbFTPTypeRfc1738.Location = new System.Drawing.Point(6, 318);
            this.rbFTPTypeRfc1738.Margin = new System.Windows.Forms.Padding(4);
            this.rbFTPTypeRfc1738.Name = "rbFTPTypeRfc1738";
            this.rbFTPTypeRfc1738.Size = new System.Drawing.Size(139, 20);
            this.rbFTPTypeRfc1738.TabIndex = 5;
            this.rbFTPTypeRfc1738.TabStop = true;
            this.rbFTPTypeRfc1738.Text = "Volgens RFC1738:";
            this.rbFTPTypeRfc1738.UseVisualStyleBackColor = false;
            this.rbFTPTypeRfc1738.CheckedChanged += new System.EventHandler(this.rbFTPTypeRfc1738_CheckedChanged);
            // 
            // rbFTPTypeByHost
            // 
            this.rbFTPTypeByHost.AutoSize = true;
            this.rbFTPTypeByHost.BackColor = System.Drawing.Color.Transparent;
            this.rbFTPTypeByHost.Checked = true;
            this.rbFTPTypeByHost.Location = new System.Drawing.Point(8, 39);
            this.rbFTPTypeByHost.Margin = new System.Windows.Forms.Padding(4);
            this.rbFTPTypeByHost.Name = "rbFTPTypeByHost";
            this.rbFTPTypeByHost.Size = new System.Drawing.Size(91, 20);
            this.rbFTPTypeByHost.TabIndex = 130;
            this.rbFTPTypeByHost.TabStop = true;
            this.rbFTPTypeByHost.Text = "Standaard";
            this.rbFTPTypeByHost.UseVisualStyleBackColor = false;
            this.rbFTPTypeByHost.CheckedChanged += new System.EventHandler(this.rbFTPTypeByHost_CheckedChanged);
            // 
            // labelX6
            // 
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.ForeColor = System.Drawing.Color.Black;
            this.labelX6.Location = new System.Drawing.Point(35, 346);
            this.labelX6.Margin = new System.Windows.Forms.Padding(4);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(501, 28);
            this.labelX6.TabIndex = 133;
            this.labelX6.Text = "Url:";
            // 
            // TextBoxFTPRfc1738
            // 
            this.TextBoxFTPRfc1738.Enabled = false;
            this.TextBoxFTPRfc1738.Border.Class = "TextBoxBorder";
            this.TextBoxFTPRfc1738.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxFTPRfc1738.Location = new System.Drawing.Point(67, 350);
            this.TextBoxFTPRfc1738.Margin = new System.Windows.Forms.Padding(4);
            this.TextBoxFTPRfc1738.MaxLength = 255;
            this.TextBoxFTPRfc1738.Name = "TextBoxFTPRfc1738";
            this.TextBoxFTPRfc1738.Size = new System.Drawing.Size(532, 22);
            this.TextBoxFTPRfc1738.TabIndex = 6;
            this.TextBoxFTPRfc1738.WatermarkEnabled = false;
            this.TextBoxFTPRfc1738.WatermarkText = "<verplicht veld>";
            // 
            // line1
            // 
            this.line1.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.line1.HeightLine = 1;
            this.line1.Location = new System.Drawing.Point(43, 23);
            this.line1.Margin = new System.Windows.Forms.Padding(5);
            this.line1.Name = "line1";
            this.line1.Size = new System.Drawing.Size(564, 1);
            this.line1.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(222)))), ((int)(((byte)(221)))));
            this.line1.TabIndex = 128;
            // 
            // rbFTPDefault
            // 
            this.rbFTPDefault.AutoSize = true;
            this.rbFTPDefault.Checked = true;
            this.rbFTPDefault.Location = new System.Drawing.Point(4, 4);
            this.rbFTPDefault.Margin = new System.Windows.Forms.Padding(4);
            this.rbFTPDefault.Name = "rbFTPDefault";
            this.rbFTPDefault.Size = new System.Drawing.Size(54, 20);
            this.rbFTPDefault.TabIndex = 134;
            this.rbFTPDefault.TabStop = true;
            this.rbFTPDefault.Text = "FTP";
            this.rbFTPDefault.UseVisualStyleBackColor = true;
            // 
            // rbFTPES
            // 
            this.rbFTPES.AutoSize = true;
            this.rbFTPES.Location = new System.Drawing.Point(155, 4);
            this.rbFTPES.Margin = new System.Windows.Forms.Padding(4);
            this.rbFTPES.Name = "rbFTPES";
            this.rbFTPES.Size = new System.Drawing.Size(72, 20);
            this.rbFTPES.TabIndex = 136;
            this.rbFTPES.Text = "FTPES";
            this.rbFTPES.UseVisualStyleBackColor = true;
            // 
            // rbFTPS
            // 
            this.rbFTPS.AutoSize = true;
            this.rbFTPS.Location = new System.Drawing.Point(66, 4);
            this.rbFTPS.Margin = new System.Windows.Forms.Padding(4);
            this.rbFTPS.Name = "rbFTPS";
            this.rbFTPS.Size = new System.Drawing.Size(63, 20);
            this.rbFTPS.TabIndex = 135;
            this.rbFTPS.Text = "FTPS";
            this.rbFTPS.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.rbSFTP);
            this.panel1.Controls.Add(this.rbFTPDefault);
            this.panel1.Controls.Add(this.rbFTPES);
            this.panel1.Controls.Add(this.rbFTPS);
            this.panel1.Location = new System.Drawing.Point(37, 102);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(467, 28);
            this.panel1.TabIndex = 137;
            // 
            // rbSFTP
            // 
            this.rbSFTP.AutoSize = true;
            this.rbSFTP.Location = new System.Drawing.Point(254, 4);
            this.rbSFTP.Margin = new System.Windows.Forms.Padding(4);
            this.rbSFTP.Name = "rbSFTP";
            this.rbSFTP.Size = new System.Drawing.Size(102, 20);
            this.rbSFTP.TabIndex = 137;
            this.rbSFTP.Text = "SFTP (SSH)";
            this.rbSFTP.UseVisualStyleBackColor = true;
            // 
            // UCFunctionSourceFTP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupPanel1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "UCFunctionSourceFTP";
            this.Size = new System.Drawing.Size(636, 574);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxFTPDownloadFile;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxFTPPassword;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxFTPUsername;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxFTPHostname;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private DevComponents.DotNetBar.LabelX labelX7;
        private JalleRio.Lib.UserControls.Drawing.Line line1;
        private System.Windows.Forms.RadioButton rbFTPTypeByHost;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxFTPRfc1738;
        private DevComponents.DotNetBar.LabelX labelX6;
        private System.Windows.Forms.RadioButton rbFTPTypeRfc1738;
        private System.Windows.Forms.RadioButton rbFTPES;
        private System.Windows.Forms.RadioButton rbFTPS;
        private System.Windows.Forms.RadioButton rbFTPDefault;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbSFTP;
    }
}
