namespace JalleRio.ZendeNia.Win32.Forms.Jobs
{
    partial class FormListJobs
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormListJobs));
            this.ListViewJobs = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.ImageList = new System.Windows.Forms.ImageList(this.components);
            this.ButtonAddJob = new DevComponents.DotNetBar.ButtonX();
            this.ButtonJobModify = new DevComponents.DotNetBar.ButtonX();
            this.ButtonJobRemove = new DevComponents.DotNetBar.ButtonX();
            this.LabelState = new DevComponents.DotNetBar.LabelX();
            this.ButtonClose = new DevComponents.DotNetBar.ButtonX();
            this.controlContainerItem1 = new DevComponents.DotNetBar.ControlContainerItem();
            this.SuspendLayout();
            // 
            // ListViewJobs
            // 
            this.ListViewJobs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ListViewJobs.Border.Class = "ListViewBorder";
            this.ListViewJobs.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ListViewJobs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.ListViewJobs.DisabledBackColor = System.Drawing.Color.Empty;
            this.ListViewJobs.FullRowSelect = true;
            this.ListViewJobs.LabelWrap = false;
            this.ListViewJobs.Location = new System.Drawing.Point(11, 14);
            this.ListViewJobs.MultiSelect = false;
            this.ListViewJobs.Name = "ListViewJobs";
            this.ListViewJobs.Size = new System.Drawing.Size(821, 314);
            this.ListViewJobs.SmallImageList = this.ImageList;
            this.ListViewJobs.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.ListViewJobs.TabIndex = 0;
            this.ListViewJobs.UseCompatibleStateImageBehavior = false;
            this.ListViewJobs.View = System.Windows.Forms.View.Details;
            this.ListViewJobs.SelectedIndexChanged += new System.EventHandler(this.ListViewJobs_SelectedIndexChanged);
            this.ListViewJobs.DoubleClick += new System.EventHandler(this.ListViewJobs_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Omschrijving";
            this.columnHeader1.Width = 210;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Start tijd";
            this.columnHeader2.Width = 592;
            // 
            // ImageList
            // 
            this.ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.ImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.ImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ButtonAddJob
            // 
            this.ButtonAddJob.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonAddJob.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ButtonAddJob.AntiAlias = true;
            this.ButtonAddJob.Location = new System.Drawing.Point(12, 377);
            this.ButtonAddJob.Name = "ButtonAddJob";
            this.ButtonAddJob.Size = new System.Drawing.Size(75, 23);
            this.ButtonAddJob.TabIndex = 1;
            this.ButtonAddJob.Text = "Toevoegen";
            this.ButtonAddJob.Click += new System.EventHandler(this.ButtonAddJob_Click);
            // 
            // ButtonJobModify
            // 
            this.ButtonJobModify.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonJobModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ButtonJobModify.AntiAlias = true;
            this.ButtonJobModify.Enabled = false;
            this.ButtonJobModify.Location = new System.Drawing.Point(103, 377);
            this.ButtonJobModify.Name = "ButtonJobModify";
            this.ButtonJobModify.Size = new System.Drawing.Size(75, 23);
            this.ButtonJobModify.TabIndex = 2;
            this.ButtonJobModify.Text = "Wijzigen";
            this.ButtonJobModify.Click += new System.EventHandler(this.ButtonJobModify_Click);
            // 
            // ButtonJobRemove
            // 
            this.ButtonJobRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonJobRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ButtonJobRemove.AntiAlias = true;
            this.ButtonJobRemove.Enabled = false;
            this.ButtonJobRemove.Location = new System.Drawing.Point(193, 377);
            this.ButtonJobRemove.Name = "ButtonJobRemove";
            this.ButtonJobRemove.Size = new System.Drawing.Size(75, 23);
            this.ButtonJobRemove.TabIndex = 3;
            this.ButtonJobRemove.Text = "Verwijder";
            this.ButtonJobRemove.Click += new System.EventHandler(this.ButtonJobRemove_Click);
            // 
            // LabelState
            // 
            this.LabelState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LabelState.BackColor = System.Drawing.Color.Transparent;
            this.LabelState.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelState.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.LabelState.Location = new System.Drawing.Point(12, 334);
            this.LabelState.Name = "LabelState";
            this.LabelState.Size = new System.Drawing.Size(474, 36);
            this.LabelState.TabIndex = 4;
            this.LabelState.Text = "Selecteer een opdracht om deze te wijzigen of te verwijderen.";
            // 
            // ButtonClose
            // 
            this.ButtonClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonClose.AntiAlias = true;
            this.ButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonClose.Location = new System.Drawing.Point(757, 377);
            this.ButtonClose.Name = "ButtonClose";
            this.ButtonClose.Size = new System.Drawing.Size(75, 23);
            this.ButtonClose.TabIndex = 4;
            this.ButtonClose.Text = "Sluiten";
            this.ButtonClose.Click += new System.EventHandler(this.ButtonClose_Click);
            // 
            // controlContainerItem1
            // 
            this.controlContainerItem1.AllowItemResize = true;
            this.controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem1.Name = "controlContainerItem1";
            // 
            // FormListJobs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.CancelButton = this.ButtonClose;
            this.ClientSize = new System.Drawing.Size(847, 410);
            this.Controls.Add(this.ListViewJobs);
            this.Controls.Add(this.ButtonClose);
            this.Controls.Add(this.LabelState);
            this.Controls.Add(this.ButtonJobModify);
            this.Controls.Add(this.ButtonJobRemove);
            this.Controls.Add(this.ButtonAddJob);
            this.DoubleBuffered = true;
            this.EnableGlass = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormListJobs";
            this.Text = "Beheer opdrachten";
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.ListViewEx ListViewJobs;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private DevComponents.DotNetBar.ButtonX ButtonAddJob;
        private System.Windows.Forms.ImageList ImageList;
        private DevComponents.DotNetBar.ButtonX ButtonJobModify;
        private DevComponents.DotNetBar.ButtonX ButtonJobRemove;
        private DevComponents.DotNetBar.LabelX LabelState;
        private DevComponents.DotNetBar.ButtonX ButtonClose;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem1;
    }
}
