using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Validator;
using JalleRio.ZendeNia.Win32.Properties;

namespace JalleRio.ZendeNia.Win32.Forms.Settings.DATFiles {
    public class UCDATFilesProfileSettings : UserControl {
        private DATProfileSettingsForUc _currentSettings;

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX labelX29;
        private System.Windows.Forms.NumericUpDown numericUpDownDatSilenceCatItemIntro;
        private DevComponents.DotNetBar.LabelX labelX30;
        private System.Windows.Forms.PictureBox pictureBox3;
        private DevComponents.DotNetBar.LabelX labelX28;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXDatAudioFilesFailed;
        private System.Windows.Forms.PictureBox pictureBox2;
        private DevComponents.DotNetBar.LabelX labelX27;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXDatAudioFilesDone;
        private DevComponents.DotNetBar.LabelX labelX25;
        private System.Windows.Forms.NumericUpDown numericUpDownDatSilenceCatItem;
        private DevComponents.DotNetBar.LabelX labelX26;
        private DevComponents.DotNetBar.LabelX labelX24;
        private System.Windows.Forms.NumericUpDown numericUpDownDatSilenceCat;
        private DevComponents.DotNetBar.LabelX labelX23;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevComponents.DotNetBar.LabelX labelX22;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXDatAudioFiles;
        private System.Windows.Forms.PictureBox pictureBoxDATFilesSelect;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXDatFolder;
        private SuperValidator superValidator1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private Highlighter highlighter1;
        private RequiredFieldValidator requiredFieldValidator1;

        public UCDATFilesProfileSettings() {
            InitializeComponent();

            DATProfileSettingsForUc _settings = new DATProfileSettingsForUc {
                DATSilenceCategorie = 1000,
                DATSilenceCategorieItem = 500,
                DATSilenceCategorieItemIntro = 200
            };

            _currentSettings = _settings;

            SetDATSettings(_settings);
        }

        public void Repaint() {
            OnPaint(null);
        }

        public UCDATFilesProfileSettings(DATProfileSettingsForUc settings) {
            InitializeComponent();

            _currentSettings = settings;

            SetDATSettings(settings);
        }

        public void SetDATSettings(DATProfileSettingsForUc settings) {
            textBoxXDatFolder.Text = settings.DATFolder;
            textBoxXDatAudioFiles.Text = settings.DATAudioFolder;
            textBoxXDatAudioFilesDone.Text = settings.DATAudioFolderDone;
            textBoxXDatAudioFilesFailed.Text = settings.DATAudioFolderFailed;

            numericUpDownDatSilenceCat.Value = (settings.DATSilenceCategorie / 1000.0m);
            numericUpDownDatSilenceCatItem.Value = (settings.DATSilenceCategorieItem / 1000.0m);
            numericUpDownDatSilenceCatItemIntro.Value = (settings.DATSilenceCategorieItemIntro / 1000.0m);
        }

        public DATProfileSettingsForUc CurrentDATProfileSettings {
            get {
                _currentSettings.DATFolder = textBoxXDatFolder.Text.Trim();
                _currentSettings.DATAudioFolder = textBoxXDatAudioFiles.Text.Trim();
                _currentSettings.DATAudioFolderDone = textBoxXDatAudioFilesDone.Text.Trim();
                _currentSettings.DATAudioFolderFailed = textBoxXDatAudioFilesFailed.Text.Trim();

                _currentSettings.DATSilenceCategorie = (int)(numericUpDownDatSilenceCat.Value * 1000.0m);
                _currentSettings.DATSilenceCategorieItem = (int)(numericUpDownDatSilenceCatItem.Value * 1000.0m);
                _currentSettings.DATSilenceCategorieItemIntro = (int)(numericUpDownDatSilenceCatItemIntro.Value * 1000.0m);

                return _currentSettings;
            }
        }

        public bool IsValid() {
            return superValidator1.Validate();
        }

