namespace JalleRio.ZendeNia.Win32.Forms.Jobs.AudioDesign
{
    partial class FormAudioDesign
    {
        /// <summary>
        /// Vereiste vormgevingsvariabele.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Alle gebruikte bronnen opschonen.
        /// </summary>
        /// <param name="disposing">True als beheerde resources moeten worden verwijderd; anders False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vormgevers-gegenereerde code

        /// <summary>
        /// Vereiste methode voor vormgeversondersteuning. Wijzig de inhoud van deze methode niet
        /// met de code-editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAudioDesign));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.LabelLinkRemoveCloser = new DevComponents.DotNetBar.LabelX();
            this.LabelLinkRemoveBeforeLatestItem = new DevComponents.DotNetBar.LabelX();
            this.LabelLinkRemoveBetweenitems = new DevComponents.DotNetBar.LabelX();
            this.LabelLinkRemovebackground = new DevComponents.DotNetBar.LabelX();
            this.LabelLinkRemoveAfterFirstItem = new DevComponents.DotNetBar.LabelX();
            this.LabelLinkRemoveOpener = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.TextBoxCloser = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.NumericUpDownBeforeLatestItem = new System.Windows.Forms.NumericUpDown();
            this.CheckBoxMixPointBeforeLatestItem = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.TextBoxBeforeLatestItem = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.NumericUpDownBetweenItems = new System.Windows.Forms.NumericUpDown();
            this.CheckBoxMixPointBetweenItems = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.TextBoxBetweenItems = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.TextBoxBackground = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.NumericUpDownAfterHeader = new System.Windows.Forms.NumericUpDown();
            this.CheckBoxMixPointAfterHeader = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.TextBoxAfterHeader = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.NumericUpDownOpener = new System.Windows.Forms.NumericUpDown();
            this.CheckBoxUseMixPointOpener = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.TextBoxOpener = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.ButtonOK = new DevComponents.DotNetBar.ButtonX();
            this.Buttoncancel = new DevComponents.DotNetBar.ButtonX();
            this.LabelLinkSetAudioDesign = new DevComponents.DotNetBar.LabelX();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
            this.labelXAdvancedBeforeLatestItem = new DevComponents.DotNetBar.LabelX();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.NumericUpDownCloser = new System.Windows.Forms.NumericUpDown();
            this.CheckBoxMixPointCloser = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.TextBoxBeforeFooter = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.NumericUpDownBeforeFooter = new System.Windows.Forms.NumericUpDown();
            this.CheckBoxMixPointBeforeFooter = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.LabelRemoveBeforeFooter = new DevComponents.DotNetBar.LabelX();
            this.ButtonBeforeFooter = new DevComponents.DotNetBar.ButtonX();
            this.ButtonSelectFileCloser = new DevComponents.DotNetBar.ButtonX();
            this.ButtonSelectFileBeforeLatestItem = new DevComponents.DotNetBar.ButtonX();
            this.tabItem3 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.ButtonSelectFileOpener = new DevComponents.DotNetBar.ButtonX();
            this.ButtonSelectFileAfterFirstitem = new DevComponents.DotNetBar.ButtonX();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.ButtonSelectFileBackground = new DevComponents.DotNetBar.ButtonX();
            this.ButtonSelectFileBetweenItems = new DevComponents.DotNetBar.ButtonX();
            this.tabItem2 = new DevComponents.DotNetBar.TabItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownBeforeLatestItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownBetweenItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownAfterHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownOpener)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownCloser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownBeforeFooter)).BeginInit();
            this.tabControlPanel1.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.ForeColor = System.Drawing.Color.Black;
            this.labelX1.Location = new System.Drawing.Point(12, 9);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(458, 44);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = resources.GetString("labelX1.Text");
            this.labelX1.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelX1.WordWrap = true;
            // 
            // LabelLinkRemoveCloser
            // 
            this.LabelLinkRemoveCloser.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.LabelLinkRemoveCloser.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelLinkRemoveCloser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LabelLinkRemoveCloser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelLinkRemoveCloser.ForeColor = System.Drawing.Color.Blue;
            this.LabelLinkRemoveCloser.Location = new System.Drawing.Point(371, 255);
            this.LabelLinkRemoveCloser.Name = "LabelLinkRemoveCloser";
            this.LabelLinkRemoveCloser.Size = new System.Drawing.Size(51, 21);
            this.LabelLinkRemoveCloser.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.LabelLinkRemoveCloser.TabIndex = 102;
            this.LabelLinkRemoveCloser.Text = "Verwijder";
            this.LabelLinkRemoveCloser.WordWrap = true;
            this.LabelLinkRemoveCloser.Click += new System.EventHandler(this.LabelLinkRemoveCloser_Click);
            // 
            // LabelLinkRemoveBeforeLatestItem
            // 
            this.LabelLinkRemoveBeforeLatestItem.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.LabelLinkRemoveBeforeLatestItem.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelLinkRemoveBeforeLatestItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LabelLinkRemoveBeforeLatestItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelLinkRemoveBeforeLatestItem.ForeColor = System.Drawing.Color.Blue;
            this.LabelLinkRemoveBeforeLatestItem.Location = new System.Drawing.Point(373, 63);
            this.LabelLinkRemoveBeforeLatestItem.Name = "LabelLinkRemoveBeforeLatestItem";
            this.LabelLinkRemoveBeforeLatestItem.Size = new System.Drawing.Size(51, 21);
            this.LabelLinkRemoveBeforeLatestItem.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.LabelLinkRemoveBeforeLatestItem.TabIndex = 101;
            this.LabelLinkRemoveBeforeLatestItem.Text = "Verwijder";
            this.LabelLinkRemoveBeforeLatestItem.WordWrap = true;
            this.LabelLinkRemoveBeforeLatestItem.Click += new System.EventHandler(this.LabelLinkRemoveBeforeLatestItem_Click);
            // 
            // LabelLinkRemoveBetweenitems
            // 
            this.LabelLinkRemoveBetweenitems.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.LabelLinkRemoveBetweenitems.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelLinkRemoveBetweenitems.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LabelLinkRemoveBetweenitems.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelLinkRemoveBetweenitems.ForeColor = System.Drawing.Color.Blue;
            this.LabelLinkRemoveBetweenitems.Location = new System.Drawing.Point(373, 163);
            this.LabelLinkRemoveBetweenitems.Name = "LabelLinkRemoveBetweenitems";
            this.LabelLinkRemoveBetweenitems.Size = new System.Drawing.Size(50, 21);
            this.LabelLinkRemoveBetweenitems.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.LabelLinkRemoveBetweenitems.TabIndex = 100;
            this.LabelLinkRemoveBetweenitems.Text = "Verwijder";
            this.LabelLinkRemoveBetweenitems.WordWrap = true;
            this.LabelLinkRemoveBetweenitems.Click += new System.EventHandler(this.LabelLinkRemoveBetweenitems_Click);
            // 
            // LabelLinkRemovebackground
            // 
            this.LabelLinkRemovebackground.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.LabelLinkRemovebackground.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelLinkRemovebackground.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LabelLinkRemovebackground.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelLinkRemovebackground.ForeColor = System.Drawing.Color.Blue;
            this.LabelLinkRemovebackground.Location = new System.Drawing.Point(373, 63);
            this.LabelLinkRemovebackground.Name = "LabelLinkRemovebackground";
            this.LabelLinkRemovebackground.Size = new System.Drawing.Size(50, 21);
            this.LabelLinkRemovebackground.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.LabelLinkRemovebackground.TabIndex = 99;
            this.LabelLinkRemovebackground.Text = "Verwijder";
            this.LabelLinkRemovebackground.WordWrap = true;
            this.LabelLinkRemovebackground.Click += new System.EventHandler(this.LabelLinkRemovebackground_Click);
            // 
            // LabelLinkRemoveAfterFirstItem
            // 
            this.LabelLinkRemoveAfterFirstItem.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.LabelLinkRemoveAfterFirstItem.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelLinkRemoveAfterFirstItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LabelLinkRemoveAfterFirstItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelLinkRemoveAfterFirstItem.ForeColor = System.Drawing.Color.Blue;
            this.LabelLinkRemoveAfterFirstItem.Location = new System.Drawing.Point(373, 163);
            this.LabelLinkRemoveAfterFirstItem.Name = "LabelLinkRemoveAfterFirstItem";
            this.LabelLinkRemoveAfterFirstItem.Size = new System.Drawing.Size(50, 21);
            this.LabelLinkRemoveAfterFirstItem.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.LabelLinkRemoveAfterFirstItem.TabIndex = 98;
            this.LabelLinkRemoveAfterFirstItem.Text = "Verwijder";
            this.LabelLinkRemoveAfterFirstItem.WordWrap = true;
            this.LabelLinkRemoveAfterFirstItem.Click += new System.EventHandler(this.LabelLinkRemoveAfterFirstItem_Click);
            // 
            // LabelLinkRemoveOpener
            // 
            this.LabelLinkRemoveOpener.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.LabelLinkRemoveOpener.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelLinkRemoveOpener.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LabelLinkRemoveOpener.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelLinkRemoveOpener.ForeColor = System.Drawing.Color.Blue;
            this.LabelLinkRemoveOpener.Location = new System.Drawing.Point(373, 63);
            this.LabelLinkRemoveOpener.Name = "LabelLinkRemoveOpener";
            this.LabelLinkRemoveOpener.Size = new System.Drawing.Size(50, 21);
            this.LabelLinkRemoveOpener.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.LabelLinkRemoveOpener.TabIndex = 97;
            this.LabelLinkRemoveOpener.Text = "Verwijder";
            this.LabelLinkRemoveOpener.WordWrap = true;
            this.LabelLinkRemoveOpener.Click += new System.EventHandler(this.LabelLinkRemoveOpener_Click);
            // 
            // labelX7
            // 
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.ForeColor = System.Drawing.Color.Black;
            this.labelX7.Location = new System.Drawing.Point(14, 207);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(38, 20);
            this.labelX7.TabIndex = 96;
            this.labelX7.Text = "Sluiter:";
            this.labelX7.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelX5
            // 
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.ForeColor = System.Drawing.Color.Black;
            this.labelX5.Location = new System.Drawing.Point(16, 117);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(386, 20);
            this.labelX5.TabIndex = 94;
            this.labelX5.Text = "Tussen de nieuwsitems (uitsluitend bij een nieuwsbulletin):";
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.ForeColor = System.Drawing.Color.Black;
            this.labelX4.Location = new System.Drawing.Point(16, 17);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(332, 20);
            this.labelX4.TabIndex = 93;
            this.labelX4.Text = "Achtergrond:";
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.ForeColor = System.Drawing.Color.Black;
            this.labelX3.Location = new System.Drawing.Point(14, 117);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(244, 20);
            this.labelX3.TabIndex = 92;
            this.labelX3.Text = "Na de aankondiging:";
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.ForeColor = System.Drawing.Color.Black;
            this.labelX2.Location = new System.Drawing.Point(16, 17);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(255, 20);
            this.labelX2.TabIndex = 5;
            this.labelX2.Text = "Opener:";
            // 
            // TextBoxCloser
            // 
            // 
            // 
            // 
            this.TextBoxCloser.Border.Class = "TextBoxBorder";
            this.TextBoxCloser.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxCloser.Location = new System.Drawing.Point(15, 232);
            this.TextBoxCloser.Name = "TextBoxCloser";
            this.TextBoxCloser.Size = new System.Drawing.Size(407, 20);
            this.TextBoxCloser.TabIndex = 87;
            // 
            // NumericUpDownBeforeLatestItem
            // 
            this.NumericUpDownBeforeLatestItem.DecimalPlaces = 1;
            this.NumericUpDownBeforeLatestItem.Enabled = false;
            this.NumericUpDownBeforeLatestItem.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.NumericUpDownBeforeLatestItem.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.NumericUpDownBeforeLatestItem.Location = new System.Drawing.Point(88, 67);
            this.NumericUpDownBeforeLatestItem.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.NumericUpDownBeforeLatestItem.Name = "NumericUpDownBeforeLatestItem";
            this.NumericUpDownBeforeLatestItem.Size = new System.Drawing.Size(54, 21);
            this.NumericUpDownBeforeLatestItem.TabIndex = 83;
            this.NumericUpDownBeforeLatestItem.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CheckBoxMixPointBeforeLatestItem
            // 
            this.CheckBoxMixPointBeforeLatestItem.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.CheckBoxMixPointBeforeLatestItem.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxMixPointBeforeLatestItem.Location = new System.Drawing.Point(15, 64);
            this.CheckBoxMixPointBeforeLatestItem.Name = "CheckBoxMixPointBeforeLatestItem";
            this.CheckBoxMixPointBeforeLatestItem.Size = new System.Drawing.Size(71, 23);
            this.CheckBoxMixPointBeforeLatestItem.TabIndex = 82;
            this.CheckBoxMixPointBeforeLatestItem.Text = "Mixpunt:";
            this.CheckBoxMixPointBeforeLatestItem.TextColor = System.Drawing.Color.Black;
            this.CheckBoxMixPointBeforeLatestItem.CheckedChanged += new System.EventHandler(this.CheckBoxMixPointBeforeLatestItem_CheckedChanged);
            // 
            // TextBoxBeforeLatestItem
            // 
            // 
            // 
            // 
            this.TextBoxBeforeLatestItem.Border.Class = "TextBoxBorder";
            this.TextBoxBeforeLatestItem.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxBeforeLatestItem.Location = new System.Drawing.Point(16, 40);
            this.TextBoxBeforeLatestItem.Name = "TextBoxBeforeLatestItem";
            this.TextBoxBeforeLatestItem.Size = new System.Drawing.Size(407, 20);
            this.TextBoxBeforeLatestItem.TabIndex = 81;
            // 
            // NumericUpDownBetweenItems
            // 
            this.NumericUpDownBetweenItems.DecimalPlaces = 1;
            this.NumericUpDownBetweenItems.Enabled = false;
            this.NumericUpDownBetweenItems.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.NumericUpDownBetweenItems.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.NumericUpDownBetweenItems.Location = new System.Drawing.Point(88, 167);
            this.NumericUpDownBetweenItems.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.NumericUpDownBetweenItems.Name = "NumericUpDownBetweenItems";
            this.NumericUpDownBetweenItems.Size = new System.Drawing.Size(54, 21);
            this.NumericUpDownBetweenItems.TabIndex = 78;
            this.NumericUpDownBetweenItems.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CheckBoxMixPointBetweenItems
            // 
            this.CheckBoxMixPointBetweenItems.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.CheckBoxMixPointBetweenItems.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxMixPointBetweenItems.Location = new System.Drawing.Point(16, 164);
            this.CheckBoxMixPointBetweenItems.Name = "CheckBoxMixPointBetweenItems";
            this.CheckBoxMixPointBetweenItems.Size = new System.Drawing.Size(71, 23);
            this.CheckBoxMixPointBetweenItems.TabIndex = 76;
            this.CheckBoxMixPointBetweenItems.Text = "Mixpunt:";
            this.CheckBoxMixPointBetweenItems.TextColor = System.Drawing.Color.Black;
            this.CheckBoxMixPointBetweenItems.CheckedChanged += new System.EventHandler(this.CheckBoxMixPointBetweenItems_CheckedChanged);
            // 
            // TextBoxBetweenItems
            // 
            // 
            // 
            // 
            this.TextBoxBetweenItems.Border.Class = "TextBoxBorder";
            this.TextBoxBetweenItems.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxBetweenItems.Location = new System.Drawing.Point(14, 140);
            this.TextBoxBetweenItems.Name = "TextBoxBetweenItems";
            this.TextBoxBetweenItems.Size = new System.Drawing.Size(409, 20);
            this.TextBoxBetweenItems.TabIndex = 75;
            // 
            // TextBoxBackground
            // 
            // 
            // 
            // 
            this.TextBoxBackground.Border.Class = "TextBoxBorder";
            this.TextBoxBackground.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxBackground.Location = new System.Drawing.Point(16, 40);
            this.TextBoxBackground.Name = "TextBoxBackground";
            this.TextBoxBackground.Size = new System.Drawing.Size(407, 20);
            this.TextBoxBackground.TabIndex = 69;
            // 
            // NumericUpDownAfterHeader
            // 
            this.NumericUpDownAfterHeader.DecimalPlaces = 1;
            this.NumericUpDownAfterHeader.Enabled = false;
            this.NumericUpDownAfterHeader.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.NumericUpDownAfterHeader.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.NumericUpDownAfterHeader.Location = new System.Drawing.Point(88, 167);
            this.NumericUpDownAfterHeader.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.NumericUpDownAfterHeader.Name = "NumericUpDownAfterHeader";
            this.NumericUpDownAfterHeader.Size = new System.Drawing.Size(54, 21);
            this.NumericUpDownAfterHeader.TabIndex = 66;
            this.NumericUpDownAfterHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CheckBoxMixPointAfterHeader
            // 
            this.CheckBoxMixPointAfterHeader.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.CheckBoxMixPointAfterHeader.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxMixPointAfterHeader.Location = new System.Drawing.Point(16, 164);
            this.CheckBoxMixPointAfterHeader.Name = "CheckBoxMixPointAfterHeader";
            this.CheckBoxMixPointAfterHeader.Size = new System.Drawing.Size(71, 23);
            this.CheckBoxMixPointAfterHeader.TabIndex = 64;
            this.CheckBoxMixPointAfterHeader.Text = "Mixpunt:";
            this.CheckBoxMixPointAfterHeader.TextColor = System.Drawing.Color.Black;
            this.CheckBoxMixPointAfterHeader.CheckedChanged += new System.EventHandler(this.CheckBoxMixPointAfterFirstItem_CheckedChanged);
            // 
            // TextBoxAfterHeader
            // 
            // 
            // 
            // 
            this.TextBoxAfterHeader.Border.Class = "TextBoxBorder";
            this.TextBoxAfterHeader.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxAfterHeader.Location = new System.Drawing.Point(14, 140);
            this.TextBoxAfterHeader.Name = "TextBoxAfterHeader";
            this.TextBoxAfterHeader.Size = new System.Drawing.Size(409, 20);
            this.TextBoxAfterHeader.TabIndex = 63;
            // 
            // NumericUpDownOpener
            // 
            this.NumericUpDownOpener.DecimalPlaces = 1;
            this.NumericUpDownOpener.Enabled = false;
            this.NumericUpDownOpener.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.NumericUpDownOpener.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.NumericUpDownOpener.Location = new System.Drawing.Point(88, 67);
            this.NumericUpDownOpener.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.NumericUpDownOpener.Name = "NumericUpDownOpener";
            this.NumericUpDownOpener.Size = new System.Drawing.Size(54, 21);
            this.NumericUpDownOpener.TabIndex = 60;
            this.NumericUpDownOpener.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CheckBoxUseMixPointOpener
            // 
            this.CheckBoxUseMixPointOpener.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.CheckBoxUseMixPointOpener.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxUseMixPointOpener.Location = new System.Drawing.Point(15, 64);
            this.CheckBoxUseMixPointOpener.Name = "CheckBoxUseMixPointOpener";
            this.CheckBoxUseMixPointOpener.Size = new System.Drawing.Size(71, 23);
            this.CheckBoxUseMixPointOpener.TabIndex = 2;
            this.CheckBoxUseMixPointOpener.Text = "Mixpunt:";
            this.CheckBoxUseMixPointOpener.TextColor = System.Drawing.Color.Black;
            this.CheckBoxUseMixPointOpener.CheckedChanged += new System.EventHandler(this.CheckBoxUseMixPointOpener_CheckedChanged);
            // 
            // TextBoxOpener
            // 
            // 
            // 
            // 
            this.TextBoxOpener.Border.Class = "TextBoxBorder";
            this.TextBoxOpener.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxOpener.Location = new System.Drawing.Point(16, 40);
            this.TextBoxOpener.Name = "TextBoxOpener";
            this.TextBoxOpener.Size = new System.Drawing.Size(407, 20);
            this.TextBoxOpener.TabIndex = 1;
            // 
            // labelX6
            // 
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.ForeColor = System.Drawing.Color.Black;
            this.labelX6.Location = new System.Drawing.Point(15, 17);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(384, 20);
            this.labelX6.TabIndex = 95;
            this.labelX6.Text = "Voor het laatste item (bv weerbericht):";
            // 
            // ButtonOK
            // 
            this.ButtonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.FocusOnLeftMouseButtonDown = true;
            this.ButtonOK.Location = new System.Drawing.Point(13, 464);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 3;
            this.ButtonOK.Text = "OK";
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // Buttoncancel
            // 
            this.Buttoncancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.Buttoncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Buttoncancel.FocusOnLeftMouseButtonDown = true;
            this.Buttoncancel.Location = new System.Drawing.Point(94, 464);
            this.Buttoncancel.Name = "Buttoncancel";
            this.Buttoncancel.Size = new System.Drawing.Size(75, 23);
            this.Buttoncancel.TabIndex = 4;
            this.Buttoncancel.Text = "Annuleer";
            this.Buttoncancel.Click += new System.EventHandler(this.Buttoncancel_Click);
            // 
            // LabelLinkSetAudioDesign
            // 
            this.LabelLinkSetAudioDesign.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.LabelLinkSetAudioDesign.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelLinkSetAudioDesign.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LabelLinkSetAudioDesign.ForeColor = System.Drawing.Color.Blue;
            this.LabelLinkSetAudioDesign.Location = new System.Drawing.Point(12, 59);
            this.LabelLinkSetAudioDesign.Name = "LabelLinkSetAudioDesign";
            this.LabelLinkSetAudioDesign.Size = new System.Drawing.Size(60, 21);
            this.LabelLinkSetAudioDesign.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.LabelLinkSetAudioDesign.TabIndex = 91;
            this.LabelLinkSetAudioDesign.Text = "Notaties...";
            this.LabelLinkSetAudioDesign.WordWrap = true;
            this.LabelLinkSetAudioDesign.Click += new System.EventHandler(this.LabelLinkSetAudioDesign_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.BackColor = System.Drawing.Color.Transparent;
            this.tabControl1.CanReorderTabs = true;
            // 
            // 
            // 
            // 
            // 
            // 
            this.tabControl1.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tabControl1.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tabControl1.ColorScheme.TabItemBackground = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232))))); 
            this.tabControl1.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.tabControl1.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tabControl1.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)}); 
            this.tabControl1.ColorScheme.TabPanelBackground = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
            this.tabControl1.ColorScheme.TabPanelBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
            this.tabControl1.Controls.Add(this.tabControlPanel3);
            this.tabControl1.Controls.Add(this.tabControlPanel2);
            this.tabControl1.Controls.Add(this.tabControlPanel1);
            this.tabControl1.Location = new System.Drawing.Point(13, 89);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(457, 364);
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            this.tabControl1.TabIndex = 93;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabItem1);
            this.tabControl1.Tabs.Add(this.tabItem2);
            this.tabControl1.Tabs.Add(this.tabItem3);
            this.tabControl1.Text = "tabControl1";
            // 
            // tabControlPanel3
            // 
            this.tabControlPanel3.Controls.Add(this.labelXAdvancedBeforeLatestItem);
            this.tabControlPanel3.Controls.Add(this.labelX14);
            this.tabControlPanel3.Controls.Add(this.NumericUpDownCloser);
            this.tabControlPanel3.Controls.Add(this.CheckBoxMixPointCloser);
            this.tabControlPanel3.Controls.Add(this.labelX13);
            this.tabControlPanel3.Controls.Add(this.labelX12);
            this.tabControlPanel3.Controls.Add(this.labelX8);
            this.tabControlPanel3.Controls.Add(this.TextBoxBeforeFooter);
            this.tabControlPanel3.Controls.Add(this.NumericUpDownBeforeFooter);
            this.tabControlPanel3.Controls.Add(this.labelX6);
            this.tabControlPanel3.Controls.Add(this.TextBoxBeforeLatestItem);
            this.tabControlPanel3.Controls.Add(this.labelX7);
            this.tabControlPanel3.Controls.Add(this.NumericUpDownBeforeLatestItem);
            this.tabControlPanel3.Controls.Add(this.TextBoxCloser);
            this.tabControlPanel3.Controls.Add(this.CheckBoxMixPointBeforeFooter);
            this.tabControlPanel3.Controls.Add(this.CheckBoxMixPointBeforeLatestItem);
            this.tabControlPanel3.Controls.Add(this.LabelLinkRemoveBeforeLatestItem);
            this.tabControlPanel3.Controls.Add(this.LabelRemoveBeforeFooter);
            this.tabControlPanel3.Controls.Add(this.LabelLinkRemoveCloser);
            this.tabControlPanel3.Controls.Add(this.ButtonBeforeFooter);
            this.tabControlPanel3.Controls.Add(this.ButtonSelectFileCloser);
            this.tabControlPanel3.Controls.Add(this.ButtonSelectFileBeforeLatestItem);
            this.tabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel3.Location = new System.Drawing.Point(0, 22);
            this.tabControlPanel3.Name = "tabControlPanel3";
            this.tabControlPanel3.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel3.Size = new System.Drawing.Size(457, 342);
            // 
            // 
            // 
            this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
            this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
            this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel3.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel3.Style.GradientAngle = 90;
            this.tabControlPanel3.TabIndex = 3;
            this.tabControlPanel3.TabItem = this.tabItem3;
            // 
            // labelXAdvancedBeforeLatestItem
            // 
            this.labelXAdvancedBeforeLatestItem.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelXAdvancedBeforeLatestItem.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXAdvancedBeforeLatestItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelXAdvancedBeforeLatestItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXAdvancedBeforeLatestItem.ForeColor = System.Drawing.Color.Blue;
            this.labelXAdvancedBeforeLatestItem.Location = new System.Drawing.Point(209, 63);
            this.labelXAdvancedBeforeLatestItem.Name = "labelXAdvancedBeforeLatestItem";
            this.labelXAdvancedBeforeLatestItem.Size = new System.Drawing.Size(141, 21);
            this.labelXAdvancedBeforeLatestItem.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelXAdvancedBeforeLatestItem.TabIndex = 114;
            this.labelXAdvancedBeforeLatestItem.Text = "geavanceerde instellingen";
            this.labelXAdvancedBeforeLatestItem.Visible = false;
            this.labelXAdvancedBeforeLatestItem.WordWrap = true;
            this.labelXAdvancedBeforeLatestItem.Click += new System.EventHandler(this.labelXAdvancedBeforeLatestItem_Click);
            // 
            // labelX14
            // 
            this.labelX14.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX14.ForeColor = System.Drawing.Color.Black;
            this.labelX14.Location = new System.Drawing.Point(144, 257);
            this.labelX14.Name = "labelX14";
            this.labelX14.Size = new System.Drawing.Size(142, 20);
            this.labelX14.TabIndex = 113;
            this.labelX14.Text = "sec. (uitsluitend negatief)";
            // 
            // NumericUpDownCloser
            // 
            this.NumericUpDownCloser.DecimalPlaces = 1;
            this.NumericUpDownCloser.Enabled = false;
            this.NumericUpDownCloser.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.NumericUpDownCloser.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.NumericUpDownCloser.Location = new System.Drawing.Point(88, 258);
            this.NumericUpDownCloser.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.NumericUpDownCloser.Minimum = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.NumericUpDownCloser.Name = "NumericUpDownCloser";
            this.NumericUpDownCloser.Size = new System.Drawing.Size(54, 21);
            this.NumericUpDownCloser.TabIndex = 89;
            this.NumericUpDownCloser.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CheckBoxMixPointCloser
            // 
            this.CheckBoxMixPointCloser.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.CheckBoxMixPointCloser.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxMixPointCloser.Location = new System.Drawing.Point(16, 255);
            this.CheckBoxMixPointCloser.Name = "CheckBoxMixPointCloser";
            this.CheckBoxMixPointCloser.Size = new System.Drawing.Size(71, 23);
            this.CheckBoxMixPointCloser.TabIndex = 88;
            this.CheckBoxMixPointCloser.Text = "Mixpunt:";
            this.CheckBoxMixPointCloser.TextColor = System.Drawing.Color.Black;
            this.CheckBoxMixPointCloser.CheckedChanged += new System.EventHandler(this.CheckBoxMixPointCloser_CheckedChanged);
            // 
            // labelX13
            // 
            this.labelX13.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.ForeColor = System.Drawing.Color.Black;
            this.labelX13.Location = new System.Drawing.Point(144, 165);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(114, 20);
            this.labelX13.TabIndex = 110;
            this.labelX13.Text = "sec.";
            // 
            // labelX12
            // 
            this.labelX12.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.ForeColor = System.Drawing.Color.Black;
            this.labelX12.Location = new System.Drawing.Point(144, 65);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(114, 20);
            this.labelX12.TabIndex = 109;
            this.labelX12.Text = "sec.";
            // 
            // labelX8
            // 
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.ForeColor = System.Drawing.Color.Black;
            this.labelX8.Location = new System.Drawing.Point(15, 117);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(322, 20);
            this.labelX8.TabIndex = 107;
            this.labelX8.Text = "Voor de afkondiging:";
            // 
            // TextBoxBeforeFooter
            // 
            // 
            // 
            // 
            this.TextBoxBeforeFooter.Border.Class = "TextBoxBorder";
            this.TextBoxBeforeFooter.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextBoxBeforeFooter.Location = new System.Drawing.Point(14, 140);
            this.TextBoxBeforeFooter.Name = "TextBoxBeforeFooter";
            this.TextBoxBeforeFooter.Size = new System.Drawing.Size(407, 20);
            this.TextBoxBeforeFooter.TabIndex = 84;
            // 
            // NumericUpDownBeforeFooter
            // 
            this.NumericUpDownBeforeFooter.DecimalPlaces = 1;
            this.NumericUpDownBeforeFooter.Enabled = false;
            this.NumericUpDownBeforeFooter.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.NumericUpDownBeforeFooter.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.NumericUpDownBeforeFooter.Location = new System.Drawing.Point(88, 167);
            this.NumericUpDownBeforeFooter.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.NumericUpDownBeforeFooter.Name = "NumericUpDownBeforeFooter";
            this.NumericUpDownBeforeFooter.Size = new System.Drawing.Size(54, 21);
            this.NumericUpDownBeforeFooter.TabIndex = 86;
            this.NumericUpDownBeforeFooter.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CheckBoxMixPointBeforeFooter
            // 
            this.CheckBoxMixPointBeforeFooter.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.CheckBoxMixPointBeforeFooter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBoxMixPointBeforeFooter.Location = new System.Drawing.Point(16, 164);
            this.CheckBoxMixPointBeforeFooter.Name = "CheckBoxMixPointBeforeFooter";
            this.CheckBoxMixPointBeforeFooter.Size = new System.Drawing.Size(71, 23);
            this.CheckBoxMixPointBeforeFooter.TabIndex = 85;
            this.CheckBoxMixPointBeforeFooter.Text = "Mixpunt:";
            this.CheckBoxMixPointBeforeFooter.TextColor = System.Drawing.Color.Black;
            this.CheckBoxMixPointBeforeFooter.CheckedChanged += new System.EventHandler(this.CheckBoxMixPointBeforeFooter_CheckedChanged);
            // 
            // LabelRemoveBeforeFooter
            // 
            this.LabelRemoveBeforeFooter.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.LabelRemoveBeforeFooter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelRemoveBeforeFooter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LabelRemoveBeforeFooter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelRemoveBeforeFooter.ForeColor = System.Drawing.Color.Blue;
            this.LabelRemoveBeforeFooter.Location = new System.Drawing.Point(373, 163);
            this.LabelRemoveBeforeFooter.Name = "LabelRemoveBeforeFooter";
            this.LabelRemoveBeforeFooter.Size = new System.Drawing.Size(60, 21);
            this.LabelRemoveBeforeFooter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.LabelRemoveBeforeFooter.TabIndex = 108;
            this.LabelRemoveBeforeFooter.Text = "Verwijder";
            this.LabelRemoveBeforeFooter.WordWrap = true;
            this.LabelRemoveBeforeFooter.Click += new System.EventHandler(this.labelX9_Click);
            // 
            // ButtonBeforeFooter
            // 
            this.ButtonBeforeFooter.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonBeforeFooter.FocusOnLeftMouseButtonDown = true;
            this.ButtonBeforeFooter.Image = global::JalleRio.ZendeNia.Win32.Properties.Resources.FolderOpenSmall;
            this.ButtonBeforeFooter.Location = new System.Drawing.Point(429, 140);
            this.ButtonBeforeFooter.Name = "ButtonBeforeFooter";
            this.ButtonBeforeFooter.Size = new System.Drawing.Size(23, 20);
            this.ButtonBeforeFooter.TabIndex = 106;
            this.ButtonBeforeFooter.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // ButtonSelectFileCloser
            // 
            this.ButtonSelectFileCloser.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonSelectFileCloser.FocusOnLeftMouseButtonDown = true;
            this.ButtonSelectFileCloser.Image = global::JalleRio.ZendeNia.Win32.Properties.Resources.FolderOpenSmall;
            this.ButtonSelectFileCloser.Location = new System.Drawing.Point(429, 232);
            this.ButtonSelectFileCloser.Name = "ButtonSelectFileCloser";
            this.ButtonSelectFileCloser.Size = new System.Drawing.Size(23, 20);
            this.ButtonSelectFileCloser.TabIndex = 91;
            this.ButtonSelectFileCloser.Click += new System.EventHandler(this.ButtonSelectFileCloser_Click);
            // 
            // ButtonSelectFileBeforeLatestItem
            // 
            this.ButtonSelectFileBeforeLatestItem.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonSelectFileBeforeLatestItem.FocusOnLeftMouseButtonDown = true;
            this.ButtonSelectFileBeforeLatestItem.Image = global::JalleRio.ZendeNia.Win32.Properties.Resources.FolderOpenSmall;
            this.ButtonSelectFileBeforeLatestItem.Location = new System.Drawing.Point(429, 40);
            this.ButtonSelectFileBeforeLatestItem.Name = "ButtonSelectFileBeforeLatestItem";
            this.ButtonSelectFileBeforeLatestItem.Size = new System.Drawing.Size(23, 20);
            this.ButtonSelectFileBeforeLatestItem.TabIndex = 85;
            this.ButtonSelectFileBeforeLatestItem.Click += new System.EventHandler(this.ButtonSelectFileBeforeLatestItem_Click);
            // 
            // tabItem3
            // 
            this.tabItem3.AttachedControl = this.tabControlPanel3;
            this.tabItem3.Name = "tabItem3";
            this.tabItem3.Text = "Eind audiobestand";
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.labelX10);
            this.tabControlPanel1.Controls.Add(this.labelX9);
            this.tabControlPanel1.Controls.Add(this.TextBoxOpener);
            this.tabControlPanel1.Controls.Add(this.NumericUpDownOpener);
            this.tabControlPanel1.Controls.Add(this.TextBoxAfterHeader);
            this.tabControlPanel1.Controls.Add(this.LabelLinkRemoveOpener);
            this.tabControlPanel1.Controls.Add(this.NumericUpDownAfterHeader);
            this.tabControlPanel1.Controls.Add(this.labelX2);
            this.tabControlPanel1.Controls.Add(this.labelX3);
            this.tabControlPanel1.Controls.Add(this.CheckBoxMixPointAfterHeader);
            this.tabControlPanel1.Controls.Add(this.CheckBoxUseMixPointOpener);
            this.tabControlPanel1.Controls.Add(this.LabelLinkRemoveAfterFirstItem);
            this.tabControlPanel1.Controls.Add(this.ButtonSelectFileOpener);
            this.tabControlPanel1.Controls.Add(this.ButtonSelectFileAfterFirstitem);
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 22);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(457, 342);
            // 
            // 
            // 
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabIndex = 1;
            this.tabControlPanel1.TabItem = this.tabItem1;
            // 
            // labelX10
            // 
            this.labelX10.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.ForeColor = System.Drawing.Color.Black;
            this.labelX10.Location = new System.Drawing.Point(144, 65);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(114, 20);
            this.labelX10.TabIndex = 100;
            this.labelX10.Text = "sec.";
            // 
            // labelX9
            // 
            this.labelX9.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.ForeColor = System.Drawing.Color.Black;
            this.labelX9.Location = new System.Drawing.Point(144, 165);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(114, 20);
            this.labelX9.TabIndex = 99;
            this.labelX9.Text = "sec.";
            // 
            // ButtonSelectFileOpener
            // 
            this.ButtonSelectFileOpener.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonSelectFileOpener.FocusOnLeftMouseButtonDown = true;
            this.ButtonSelectFileOpener.Image = global::JalleRio.ZendeNia.Win32.Properties.Resources.FolderOpenSmall;
            this.ButtonSelectFileOpener.Location = new System.Drawing.Point(429, 40);
            this.ButtonSelectFileOpener.Name = "ButtonSelectFileOpener";
            this.ButtonSelectFileOpener.Size = new System.Drawing.Size(23, 20);
            this.ButtonSelectFileOpener.TabIndex = 61;
            this.ButtonSelectFileOpener.Click += new System.EventHandler(this.ButtonSelectFileOpener_Click);
            // 
            // ButtonSelectFileAfterFirstitem
            // 
            this.ButtonSelectFileAfterFirstitem.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonSelectFileAfterFirstitem.FocusOnLeftMouseButtonDown = true;
            this.ButtonSelectFileAfterFirstitem.Image = global::JalleRio.ZendeNia.Win32.Properties.Resources.FolderOpenSmall;
            this.ButtonSelectFileAfterFirstitem.Location = new System.Drawing.Point(428, 140);
            this.ButtonSelectFileAfterFirstitem.Name = "ButtonSelectFileAfterFirstitem";
            this.ButtonSelectFileAfterFirstitem.Size = new System.Drawing.Size(23, 20);
            this.ButtonSelectFileAfterFirstitem.TabIndex = 67;
            this.ButtonSelectFileAfterFirstitem.Click += new System.EventHandler(this.ButtonSelectFileAfterFirstitem_Click);
            // 
            // tabItem1
            // 
            this.tabItem1.AttachedControl = this.tabControlPanel1;
            this.tabItem1.Name = "tabItem1";
            this.tabItem1.Text = "Begin audiobestand";
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.labelX11);
            this.tabControlPanel2.Controls.Add(this.labelX4);
            this.tabControlPanel2.Controls.Add(this.TextBoxBackground);
            this.tabControlPanel2.Controls.Add(this.LabelLinkRemovebackground);
            this.tabControlPanel2.Controls.Add(this.TextBoxBetweenItems);
            this.tabControlPanel2.Controls.Add(this.labelX5);
            this.tabControlPanel2.Controls.Add(this.NumericUpDownBetweenItems);
            this.tabControlPanel2.Controls.Add(this.CheckBoxMixPointBetweenItems);
            this.tabControlPanel2.Controls.Add(this.LabelLinkRemoveBetweenitems);
            this.tabControlPanel2.Controls.Add(this.ButtonSelectFileBackground);
            this.tabControlPanel2.Controls.Add(this.ButtonSelectFileBetweenItems);
            this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel2.Location = new System.Drawing.Point(0, 22);
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel2.Size = new System.Drawing.Size(457, 342);
            // 
            // 
            // 
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabIndex = 2;
            this.tabControlPanel2.TabItem = this.tabItem2;
            // 
            // labelX11
            // 
            this.labelX11.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.ForeColor = System.Drawing.Color.Black;
            this.labelX11.Location = new System.Drawing.Point(144, 165);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(114, 20);
            this.labelX11.TabIndex = 101;
            this.labelX11.Text = "sec.";
            // 
            // ButtonSelectFileBackground
            // 
            this.ButtonSelectFileBackground.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonSelectFileBackground.FocusOnLeftMouseButtonDown = true;
            this.ButtonSelectFileBackground.Image = global::JalleRio.ZendeNia.Win32.Properties.Resources.FolderOpenSmall;
            this.ButtonSelectFileBackground.Location = new System.Drawing.Point(429, 40);
            this.ButtonSelectFileBackground.Name = "ButtonSelectFileBackground";
            this.ButtonSelectFileBackground.Size = new System.Drawing.Size(23, 20);
            this.ButtonSelectFileBackground.TabIndex = 73;
            this.ButtonSelectFileBackground.Click += new System.EventHandler(this.ButtonSelectFileBackground_Click);
            // 
            // ButtonSelectFileBetweenItems
            // 
            this.ButtonSelectFileBetweenItems.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonSelectFileBetweenItems.FocusOnLeftMouseButtonDown = true;
            this.ButtonSelectFileBetweenItems.Image = global::JalleRio.ZendeNia.Win32.Properties.Resources.FolderOpenSmall;
            this.ButtonSelectFileBetweenItems.Location = new System.Drawing.Point(429, 140);
            this.ButtonSelectFileBetweenItems.Name = "ButtonSelectFileBetweenItems";
            this.ButtonSelectFileBetweenItems.Size = new System.Drawing.Size(23, 20);
            this.ButtonSelectFileBetweenItems.TabIndex = 79;
            this.ButtonSelectFileBetweenItems.Click += new System.EventHandler(this.ButtonSelectFileBetweenItems_Click);
            // 
            // tabItem2
            // 
            this.tabItem2.AttachedControl = this.tabControlPanel2;
            this.tabItem2.Name = "tabItem2";
            this.tabItem2.Text = "Heel audiobestand";
            // 
            // FormAudioDesign
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Buttoncancel;
            this.ClientSize = new System.Drawing.Size(484, 499);
            this.Controls.Add(this.Buttoncancel);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.LabelLinkSetAudioDesign);
            this.Controls.Add(this.labelX1);
            this.DoubleBuffered = true;
            this.EnableGlass = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAudioDesign";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Audio vormgeving";
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownBeforeLatestItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownBetweenItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownAfterHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownOpener)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownCloser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownBeforeFooter)).EndInit();
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.NumericUpDown NumericUpDownOpener;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxUseMixPointOpener;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxOpener;
        private DevComponents.DotNetBar.ButtonX ButtonSelectFileOpener;
        private DevComponents.DotNetBar.ButtonX ButtonSelectFileCloser;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxCloser;
        private DevComponents.DotNetBar.ButtonX ButtonSelectFileBeforeLatestItem;
        private System.Windows.Forms.NumericUpDown NumericUpDownBeforeLatestItem;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxMixPointBeforeLatestItem;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxBeforeLatestItem;
        private DevComponents.DotNetBar.ButtonX ButtonSelectFileBetweenItems;
        private System.Windows.Forms.NumericUpDown NumericUpDownBetweenItems;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxMixPointBetweenItems;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxBetweenItems;
        private DevComponents.DotNetBar.ButtonX ButtonSelectFileBackground;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxBackground;
        private DevComponents.DotNetBar.ButtonX ButtonSelectFileAfterFirstitem;
        private System.Windows.Forms.NumericUpDown NumericUpDownAfterHeader;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxMixPointAfterHeader;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxAfterHeader;
        private DevComponents.DotNetBar.ButtonX ButtonOK;
        private DevComponents.DotNetBar.ButtonX Buttoncancel;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX LabelLinkRemoveCloser;
        private DevComponents.DotNetBar.LabelX LabelLinkRemoveBeforeLatestItem;
        private DevComponents.DotNetBar.LabelX LabelLinkRemoveBetweenitems;
        private DevComponents.DotNetBar.LabelX LabelLinkRemovebackground;
        private DevComponents.DotNetBar.LabelX LabelLinkRemoveAfterFirstItem;
        private DevComponents.DotNetBar.LabelX LabelLinkRemoveOpener;
        private DevComponents.DotNetBar.LabelX LabelLinkSetAudioDesign;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabItem1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
        private DevComponents.DotNetBar.TabItem tabItem3;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem tabItem2;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxMixPointBeforeFooter;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX LabelRemoveBeforeFooter;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxBeforeFooter;
        private System.Windows.Forms.NumericUpDown NumericUpDownBeforeFooter;
        private DevComponents.DotNetBar.ButtonX ButtonBeforeFooter;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.DotNetBar.LabelX labelX14;
        private System.Windows.Forms.NumericUpDown NumericUpDownCloser;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxMixPointCloser;
        private DevComponents.DotNetBar.LabelX labelXAdvancedBeforeLatestItem;
    }
}
