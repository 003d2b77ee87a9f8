namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    partial class UCFunctionAfterRun
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.EditBoxRunCmdParam = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.EditBoxRunCmd = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.CheckBoxRunCmd = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.comboBoxSuccessRunJob = new System.Windows.Forms.ComboBox();
            this.checkBoxXSuccessRunJob = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.line2 = new JalleRio.Lib.UserControls.Drawing.Line();
            this.CheckboxXmlDoc = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.line1 = new JalleRio.Lib.UserControls.Drawing.Line();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // EditBoxRunCmdParam
            // 
            this.EditBoxRunCmdParam.Border.Class = "TextBoxBorder";
            this.EditBoxRunCmdParam.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.EditBoxRunCmdParam.Enabled = false;
            this.EditBoxRunCmdParam.Location = new System.Drawing.Point(103, 123);
            this.EditBoxRunCmdParam.MaxLength = 255;
            this.EditBoxRunCmdParam.Name = "EditBoxRunCmdParam";
            this.EditBoxRunCmdParam.Size = new System.Drawing.Size(279, 20);
            this.EditBoxRunCmdParam.TabIndex = 2;
            // 
            // EditBoxRunCmd
            // 
            this.EditBoxRunCmd.Border.Class = "TextBoxBorder";
            this.EditBoxRunCmd.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.EditBoxRunCmd.Enabled = false;
            this.EditBoxRunCmd.Location = new System.Drawing.Point(103, 97);
            this.EditBoxRunCmd.MaxLength = 255;
            this.EditBoxRunCmd.Name = "EditBoxRunCmd";
            this.EditBoxRunCmd.Size = new System.Drawing.Size(279, 20);
            this.EditBoxRunCmd.TabIndex = 1;
            // 
            // CheckBoxRunCmd
            // 
            this.CheckBoxRunCmd.BackColor = System.Drawing.Color.Transparent;
            this.CheckBoxRunCmd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxRunCmd.Location = new System.Drawing.Point(7, 66);
            this.CheckBoxRunCmd.Name = "CheckBoxRunCmd";
            this.CheckBoxRunCmd.Size = new System.Drawing.Size(437, 27);
            this.CheckBoxRunCmd.TabIndex = 0;
            this.CheckBoxRunCmd.Text = "Voer het volgende commando uit:";
            this.CheckBoxRunCmd.TextColor = System.Drawing.Color.Black;
            this.CheckBoxRunCmd.CheckedChanged += new System.EventHandler(this.CheckBoxRunCmd_CheckedChanged);
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.linkLabel1);
            this.groupPanel1.Controls.Add(this.labelX4);
            this.groupPanel1.Controls.Add(this.labelX9);
            this.groupPanel1.Controls.Add(this.comboBoxSuccessRunJob);
            this.groupPanel1.Controls.Add(this.checkBoxXSuccessRunJob);
            this.groupPanel1.Controls.Add(this.labelX3);
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Controls.Add(this.line2);
            this.groupPanel1.Controls.Add(this.CheckboxXmlDoc);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.line1);
            this.groupPanel1.Controls.Add(this.CheckBoxRunCmd);
            this.groupPanel1.Controls.Add(this.EditBoxRunCmd);
            this.groupPanel1.Controls.Add(this.EditBoxRunCmdParam);
            this.groupPanel1.Controls.Add(this.labelX6);
            this.groupPanel1.Controls.Add(this.labelX5);
            this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPanel1.Location = new System.Drawing.Point(0, 0);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(477, 466);
            this.groupPanel1.Style.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.groupPanel1.Style.BackColor2 = System.Drawing.Color.FromArgb(239, 239, 239);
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
            this.groupPanel1.Text = "Na het uitvoeren";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabel1.Location = new System.Drawing.Point(354, 167);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(50, 13);
            this.linkLabel1.TabIndex = 139;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "meer info";
            this.linkLabel1.Visible = false;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(7, 37);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(449, 29);
            this.labelX4.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.labelX4.TabIndex = 138;
            this.labelX4.Text = "Dit zijn de acties die worden uitgevoerd wanneer de opdracht <b>met succes</b> is uitgevoerd.";
            this.labelX4.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelX4.WordWrap = true;
            // 
            // labelX9
            // 
            this.labelX9.BackColor = System.Drawing.Color.Transparent;
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Location = new System.Drawing.Point(156, 162);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(202, 23);
            this.labelX9.TabIndex = 137;
            this.labelX9.Text = "<font color='red'>Uitsluitend voor de professionele editie.</font>";
            this.labelX9.Visible = false;
            // 
            // comboBoxSuccessRunJob
            // 
            this.comboBoxSuccessRunJob.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSuccessRunJob.Enabled = false;
            this.comboBoxSuccessRunJob.FormattingEnabled = true;
            this.comboBoxSuccessRunJob.Location = new System.Drawing.Point(28, 191);
            this.comboBoxSuccessRunJob.Name = "comboBoxSuccessRunJob";
            this.comboBoxSuccessRunJob.Size = new System.Drawing.Size(254, 21);
            this.comboBoxSuccessRunJob.TabIndex = 136;
            // 
            // checkBoxXSuccessRunJob
            // 
            this.checkBoxXSuccessRunJob.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxXSuccessRunJob.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXSuccessRunJob.Location = new System.Drawing.Point(7, 161);
            this.checkBoxXSuccessRunJob.Name = "checkBoxXSuccessRunJob";
            this.checkBoxXSuccessRunJob.Size = new System.Drawing.Size(143, 23);
            this.checkBoxXSuccessRunJob.TabIndex = 135;
            this.checkBoxXSuccessRunJob.Text = "Start direct de opdracht:";
            this.checkBoxXSuccessRunJob.TextColor = System.Drawing.Color.Black;
            this.checkBoxXSuccessRunJob.CheckedChanged += new System.EventHandler(this.checkBoxXFailedRunJob_CheckedChanged);
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(7, 263);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(449, 56);
            this.labelX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.labelX3.TabIndex = 134;
            this.labelX3.Text = "Na uitvoeren van een opdracht kan een XML document beschikbaar worden gesteld voor andere sytstemen en processen. Zie documentatie voor meer informatie.";
            this.labelX3.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelX3.WordWrap = true;
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(7, 240);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(93, 17);
            this.labelX1.TabIndex = 132;
            this.labelX1.Text = "XML Document";
            // 
            // line2
            // 
            this.line2.EndColor = System.Drawing.Color.FromArgb(175, 210, 255);
            this.line2.HeightLine = 1;
            this.line2.Location = new System.Drawing.Point(63, 253);
            this.line2.Name = "line2";
            this.line2.Size = new System.Drawing.Size(393, 1);
            this.line2.StartColor = System.Drawing.Color.FromArgb(186, 222, 221);
            this.line2.TabIndex = 133;
            // 
            // CheckboxXmlDoc
            // 
            this.CheckboxXmlDoc.BackColor = System.Drawing.Color.Transparent;
            this.CheckboxXmlDoc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckboxXmlDoc.Location = new System.Drawing.Point(3, 325);
            this.CheckboxXmlDoc.Name = "CheckboxXmlDoc";
            this.CheckboxXmlDoc.Size = new System.Drawing.Size(425, 23);
            this.CheckboxXmlDoc.TabIndex = 131;
            this.CheckboxXmlDoc.Text = "Genereer een XML informatie document na het uitvoeren van de opdracht";
            this.CheckboxXmlDoc.TextColor = System.Drawing.Color.Black;
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(7, 14);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(50, 17);
            this.labelX2.TabIndex = 129;
            this.labelX2.Text = "Uitvoeren";
            // 
            // line1
            // 
            this.line1.EndColor = System.Drawing.Color.FromArgb(175, 210, 255);
            this.line1.HeightLine = 1;
            this.line1.Location = new System.Drawing.Point(68, 27);
            this.line1.Name = "line1";
            this.line1.Size = new System.Drawing.Size(393, 1);
            this.line1.StartColor = System.Drawing.Color.FromArgb(186, 222, 221);
            this.line1.TabIndex = 130;
            // 
            // labelX6
            // 
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.ForeColor = System.Drawing.Color.Black;
            this.labelX6.Location = new System.Drawing.Point(28, 125);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(68, 16);
            this.labelX6.TabIndex = 78;
            this.labelX6.Text = "Parameters:";
            // 
            // labelX5
            // 
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.ForeColor = System.Drawing.Color.Black;
            this.labelX5.Location = new System.Drawing.Point(28, 99);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(77, 16);
            this.labelX5.TabIndex = 77;
            this.labelX5.Text = "Commando:";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // UCFunctionAfterRun
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupPanel1);
            this.Name = "UCFunctionAfterRun";
            this.Size = new System.Drawing.Size(477, 466);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.Controls.TextBoxX EditBoxRunCmdParam;
        private DevComponents.DotNetBar.Controls.TextBoxX EditBoxRunCmd;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxRunCmd;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX5;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private JalleRio.Lib.UserControls.Drawing.Line line1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private JalleRio.Lib.UserControls.Drawing.Line line2;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckboxXmlDoc;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX9;
        private System.Windows.Forms.ComboBox comboBoxSuccessRunJob;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXSuccessRunJob;
        private System.Windows.Forms.LinkLabel linkLabel1;
    }
}