        private void SelectFolder(Control textControl) {
            using(FolderBrowserDialog _dialog = new FolderBrowserDialog()) {
                string _initialDir = textControl.Text.Trim();

                if(!(string.IsNullOrWhiteSpace(_initialDir) || !System.IO.Directory.Exists(_initialDir))) {
                    _dialog.SelectedPath = _initialDir;
                } else {
                    _dialog.SelectedPath = null;
                }

                if(_dialog.ShowDialog(this) == DialogResult.OK) {
                    textControl.Text = _dialog.SelectedPath;
                }
            }
        }

        private void pictureBoxDATFilesSelect_Click_1(object sender, EventArgs e) {
            SelectFolder(textBoxXDatFolder);
        }

        private void pictureBox1_Click(object sender, EventArgs e) {
            SelectFolder(textBoxXDatAudioFiles);
        }

        private void pictureBox2_Click(object sender, EventArgs e) {
            SelectFolder(textBoxXDatAudioFilesDone);
        }

        private void pictureBox3_Click(object sender, EventArgs e) {
            SelectFolder(textBoxXDatAudioFilesFailed);
        }

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCDATFilesProfileSettings));
            this.labelX29 = new DevComponents.DotNetBar.LabelX();
            this.numericUpDownDatSilenceCatItemIntro = new System.Windows.Forms.NumericUpDown();
            this.labelX30 = new DevComponents.DotNetBar.LabelX();
            this.labelX28 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXDatAudioFilesFailed = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX27 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXDatAudioFilesDone = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX25 = new DevComponents.DotNetBar.LabelX();
            this.numericUpDownDatSilenceCatItem = new System.Windows.Forms.NumericUpDown();
            this.labelX26 = new DevComponents.DotNetBar.LabelX();
            this.labelX24 = new DevComponents.DotNetBar.LabelX();
            this.numericUpDownDatSilenceCat = new System.Windows.Forms.NumericUpDown();
            this.labelX23 = new DevComponents.DotNetBar.LabelX();
            this.labelX22 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXDatAudioFiles = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXDatFolder = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBoxDATFilesSelect = new System.Windows.Forms.PictureBox();
            this.superValidator1 = new DevComponents.DotNetBar.Validator.SuperValidator();
            this.requiredFieldValidator1 = new DevComponents.DotNetBar.Validator.RequiredFieldValidator("Verplicht veld.");
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.highlighter1 = new DevComponents.DotNetBar.Validator.Highlighter();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDatSilenceCatItemIntro)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDatSilenceCatItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDatSilenceCat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDATFilesSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelX29
            // 
            this.labelX29.BackColor = System.Drawing.Color.Transparent;
            this.labelX29.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX29.ForeColor = System.Drawing.Color.Black;
            this.labelX29.Location = new System.Drawing.Point(428, 264);
            this.labelX29.Margin = new System.Windows.Forms.Padding(4);
            this.labelX29.Name = "labelX29";
            this.labelX29.Size = new System.Drawing.Size(45, 28);
            this.labelX29.TabIndex = 47;
            this.labelX29.Text = "sec.";
            // 
            // numericUpDownDatSilenceCatItemIntro
            // 
            this.numericUpDownDatSilenceCatItemIntro.DecimalPlaces = 2;
            this.numericUpDownDatSilenceCatItemIntro.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownDatSilenceCatItemIntro.Location = new System.Drawing.Point(344, 270);
            this.numericUpDownDatSilenceCatItemIntro.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownDatSilenceCatItemIntro.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownDatSilenceCatItemIntro.Name = "numericUpDownDatSilenceCatItemIntro";
            this.numericUpDownDatSilenceCatItemIntro.Size = new System.Drawing.Size(76, 22);
            this.numericUpDownDatSilenceCatItemIntro.TabIndex = 7;
            this.numericUpDownDatSilenceCatItemIntro.Value = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            // 
            // labelX30
            // 
            this.labelX30.BackColor = System.Drawing.Color.Transparent;
            this.labelX30.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX30.ForeColor = System.Drawing.Color.Black;
            this.labelX30.Location = new System.Drawing.Point(4, 264);
            this.labelX30.Margin = new System.Windows.Forms.Padding(4);
            this.labelX30.Name = "labelX30";
            this.labelX30.Size = new System.Drawing.Size(293, 28);
            this.labelX30.TabIndex = 45;
            this.labelX30.Text = "Stilteperiode na intro:";
            // 
            // labelX28
            // 
            this.labelX28.BackColor = System.Drawing.Color.Transparent;
            this.labelX28.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX28.ForeColor = System.Drawing.Color.Black;
            this.labelX28.Location = new System.Drawing.Point(4, 115);
            this.labelX28.Margin = new System.Windows.Forms.Padding(4);
            this.labelX28.Name = "labelX28";
            this.labelX28.Size = new System.Drawing.Size(302, 25);
            this.labelX28.TabIndex = 43;
            this.labelX28.Text = "Map DAT bestanden welk fout gegaan zijn:";
            // 
            // textBoxXDatAudioFilesFailed
            // 
            this.textBoxXDatAudioFilesFailed.BackColor = System.Drawing.Color.White;
            this.textBoxXDatAudioFilesFailed.Border.Class = "TextBoxBorder";
            this.textBoxXDatAudioFilesFailed.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXDatAudioFilesFailed.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxXDatAudioFilesFailed.ForeColor = System.Drawing.Color.Black;
            this.textBoxXDatAudioFilesFailed.Location = new System.Drawing.Point(344, 118);
            this.textBoxXDatAudioFilesFailed.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxXDatAudioFilesFailed.MaxLength = 50;
            this.textBoxXDatAudioFilesFailed.Name = "textBoxXDatAudioFilesFailed";
            this.textBoxXDatAudioFilesFailed.Size = new System.Drawing.Size(284, 22);
            this.textBoxXDatAudioFilesFailed.TabIndex = 4;
            // 
            // labelX27
            // 
            this.labelX27.BackColor = System.Drawing.Color.Transparent;
            this.labelX27.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX27.ForeColor = System.Drawing.Color.Black;
            this.labelX27.Location = new System.Drawing.Point(4, 79);
            this.labelX27.Margin = new System.Windows.Forms.Padding(4);
            this.labelX27.Name = "labelX27";
            this.labelX27.Size = new System.Drawing.Size(332, 36);
            this.labelX27.TabIndex = 40;
            this.labelX27.Text = "Map DAT bestanden met succes afgerond zijn:";
            // 
            // textBoxXDatAudioFilesDone
            // 
            this.textBoxXDatAudioFilesDone.BackColor = System.Drawing.Color.White;
            this.textBoxXDatAudioFilesDone.Border.Class = "TextBoxBorder";
            this.textBoxXDatAudioFilesDone.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXDatAudioFilesDone.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxXDatAudioFilesDone.ForeColor = System.Drawing.Color.Black;
            this.textBoxXDatAudioFilesDone.Location = new System.Drawing.Point(344, 87);
            this.textBoxXDatAudioFilesDone.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxXDatAudioFilesDone.MaxLength = 50;
            this.textBoxXDatAudioFilesDone.Name = "textBoxXDatAudioFilesDone";
            this.textBoxXDatAudioFilesDone.Size = new System.Drawing.Size(284, 22);
            this.textBoxXDatAudioFilesDone.TabIndex = 3;
            // 
            // labelX25
            // 
            this.labelX25.BackColor = System.Drawing.Color.Transparent;
            this.labelX25.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX25.ForeColor = System.Drawing.Color.Black;
            this.labelX25.Location = new System.Drawing.Point(428, 228);
            this.labelX25.Margin = new System.Windows.Forms.Padding(4);
            this.labelX25.Name = "labelX25";
            this.labelX25.Size = new System.Drawing.Size(45, 28);
            this.labelX25.TabIndex = 38;
            this.labelX25.Text = "sec.";
            // 
            // numericUpDownDatSilenceCatItem
            // 
            this.numericUpDownDatSilenceCatItem.DecimalPlaces = 2;
            this.numericUpDownDatSilenceCatItem.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownDatSilenceCatItem.Location = new System.Drawing.Point(344, 234);
            this.numericUpDownDatSilenceCatItem.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownDatSilenceCatItem.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownDatSilenceCatItem.Name = "numericUpDownDatSilenceCatItem";
            this.numericUpDownDatSilenceCatItem.Size = new System.Drawing.Size(76, 22);
            this.numericUpDownDatSilenceCatItem.TabIndex = 6;
            this.numericUpDownDatSilenceCatItem.Value = new decimal(new int[] {
            4,
            0,
            0,
            65536});
            // 
            // labelX26
            // 
            this.labelX26.BackColor = System.Drawing.Color.Transparent;
            this.labelX26.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX26.ForeColor = System.Drawing.Color.Black;
            this.labelX26.Location = new System.Drawing.Point(4, 228);
            this.labelX26.Margin = new System.Windows.Forms.Padding(4);
            this.labelX26.Name = "labelX26";
            this.labelX26.Size = new System.Drawing.Size(277, 28);
            this.labelX26.TabIndex = 36;
            this.labelX26.Text = "Stilteperiode tussen audioitems:";
            // 
            // labelX24
            // 
            this.labelX24.BackColor = System.Drawing.Color.Transparent;
            this.labelX24.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX24.ForeColor = System.Drawing.Color.Black;
            this.labelX24.Location = new System.Drawing.Point(428, 192);
            this.labelX24.Margin = new System.Windows.Forms.Padding(4);
            this.labelX24.Name = "labelX24";
            this.labelX24.Size = new System.Drawing.Size(38, 28);
            this.labelX24.TabIndex = 35;
            this.labelX24.Text = "sec.";
            // 
            // numericUpDownDatSilenceCat
            // 
            this.numericUpDownDatSilenceCat.DecimalPlaces = 2;
            this.numericUpDownDatSilenceCat.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownDatSilenceCat.Location = new System.Drawing.Point(344, 198);
            this.numericUpDownDatSilenceCat.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDownDatSilenceCat.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownDatSilenceCat.Name = "numericUpDownDatSilenceCat";
            this.numericUpDownDatSilenceCat.Size = new System.Drawing.Size(76, 22);
            this.numericUpDownDatSilenceCat.TabIndex = 5;
            this.numericUpDownDatSilenceCat.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelX23
            // 
            this.labelX23.BackColor = System.Drawing.Color.Transparent;
            this.labelX23.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX23.ForeColor = System.Drawing.Color.Black;
            this.labelX23.Location = new System.Drawing.Point(4, 192);
            this.labelX23.Margin = new System.Windows.Forms.Padding(4);
            this.labelX23.Name = "labelX23";
            this.labelX23.Size = new System.Drawing.Size(277, 28);
            this.labelX23.TabIndex = 33;
            this.labelX23.Text = "Stilteperiode tussen nieuwsclusters:";
            // 
            // labelX22
            // 
            this.labelX22.BackColor = System.Drawing.Color.Transparent;
            this.labelX22.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX22.ForeColor = System.Drawing.Color.Black;
            this.labelX22.Location = new System.Drawing.Point(4, 47);
            this.labelX22.Margin = new System.Windows.Forms.Padding(4);
            this.labelX22.Name = "labelX22";
            this.labelX22.Size = new System.Drawing.Size(225, 16);
            this.labelX22.TabIndex = 31;
            this.labelX22.Text = "Map audiobestanden:";
            // 
            // textBoxXDatAudioFiles
            // 
            this.textBoxXDatAudioFiles.BackColor = System.Drawing.Color.White;
            this.textBoxXDatAudioFiles.Border.Class = "TextBoxBorder";
            this.textBoxXDatAudioFiles.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXDatAudioFiles.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxXDatAudioFiles.ForeColor = System.Drawing.Color.Black;
            this.textBoxXDatAudioFiles.Location = new System.Drawing.Point(344, 43);
            this.textBoxXDatAudioFiles.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxXDatAudioFiles.MaxLength = 50;
            this.textBoxXDatAudioFiles.Name = "textBoxXDatAudioFiles";
            this.textBoxXDatAudioFiles.Size = new System.Drawing.Size(284, 22);
            this.textBoxXDatAudioFiles.TabIndex = 2;
            // 
            // labelX6
            // 
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.ForeColor = System.Drawing.Color.Black;
            this.labelX6.Location = new System.Drawing.Point(4, 16);
            this.labelX6.Margin = new System.Windows.Forms.Padding(4);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(225, 16);
            this.labelX6.TabIndex = 28;
            this.labelX6.Text = "Map DAT bestanden:";
            // 
            // textBoxXDatFolder
            // 
            this.textBoxXDatFolder.BackColor = System.Drawing.Color.White;
            this.textBoxXDatFolder.Border.Class = "TextBoxBorder";
            this.textBoxXDatFolder.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXDatFolder.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxXDatFolder.ForeColor = System.Drawing.Color.Black;
            this.textBoxXDatFolder.Location = new System.Drawing.Point(344, 13);
            this.textBoxXDatFolder.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxXDatFolder.MaxLength = 50;
            this.textBoxXDatFolder.Name = "textBoxXDatFolder";
            this.textBoxXDatFolder.Size = new System.Drawing.Size(284, 22);
            this.textBoxXDatFolder.TabIndex = 1;
            this.superValidator1.SetValidator1(this.textBoxXDatFolder, this.requiredFieldValidator1);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox3.Image = global::JalleRio.ZendeNia.Win32.Properties.Resources.FolderOpen;
            this.pictureBox3.Location = new System.Drawing.Point(635, 118);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(28, 22);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 44;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox2.Image = global::JalleRio.ZendeNia.Win32.Properties.Resources.FolderOpen;
            this.pictureBox2.Location = new System.Drawing.Point(635, 87);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(28, 22);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 41;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = global::JalleRio.ZendeNia.Win32.Properties.Resources.FolderOpen;
            this.pictureBox1.Location = new System.Drawing.Point(635, 41);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(28, 24);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 32;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // pictureBoxDATFilesSelect
            // 
            this.pictureBoxDATFilesSelect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxDATFilesSelect.Image = global::JalleRio.ZendeNia.Win32.Properties.Resources.FolderOpen;
            this.pictureBoxDATFilesSelect.Location = new System.Drawing.Point(635, 13);
            this.pictureBoxDATFilesSelect.Name = "pictureBoxDATFilesSelect";
            this.pictureBoxDATFilesSelect.Size = new System.Drawing.Size(28, 22);
            this.pictureBoxDATFilesSelect.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDATFilesSelect.TabIndex = 29;
            this.pictureBoxDATFilesSelect.TabStop = false;
            this.pictureBoxDATFilesSelect.Click += new System.EventHandler(this.pictureBoxDATFilesSelect_Click_1);
            // 
            // superValidator1
            // 
            this.superValidator1.ContainerControl = this;
            this.superValidator1.ErrorProvider = this.errorProvider1;
            this.superValidator1.Highlighter = this.highlighter1;
            // 
            // requiredFieldValidator1
            // 
            this.requiredFieldValidator1.ErrorMessage = "Verplicht veld.";
            this.requiredFieldValidator1.HighlightColor = DevComponents.DotNetBar.Validator.eHighlightColor.Red;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            this.errorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider1.Icon")));
            // 
            // highlighter1
            // 
            this.highlighter1.ContainerControl = this;
            // 
            // UCDATFilesProfileSettings
            // 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.labelX29);
            this.Controls.Add(this.numericUpDownDatSilenceCatItemIntro);
            this.Controls.Add(this.labelX30);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.labelX28);
            this.Controls.Add(this.textBoxXDatAudioFilesFailed);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.labelX27);
            this.Controls.Add(this.textBoxXDatAudioFilesDone);
            this.Controls.Add(this.labelX25);
            this.Controls.Add(this.numericUpDownDatSilenceCatItem);
            this.Controls.Add(this.labelX26);
            this.Controls.Add(this.labelX24);
            this.Controls.Add(this.numericUpDownDatSilenceCat);
            this.Controls.Add(this.labelX23);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labelX22);
            this.Controls.Add(this.textBoxXDatAudioFiles);
            this.Controls.Add(this.pictureBoxDATFilesSelect);
            this.Controls.Add(this.labelX6);
            this.Controls.Add(this.textBoxXDatFolder);
            this.Name = "UCDATFilesProfileSettings";
            this.Size = new System.Drawing.Size(666, 302);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDatSilenceCatItemIntro)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDatSilenceCatItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDatSilenceCat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDATFilesSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
		}
    }
}
