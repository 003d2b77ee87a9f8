namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    partial class UCFunctionAudioDesign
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
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.CheckBoxRemoveSilence = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.LabelLinkSetAudioDesign = new DevComponents.DotNetBar.LabelX();
            this.NumericUpDownAudioDesignSplitReleaseTime = new System.Windows.Forms.NumericUpDown();
            this.RadioButtonDesignAudio = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.RadioButtonSplitAudio = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.NumericUpDownAudioDesignSplitAttackTime = new System.Windows.Forms.NumericUpDown();
            this.RadioButtonDoNotDesign = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.NumericUpDownAudioDesignSplitThreshold = new System.Windows.Forms.NumericUpDown();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.NumericUpDownAudioDesignSplitMinItemDuration = new System.Windows.Forms.NumericUpDown();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.line2 = new JalleRio.Lib.UserControls.Drawing.Line();
            this.line1 = new JalleRio.Lib.UserControls.Drawing.Line();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownAudioDesignSplitReleaseTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownAudioDesignSplitAttackTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownAudioDesignSplitThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownAudioDesignSplitMinItemDuration)).BeginInit();
            this.SuspendLayout();
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.labelX12);
            this.groupPanel1.Controls.Add(this.NumericUpDownAudioDesignSplitMinItemDuration);
            this.groupPanel1.Controls.Add(this.labelX11);
            this.groupPanel1.Controls.Add(this.CheckBoxRemoveSilence);
            this.groupPanel1.Controls.Add(this.labelX10);
            this.groupPanel1.Controls.Add(this.line2);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.line1);
            this.groupPanel1.Controls.Add(this.labelX9);
            this.groupPanel1.Controls.Add(this.labelX8);
            this.groupPanel1.Controls.Add(this.labelX7);
            this.groupPanel1.Controls.Add(this.labelX6);
            this.groupPanel1.Controls.Add(this.labelX5);
            this.groupPanel1.Controls.Add(this.labelX4);
            this.groupPanel1.Controls.Add(this.LabelLinkSetAudioDesign);
            this.groupPanel1.Controls.Add(this.NumericUpDownAudioDesignSplitReleaseTime);
            this.groupPanel1.Controls.Add(this.RadioButtonDesignAudio);
            this.groupPanel1.Controls.Add(this.RadioButtonSplitAudio);
            this.groupPanel1.Controls.Add(this.NumericUpDownAudioDesignSplitAttackTime);
            this.groupPanel1.Controls.Add(this.RadioButtonDoNotDesign);
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Controls.Add(this.NumericUpDownAudioDesignSplitThreshold);
            this.groupPanel1.Controls.Add(this.labelX13);
            this.groupPanel1.Controls.Add(this.labelX3);
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPanel1.Location = new System.Drawing.Point(0, 0);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(477, 517);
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
            this.groupPanel1.Text = "Audio vormgeving /splitten";
            // 
            // CheckBoxRemoveSilence
            // 
            this.CheckBoxRemoveSilence.BackColor = System.Drawing.Color.Transparent;
            this.CheckBoxRemoveSilence.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxRemoveSilence.Location = new System.Drawing.Point(21, 413);
            this.CheckBoxRemoveSilence.Name = "CheckBoxRemoveSilence";
            this.CheckBoxRemoveSilence.Size = new System.Drawing.Size(328, 23);
            this.CheckBoxRemoveSilence.TabIndex = 131;
            this.CheckBoxRemoveSilence.Text = "Verwijder de tussenliggende stiltes bij het splitten van items.";
            this.CheckBoxRemoveSilence.TextColor = System.Drawing.Color.Black;
            // 
            // labelX10
            // 
            this.labelX10.BackColor = System.Drawing.Color.Transparent;
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(7, 203);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(115, 17);
            this.labelX10.TabIndex = 129;
            this.labelX10.Text = "Audiobestand splitten";
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(7, 16);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(129, 17);
            this.labelX2.TabIndex = 127;
            this.labelX2.Text = "Audiobestand vormgeven";
            // 
            // labelX9
            // 
            this.labelX9.BackColor = System.Drawing.Color.Transparent;
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Location = new System.Drawing.Point(196, 273);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(32, 17);
            this.labelX9.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.labelX9.TabIndex = 97;
            this.labelX9.Text = "dB.";
            this.labelX9.WordWrap = true;
            // 
            // labelX8
            // 
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(195, 343);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(32, 17);
            this.labelX8.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.labelX8.TabIndex = 96;
            this.labelX8.Text = "sec.";
            this.labelX8.WordWrap = true;
            // 
            // labelX7
            // 
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(195, 308);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(32, 17);
            this.labelX7.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.labelX7.TabIndex = 95;
            this.labelX7.Text = "sec.";
            this.labelX7.WordWrap = true;
            // 
            // labelX6
            // 
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(61, 308);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(61, 17);
            this.labelX6.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.labelX6.TabIndex = 94;
            this.labelX6.Text = "Min. stilte:";
            this.labelX6.WordWrap = true;
            // 
            // labelX5
            // 
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(38, 343);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(84, 17);
            this.labelX5.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.labelX5.TabIndex = 93;
            this.labelX5.Text = "Min. modulatie:";
            this.labelX5.WordWrap = true;
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(55, 273);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(67, 17);
            this.labelX4.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.labelX4.TabIndex = 92;
            this.labelX4.Text = "Stilte grens:";
            this.labelX4.WordWrap = true;
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(7, 228);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(421, 33);
            this.labelX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.labelX3.TabIndex = 91;
            this.labelX3.Text = "De volgende instellingen hebben betrekking tot het splitten van het audiobestsand (op verzoek of voor vormgeving). \r\n";
            this.labelX3.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelX3.WordWrap = true;
            // 
            // LabelLinkSetAudioDesign
            // 
            this.LabelLinkSetAudioDesign.BackColor = System.Drawing.Color.Transparent;
            this.LabelLinkSetAudioDesign.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelLinkSetAudioDesign.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LabelLinkSetAudioDesign.ForeColor = System.Drawing.Color.Blue;
            this.LabelLinkSetAudioDesign.Location = new System.Drawing.Point(21, 166);
            this.LabelLinkSetAudioDesign.Name = "LabelLinkSetAudioDesign";
            this.LabelLinkSetAudioDesign.Size = new System.Drawing.Size(279, 21);
            this.LabelLinkSetAudioDesign.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.LabelLinkSetAudioDesign.TabIndex = 3;
            this.LabelLinkSetAudioDesign.Text = "Audio vormgeving instellen...";
            this.LabelLinkSetAudioDesign.WordWrap = true;
            this.LabelLinkSetAudioDesign.Click += new System.EventHandler(this.LabelLinkSetAudioDesign_Click);
            // 
            // NumericUpDownAudioDesignSplitReleaseTime
            // 
            this.NumericUpDownAudioDesignSplitReleaseTime.DecimalPlaces = 2;
            this.NumericUpDownAudioDesignSplitReleaseTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.NumericUpDownAudioDesignSplitReleaseTime.Location = new System.Drawing.Point(133, 307);
            this.NumericUpDownAudioDesignSplitReleaseTime.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            65536});
            this.NumericUpDownAudioDesignSplitReleaseTime.Name = "NumericUpDownAudioDesignSplitReleaseTime";
            this.NumericUpDownAudioDesignSplitReleaseTime.Size = new System.Drawing.Size(56, 20);
            this.NumericUpDownAudioDesignSplitReleaseTime.TabIndex = 5;
            this.NumericUpDownAudioDesignSplitReleaseTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NumericUpDownAudioDesignSplitReleaseTime.Value = new decimal(new int[] {
            2,
            0,
            0,
            131072});
            // 
            // RadioButtonDesignAudio
            // 
            this.RadioButtonDesignAudio.BackColor = System.Drawing.Color.Transparent;
            this.RadioButtonDesignAudio.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.RadioButtonDesignAudio.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.RadioButtonDesignAudio.Location = new System.Drawing.Point(3, 137);
            this.RadioButtonDesignAudio.Name = "RadioButtonDesignAudio";
            this.RadioButtonDesignAudio.Size = new System.Drawing.Size(159, 23);
            this.RadioButtonDesignAudio.TabIndex = 2;
            this.RadioButtonDesignAudio.Text = "Audiobestand vormgeven.";
            this.RadioButtonDesignAudio.TextColor = System.Drawing.Color.Black;
            this.RadioButtonDesignAudio.CheckedChanged += new System.EventHandler(this.RadioButtonDesignAudio_CheckedChanged);
            // 
            // RadioButtonSplitAudio
            // 
            this.RadioButtonSplitAudio.BackColor = System.Drawing.Color.Transparent;
            this.RadioButtonSplitAudio.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.RadioButtonSplitAudio.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.RadioButtonSplitAudio.Location = new System.Drawing.Point(3, 108);
            this.RadioButtonSplitAudio.Name = "RadioButtonSplitAudio";
            this.RadioButtonSplitAudio.Size = new System.Drawing.Size(386, 23);
            this.RadioButtonSplitAudio.TabIndex = 1;
            this.RadioButtonSplitAudio.Text = "Split het audiobestand in losse (nieuws)items (niet altijd mogelijk)";
            this.RadioButtonSplitAudio.TextColor = System.Drawing.Color.Black;
            // 
            // NumericUpDownAudioDesignSplitAttackTime
            // 
            this.NumericUpDownAudioDesignSplitAttackTime.DecimalPlaces = 2;
            this.NumericUpDownAudioDesignSplitAttackTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.NumericUpDownAudioDesignSplitAttackTime.Location = new System.Drawing.Point(132, 342);
            this.NumericUpDownAudioDesignSplitAttackTime.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            65536});
            this.NumericUpDownAudioDesignSplitAttackTime.Name = "NumericUpDownAudioDesignSplitAttackTime";
            this.NumericUpDownAudioDesignSplitAttackTime.Size = new System.Drawing.Size(56, 20);
            this.NumericUpDownAudioDesignSplitAttackTime.TabIndex = 6;
            this.NumericUpDownAudioDesignSplitAttackTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NumericUpDownAudioDesignSplitAttackTime.Value = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            // 
            // RadioButtonDoNotDesign
            // 
            this.RadioButtonDoNotDesign.BackColor = System.Drawing.Color.Transparent;
            this.RadioButtonDoNotDesign.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.RadioButtonDoNotDesign.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.RadioButtonDoNotDesign.Checked = true;
            this.RadioButtonDoNotDesign.CheckState = System.Windows.Forms.CheckState.Checked;
            this.RadioButtonDoNotDesign.CheckValue = "Y";
            this.RadioButtonDoNotDesign.Location = new System.Drawing.Point(3, 79);
            this.RadioButtonDoNotDesign.Name = "RadioButtonDoNotDesign";
            this.RadioButtonDoNotDesign.Size = new System.Drawing.Size(223, 23);
            this.RadioButtonDoNotDesign.TabIndex = 0;
            this.RadioButtonDoNotDesign.Text = "Audiobestand niet vormgeven of splitten.";
            this.RadioButtonDoNotDesign.TextColor = System.Drawing.Color.Black;
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(7, 42);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(449, 38);
            this.labelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.labelX1.TabIndex = 81;
            this.labelX1.Text = "Hier kunt u het audiobestand voorzien van vormgeving of splitten naar losse nieuwsitems. Zie documentatie voor meer informatie.";
            this.labelX1.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelX1.WordWrap = true;
            // 
            // NumericUpDownAudioDesignSplitThreshold
            // 
            this.NumericUpDownAudioDesignSplitThreshold.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.NumericUpDownAudioDesignSplitThreshold.Location = new System.Drawing.Point(133, 272);
            this.NumericUpDownAudioDesignSplitThreshold.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.NumericUpDownAudioDesignSplitThreshold.Minimum = new decimal(new int[] {
            90,
            0,
            0,
            -2147483648});
            this.NumericUpDownAudioDesignSplitThreshold.Name = "NumericUpDownAudioDesignSplitThreshold";
            this.NumericUpDownAudioDesignSplitThreshold.Size = new System.Drawing.Size(57, 20);
            this.NumericUpDownAudioDesignSplitThreshold.TabIndex = 4;
            this.NumericUpDownAudioDesignSplitThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NumericUpDownAudioDesignSplitThreshold.Value = new decimal(new int[] {
            40,
            0,
            0,
            -2147483648});
            // 
            // labelX11
            // 
            this.labelX11.BackColor = System.Drawing.Color.Transparent;
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.Location = new System.Drawing.Point(18, 378);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(101, 17);
            this.labelX11.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.labelX11.TabIndex = 132;
            this.labelX11.Text = "Item minimale duur:";
            this.labelX11.WordWrap = true;
            // 
            // NumericUpDownAudioDesignSplitMinItemDuration
            // 
            this.NumericUpDownAudioDesignSplitMinItemDuration.DecimalPlaces = 2;
            this.NumericUpDownAudioDesignSplitMinItemDuration.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.NumericUpDownAudioDesignSplitMinItemDuration.Location = new System.Drawing.Point(132, 378);
            this.NumericUpDownAudioDesignSplitMinItemDuration.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            65536});
            this.NumericUpDownAudioDesignSplitMinItemDuration.Name = "NumericUpDownAudioDesignSplitMinItemDuration";
            this.NumericUpDownAudioDesignSplitMinItemDuration.Size = new System.Drawing.Size(56, 20);
            this.NumericUpDownAudioDesignSplitMinItemDuration.TabIndex = 133;
            this.NumericUpDownAudioDesignSplitMinItemDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NumericUpDownAudioDesignSplitMinItemDuration.Value = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            // 
            // labelX12
            // 
            this.labelX12.BackColor = System.Drawing.Color.Transparent;
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.Location = new System.Drawing.Point(196, 378);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(153, 17);
            this.labelX12.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.labelX12.TabIndex = 134;
            this.labelX12.Text = "sec. Geldt niet voor opener.";
            this.labelX12.WordWrap = true;
            // 
            // labelX13
            // 
            this.labelX13.BackColor = System.Drawing.Color.Transparent;
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelX13.ForeColor = System.Drawing.Color.Blue;
            this.labelX13.Location = new System.Drawing.Point(152, 240);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(156, 15);
            this.labelX13.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.labelX13.TabIndex = 135;
            this.labelX13.Text = "klik hier voor meer uitleg";
            this.labelX13.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelX13.WordWrap = true;
            this.labelX13.Click += new System.EventHandler(this.labelX13_Click);
            // 
            // line2
            // 
            this.line2.EndColor = System.Drawing.Color.FromArgb(175, 210, 255);
            this.line2.HeightLine = 1;
            this.line2.Location = new System.Drawing.Point(63, 216);
            this.line2.Name = "line2";
            this.line2.Size = new System.Drawing.Size(393, 1);
            this.line2.StartColor = System.Drawing.Color.FromArgb(186, 222, 221);
            this.line2.TabIndex = 130;
            // 
            // line1
            // 
            this.line1.EndColor = System.Drawing.Color.FromArgb(175, 210, 255);
            this.line1.HeightLine = 1;
            this.line1.Location = new System.Drawing.Point(63, 29);
            this.line1.Name = "line1";
            this.line1.Size = new System.Drawing.Size(393, 1);
            this.line1.StartColor = System.Drawing.Color.FromArgb(186, 222, 221);
            this.line1.TabIndex = 128;
            // 
            // UCFunctionAudioDesign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupPanel1);
            this.Name = "UCFunctionAudioDesign";
            this.Size = new System.Drawing.Size(477, 517);
            this.groupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownAudioDesignSplitReleaseTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownAudioDesignSplitAttackTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownAudioDesignSplitThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownAudioDesignSplitMinItemDuration)).EndInit();
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private System.Windows.Forms.NumericUpDown NumericUpDownAudioDesignSplitReleaseTime;
        private DevComponents.DotNetBar.Controls.CheckBoxX RadioButtonDesignAudio;
        private DevComponents.DotNetBar.Controls.CheckBoxX RadioButtonSplitAudio;
        private System.Windows.Forms.NumericUpDown NumericUpDownAudioDesignSplitAttackTime;
        private DevComponents.DotNetBar.Controls.CheckBoxX RadioButtonDoNotDesign;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.NumericUpDown NumericUpDownAudioDesignSplitThreshold;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX LabelLinkSetAudioDesign;
        private DevComponents.DotNetBar.LabelX labelX2;
        private JalleRio.Lib.UserControls.Drawing.Line line1;
        private DevComponents.DotNetBar.LabelX labelX10;
        private JalleRio.Lib.UserControls.Drawing.Line line2;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxRemoveSilence;
        private DevComponents.DotNetBar.LabelX labelX12;
        private System.Windows.Forms.NumericUpDown NumericUpDownAudioDesignSplitMinItemDuration;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.LabelX labelX13;
    }
}
