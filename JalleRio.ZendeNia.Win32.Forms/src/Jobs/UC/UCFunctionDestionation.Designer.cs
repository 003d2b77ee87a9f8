namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    partial class UCFunctionDestionation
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
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.comboboxChannels = new System.Windows.Forms.ComboBox();
            this.CheckBoxChannels = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.CheckBoxOptimalVolumeAlsoDesign = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.LinkLabelDestionationDelete = new DevComponents.DotNetBar.LabelX();
            this.LinkLabelDestionationModify = new DevComponents.DotNetBar.LabelX();
            this.LinkLabelDestionationAdd = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.CheckBoxOptimalVolume = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.CheckBoxConvertSampleRate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.CheckBoxConvertBitRate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.CheckBoxConvertAudioFormat = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.CheckBoxRenameFilename = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.EditBoxDestionationRenameFilename = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.NumericUpDownDestionationVolume = new System.Windows.Forms.NumericUpDown();
            this.ComboboxDestionationSampleRate = new System.Windows.Forms.ComboBox();
            this.ComboboxDestionationBitrate = new System.Windows.Forms.ComboBox();
            this.ComboboxDestionationAudioFormat = new System.Windows.Forms.ComboBox();
            this.ListBoxDestionationDirectorys = new System.Windows.Forms.ListBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.line2 = new JalleRio.Lib.UserControls.Drawing.Line();
            this.line1 = new JalleRio.Lib.UserControls.Drawing.Line();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownDestionationVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.comboboxChannels);
            this.groupPanel1.Controls.Add(this.CheckBoxChannels);
            this.groupPanel1.Controls.Add(this.CheckBoxOptimalVolumeAlsoDesign);
            this.groupPanel1.Controls.Add(this.labelX9);
            this.groupPanel1.Controls.Add(this.labelX8);
            this.groupPanel1.Controls.Add(this.labelX5);
            this.groupPanel1.Controls.Add(this.line2);
            this.groupPanel1.Controls.Add(this.labelX7);
            this.groupPanel1.Controls.Add(this.line1);
            this.groupPanel1.Controls.Add(this.labelX4);
            this.groupPanel1.Controls.Add(this.labelX3);
            this.groupPanel1.Controls.Add(this.LinkLabelDestionationDelete);
            this.groupPanel1.Controls.Add(this.LinkLabelDestionationModify);
            this.groupPanel1.Controls.Add(this.LinkLabelDestionationAdd);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.CheckBoxOptimalVolume);
            this.groupPanel1.Controls.Add(this.CheckBoxConvertSampleRate);
            this.groupPanel1.Controls.Add(this.CheckBoxConvertBitRate);
            this.groupPanel1.Controls.Add(this.CheckBoxConvertAudioFormat);
            this.groupPanel1.Controls.Add(this.CheckBoxRenameFilename);
            this.groupPanel1.Controls.Add(this.EditBoxDestionationRenameFilename);
            this.groupPanel1.Controls.Add(this.NumericUpDownDestionationVolume);
            this.groupPanel1.Controls.Add(this.ComboboxDestionationSampleRate);
            this.groupPanel1.Controls.Add(this.ComboboxDestionationBitrate);
            this.groupPanel1.Controls.Add(this.ComboboxDestionationAudioFormat);
            this.groupPanel1.Controls.Add(this.ListBoxDestionationDirectorys);
            this.groupPanel1.Controls.Add(this.labelX1);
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
            this.groupPanel1.TabIndex = 93;
            this.groupPanel1.Text = "Doel lokaties en audio conversies";
            // 
            // comboboxChannels
            // 
            this.comboboxChannels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboboxChannels.Enabled = false;
            this.comboboxChannels.FormattingEnabled = true;
            this.comboboxChannels.Items.AddRange(new object[] {
            "Volgens het bronbestand",
            "Stereo",
            "Mono"});
            this.comboboxChannels.Location = new System.Drawing.Point(204, 348);
            this.comboboxChannels.Name = "comboboxChannels";
            this.comboboxChannels.Size = new System.Drawing.Size(147, 21);
            this.comboboxChannels.TabIndex = 134;
            // 
            // CheckBoxChannels
            // 
            this.CheckBoxChannels.BackColor = System.Drawing.Color.Transparent;
            this.CheckBoxChannels.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxChannels.Location = new System.Drawing.Point(7, 347);
            this.CheckBoxChannels.Name = "CheckBoxChannels";
            this.CheckBoxChannels.Size = new System.Drawing.Size(168, 23);
            this.CheckBoxChannels.TabIndex = 133;
            this.CheckBoxChannels.Text = "Aantal kanalen:";
            this.CheckBoxChannels.TextColor = System.Drawing.Color.Black;
            this.CheckBoxChannels.CheckedChanged += new System.EventHandler(this.CheckBoxChannels_CheckedChanged);
            // 
            // CheckBoxOptimalVolumeAlsoDesign
            // 
            this.CheckBoxOptimalVolumeAlsoDesign.BackColor = System.Drawing.Color.Transparent;
            this.CheckBoxOptimalVolumeAlsoDesign.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxOptimalVolumeAlsoDesign.Enabled = false;
            this.CheckBoxOptimalVolumeAlsoDesign.Location = new System.Drawing.Point(31, 410);
            this.CheckBoxOptimalVolumeAlsoDesign.Name = "CheckBoxOptimalVolumeAlsoDesign";
            this.CheckBoxOptimalVolumeAlsoDesign.Size = new System.Drawing.Size(210, 23);
            this.CheckBoxOptimalVolumeAlsoDesign.TabIndex = 132;
            this.CheckBoxOptimalVolumeAlsoDesign.Text = "Optimaliseer met audiovormgeving.";
            this.CheckBoxOptimalVolumeAlsoDesign.TextColor = System.Drawing.Color.Black;
            // 
            // labelX9
            // 
            this.labelX9.BackColor = System.Drawing.Color.Transparent;
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.ForeColor = System.Drawing.Color.Gray;
            this.labelX9.Location = new System.Drawing.Point(313, 382);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(134, 23);
            this.labelX9.TabIndex = 131;
            this.labelX9.Text = "-60 dB tot +60 dB";
            // 
            // labelX8
            // 
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.ForeColor = System.Drawing.Color.Black;
            this.labelX8.Location = new System.Drawing.Point(274, 382);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(33, 23);
            this.labelX8.TabIndex = 130;
            this.labelX8.Text = "dB.";
            // 
            // labelX5
            // 
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(7, 180);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(115, 17);
            this.labelX5.TabIndex = 127;
            this.labelX5.Text = "Audio eigenschappen";
            // 
            // labelX7
            // 
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(7, 9);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(80, 17);
            this.labelX7.TabIndex = 125;
            this.labelX7.Text = "Doel lokatie(s)";
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.ForeColor = System.Drawing.Color.Black;
            this.labelX4.Location = new System.Drawing.Point(273, 313);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(33, 23);
            this.labelX4.TabIndex = 124;
            this.labelX4.Text = "hz.";
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.ForeColor = System.Drawing.Color.Black;
            this.labelX3.Location = new System.Drawing.Point(273, 280);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(33, 23);
            this.labelX3.TabIndex = 123;
            this.labelX3.Text = "kbps.";
            // 
            // LinkLabelDestionationDelete
            // 
            this.LinkLabelDestionationDelete.BackColor = System.Drawing.Color.Transparent;
            this.LinkLabelDestionationDelete.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LinkLabelDestionationDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LinkLabelDestionationDelete.ForeColor = System.Drawing.Color.Blue;
            this.LinkLabelDestionationDelete.Location = new System.Drawing.Point(171, 139);
            this.LinkLabelDestionationDelete.Name = "LinkLabelDestionationDelete";
            this.LinkLabelDestionationDelete.Size = new System.Drawing.Size(56, 21);
            this.LinkLabelDestionationDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.LinkLabelDestionationDelete.TabIndex = 122;
            this.LinkLabelDestionationDelete.Text = "Verwijder";
            this.LinkLabelDestionationDelete.WordWrap = true;
            this.LinkLabelDestionationDelete.Click += new System.EventHandler(this.LinkLabelDestionationDelete_Click);
            // 
            // LinkLabelDestionationModify
            // 
            this.LinkLabelDestionationModify.BackColor = System.Drawing.Color.Transparent;
            this.LinkLabelDestionationModify.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LinkLabelDestionationModify.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LinkLabelDestionationModify.ForeColor = System.Drawing.Color.Blue;
            this.LinkLabelDestionationModify.Location = new System.Drawing.Point(91, 139);
            this.LinkLabelDestionationModify.Name = "LinkLabelDestionationModify";
            this.LinkLabelDestionationModify.Size = new System.Drawing.Size(46, 21);
            this.LinkLabelDestionationModify.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.LinkLabelDestionationModify.TabIndex = 121;
            this.LinkLabelDestionationModify.Text = "Wijzigen";
            this.LinkLabelDestionationModify.WordWrap = true;
            this.LinkLabelDestionationModify.Click += new System.EventHandler(this.LinkLabelDestionationModify_Click);
            // 
            // LinkLabelDestionationAdd
            // 
            this.LinkLabelDestionationAdd.BackColor = System.Drawing.Color.Transparent;
            this.LinkLabelDestionationAdd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LinkLabelDestionationAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LinkLabelDestionationAdd.ForeColor = System.Drawing.Color.Blue;
            this.LinkLabelDestionationAdd.Location = new System.Drawing.Point(7, 139);
            this.LinkLabelDestionationAdd.Name = "LinkLabelDestionationAdd";
            this.LinkLabelDestionationAdd.Size = new System.Drawing.Size(64, 21);
            this.LinkLabelDestionationAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.LinkLabelDestionationAdd.TabIndex = 1;
            this.LinkLabelDestionationAdd.Text = "Toevoegen";
            this.LinkLabelDestionationAdd.WordWrap = true;
            this.LinkLabelDestionationAdd.Click += new System.EventHandler(this.LinkLabelDestionationAdd_Click);
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.ForeColor = System.Drawing.Color.Gray;
            this.labelX2.Location = new System.Drawing.Point(312, 280);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(134, 23);
            this.labelX2.TabIndex = 119;
            this.labelX2.Text = "Uitsluitend MP3";
            // 
            // CheckBoxOptimalVolume
            // 
            this.CheckBoxOptimalVolume.BackColor = System.Drawing.Color.Transparent;
            this.CheckBoxOptimalVolume.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxOptimalVolume.Location = new System.Drawing.Point(7, 381);
            this.CheckBoxOptimalVolume.Name = "CheckBoxOptimalVolume";
            this.CheckBoxOptimalVolume.Size = new System.Drawing.Size(144, 23);
            this.CheckBoxOptimalVolume.TabIndex = 10;
            this.CheckBoxOptimalVolume.Text = "Optimaliseer audio met:";
            this.CheckBoxOptimalVolume.TextColor = System.Drawing.Color.Black;
            this.CheckBoxOptimalVolume.CheckedChanged += new System.EventHandler(this.CheckBoxOptimalVolume_CheckedChanged);
            // 
            // CheckBoxConvertSampleRate
            // 
            this.CheckBoxConvertSampleRate.BackColor = System.Drawing.Color.Transparent;
            this.CheckBoxConvertSampleRate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxConvertSampleRate.Location = new System.Drawing.Point(6, 313);
            this.CheckBoxConvertSampleRate.Name = "CheckBoxConvertSampleRate";
            this.CheckBoxConvertSampleRate.Size = new System.Drawing.Size(168, 23);
            this.CheckBoxConvertSampleRate.TabIndex = 8;
            this.CheckBoxConvertSampleRate.Text = "Converteer de  sample rate:";
            this.CheckBoxConvertSampleRate.TextColor = System.Drawing.Color.Black;
            this.CheckBoxConvertSampleRate.CheckedChanged += new System.EventHandler(this.CheckBoxConvertSampleRate_CheckedChanged);
            // 
            // CheckBoxConvertBitRate
            // 
            this.CheckBoxConvertBitRate.BackColor = System.Drawing.Color.Transparent;
            this.CheckBoxConvertBitRate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxConvertBitRate.Location = new System.Drawing.Point(6, 278);
            this.CheckBoxConvertBitRate.Name = "CheckBoxConvertBitRate";
            this.CheckBoxConvertBitRate.Size = new System.Drawing.Size(144, 23);
            this.CheckBoxConvertBitRate.TabIndex = 6;
            this.CheckBoxConvertBitRate.Text = "Converteer de  bit rate:";
            this.CheckBoxConvertBitRate.TextColor = System.Drawing.Color.Black;
            this.CheckBoxConvertBitRate.CheckedChanged += new System.EventHandler(this.CheckBoxConvertBitRate_CheckedChanged);
            // 
            // CheckBoxConvertAudioFormat
            // 
            this.CheckBoxConvertAudioFormat.BackColor = System.Drawing.Color.Transparent;
            this.CheckBoxConvertAudioFormat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxConvertAudioFormat.Location = new System.Drawing.Point(6, 243);
            this.CheckBoxConvertAudioFormat.Name = "CheckBoxConvertAudioFormat";
            this.CheckBoxConvertAudioFormat.Size = new System.Drawing.Size(192, 23);
            this.CheckBoxConvertAudioFormat.TabIndex = 4;
            this.CheckBoxConvertAudioFormat.Text = "Converteer naar audioformat:";
            this.CheckBoxConvertAudioFormat.TextColor = System.Drawing.Color.Black;
            this.CheckBoxConvertAudioFormat.CheckedChanged += new System.EventHandler(this.CheckBoxConvertAudioFormat_CheckedChanged);
            // 
            // CheckBoxRenameFilename
            // 
            this.CheckBoxRenameFilename.BackColor = System.Drawing.Color.Transparent;
            this.CheckBoxRenameFilename.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxRenameFilename.Location = new System.Drawing.Point(6, 209);
            this.CheckBoxRenameFilename.Name = "CheckBoxRenameFilename";
            this.CheckBoxRenameFilename.Size = new System.Drawing.Size(180, 23);
            this.CheckBoxRenameFilename.TabIndex = 2;
            this.CheckBoxRenameFilename.Text = "Opslaan met bestandsnaam:";
            this.CheckBoxRenameFilename.TextColor = System.Drawing.Color.Black;
            this.CheckBoxRenameFilename.CheckedChanged += new System.EventHandler(this.CheckBoxRenameFilename_CheckedChanged);
            // 
            // EditBoxDestionationRenameFilename
            // 
            this.EditBoxDestionationRenameFilename.Border.Class = "TextBoxBorder";
            this.EditBoxDestionationRenameFilename.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.EditBoxDestionationRenameFilename.Enabled = false;
            this.EditBoxDestionationRenameFilename.Location = new System.Drawing.Point(204, 210);
            this.EditBoxDestionationRenameFilename.MaxLength = 255;
            this.EditBoxDestionationRenameFilename.Name = "EditBoxDestionationRenameFilename";
            this.EditBoxDestionationRenameFilename.Size = new System.Drawing.Size(252, 20);
            this.EditBoxDestionationRenameFilename.TabIndex = 3;
            // 
            // NumericUpDownDestionationVolume
            // 
            this.NumericUpDownDestionationVolume.Enabled = false;
            this.NumericUpDownDestionationVolume.Location = new System.Drawing.Point(205, 384);
            this.NumericUpDownDestionationVolume.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.NumericUpDownDestionationVolume.Minimum = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.NumericUpDownDestionationVolume.Name = "NumericUpDownDestionationVolume";
            this.NumericUpDownDestionationVolume.Size = new System.Drawing.Size(65, 20);
            this.NumericUpDownDestionationVolume.TabIndex = 11;
            this.NumericUpDownDestionationVolume.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ComboboxDestionationSampleRate
            // 
            this.ComboboxDestionationSampleRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboboxDestionationSampleRate.Enabled = false;
            this.ComboboxDestionationSampleRate.FormattingEnabled = true;
            this.ComboboxDestionationSampleRate.Location = new System.Drawing.Point(204, 313);
            this.ComboboxDestionationSampleRate.Name = "ComboboxDestionationSampleRate";
            this.ComboboxDestionationSampleRate.Size = new System.Drawing.Size(65, 21);
            this.ComboboxDestionationSampleRate.TabIndex = 9;
            // 
            // ComboboxDestionationBitrate
            // 
            this.ComboboxDestionationBitrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboboxDestionationBitrate.Enabled = false;
            this.ComboboxDestionationBitrate.FormattingEnabled = true;
            this.ComboboxDestionationBitrate.Location = new System.Drawing.Point(204, 280);
            this.ComboboxDestionationBitrate.Name = "ComboboxDestionationBitrate";
            this.ComboboxDestionationBitrate.Size = new System.Drawing.Size(65, 21);
            this.ComboboxDestionationBitrate.TabIndex = 7;
            // 
            // ComboboxDestionationAudioFormat
            // 
            this.ComboboxDestionationAudioFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboboxDestionationAudioFormat.Enabled = false;
            this.ComboboxDestionationAudioFormat.FormattingEnabled = true;
            this.ComboboxDestionationAudioFormat.Items.AddRange(new object[] {
            "MP3",
            "WAV"});
            this.ComboboxDestionationAudioFormat.Location = new System.Drawing.Point(204, 245);
            this.ComboboxDestionationAudioFormat.Name = "ComboboxDestionationAudioFormat";
            this.ComboboxDestionationAudioFormat.Size = new System.Drawing.Size(65, 21);
            this.ComboboxDestionationAudioFormat.TabIndex = 5;
            // 
            // ListBoxDestionationDirectorys
            // 
            this.ListBoxDestionationDirectorys.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ListBoxDestionationDirectorys.FormattingEnabled = true;
            this.ListBoxDestionationDirectorys.HorizontalExtent = 50;
            this.ListBoxDestionationDirectorys.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.ListBoxDestionationDirectorys.Location = new System.Drawing.Point(7, 53);
            this.ListBoxDestionationDirectorys.Name = "ListBoxDestionationDirectorys";
            this.ListBoxDestionationDirectorys.Size = new System.Drawing.Size(449, 80);
            this.ListBoxDestionationDirectorys.TabIndex = 0;
            this.ListBoxDestionationDirectorys.SelectedIndexChanged += new System.EventHandler(this.ListBoxDestionationDirectorys_SelectedIndexChanged);
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.ForeColor = System.Drawing.Color.Black;
            this.labelX1.Location = new System.Drawing.Point(7, 32);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(320, 23);
            this.labelX1.TabIndex = 118;
            this.labelX1.Text = "Doel lokaties (minimaal één doel lokatie is nodig):";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // line2
            // 
            this.line2.EndColor = System.Drawing.Color.FromArgb(175, 210, 255);
            this.line2.HeightLine = 1;
            this.line2.Location = new System.Drawing.Point(63, 193);
            this.line2.Name = "line2";
            this.line2.Size = new System.Drawing.Size(393, 1);
            this.line2.StartColor = System.Drawing.Color.FromArgb(186, 222, 221);
            this.line2.TabIndex = 128;
            // 
            // line1
            // 
            this.line1.EndColor = System.Drawing.Color.FromArgb(175, 210, 255);
            this.line1.HeightLine = 1;
            this.line1.Location = new System.Drawing.Point(63, 22);
            this.line1.Name = "line1";
            this.line1.Size = new System.Drawing.Size(393, 1);
            this.line1.StartColor = System.Drawing.Color.FromArgb(186, 222, 221);
            this.line1.TabIndex = 126;
            // 
            // UCFunctionDestionation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupPanel1);
            this.Name = "UCFunctionDestionation";
            this.Size = new System.Drawing.Size(477, 466);
            this.groupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownDestionationVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxOptimalVolume;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxConvertSampleRate;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxConvertBitRate;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxConvertAudioFormat;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxRenameFilename;
        private DevComponents.DotNetBar.Controls.TextBoxX EditBoxDestionationRenameFilename;
        private System.Windows.Forms.NumericUpDown NumericUpDownDestionationVolume;
        private System.Windows.Forms.ComboBox ComboboxDestionationSampleRate;
        private System.Windows.Forms.ComboBox ComboboxDestionationBitrate;
        private System.Windows.Forms.ComboBox ComboboxDestionationAudioFormat;
        private System.Windows.Forms.ListBox ListBoxDestionationDirectorys;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX LinkLabelDestionationDelete;
        private DevComponents.DotNetBar.LabelX LinkLabelDestionationModify;
        private DevComponents.DotNetBar.LabelX LinkLabelDestionationAdd;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private DevComponents.DotNetBar.LabelX labelX7;
        private JalleRio.Lib.UserControls.Drawing.Line line1;
        private DevComponents.DotNetBar.LabelX labelX5;
        private JalleRio.Lib.UserControls.Drawing.Line line2;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxOptimalVolumeAlsoDesign;
        private System.Windows.Forms.ComboBox comboboxChannels;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxChannels;
    }
}
