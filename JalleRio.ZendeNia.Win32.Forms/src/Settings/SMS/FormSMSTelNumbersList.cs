/*
 * Modal dialog that lists, adds, changes and removes SMS phone numbers in the list assigned to
 * SMSTelNumbers. The caller must assign that list before showing the form, since OnLoad enumerates
 * it into the list view. Each row shows a number's text and keeps the SMSTelNumber itself in its
 * Tag, which the modify and remove handlers read back. Every change goes straight into the
 * assigned list and is followed by RefreshTelNumbersList, which rebuilds all rows and updates the
 * modify and remove links; Cancel closes without undoing those changes.
 */
namespace JalleRio.ZendeNia.Win32.Forms.Settings.SMS
{
    using JalleRio.Lib.Classes.SMS.Data;
    using JalleRio.ZendeNia.Win32.Classes.Forms;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    public class FormSMSTelNumbersList : Form
    {
        #region Private fields
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX LinkLabelAddPlugin;
        private DevComponents.DotNetBar.LabelX LinkLabelRemoveNumber;
        private DevComponents.DotNetBar.ButtonX ButtonOK;
        private DevComponents.DotNetBar.ButtonX ButtonCancel;
        private DevComponents.DotNetBar.LabelX LinkLabelModifyNumber;
        private System.Windows.Forms.ListView ListViewTelNumbers;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        #endregion
        #region Class constructor and desructor functions
        public FormSMSTelNumbersList()
        {
            this.InitializeComponent();
            // Modify and remove start disabled because nothing is selected yet.
            FormsFunctions.LinkLabelEnableDisable(this.LinkLabelModifyNumber, false);
            FormsFunctions.LinkLabelEnableDisable(this.LinkLabelRemoveNumber, false);
        }
        #endregion
        #region Private functions and methods
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.RefreshTelNumbersList();
        }

        private void RefreshTelNumbersList()
        {
            this.ListViewTelNumbers.Items.Clear();
            foreach (SMSTelNumber number in this.SMSTelNumbers)
            {
                ListViewItem item = new ListViewItem(number.Number)
                {
                    Tag = number
                };
                this.ListViewTelNumbers.Items.Add(item);
            }
            // Clearing the rows drops the selection, so the handler is called directly to bring
            // the link states in line; it ignores its arguments, so passing null is fine.
            ListViewTelNumbers_SelectedIndexChanged(this, null);
        }

        private void LinkLabelAddPlugin_Click(object sender, EventArgs e)
        {
            // Caps the list at 10 entries: with 10 numbers the add is refused, with 9 one more may
            // still be added.
            if (this.SMSTelNumbers.Count >= 10)
            {
                MessageBox.Show(this, "Maximaal 10 telefoonnummers.", "Informatie", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            FormSMSTelNumber box = new FormSMSTelNumber();
            box.ShowDialog(this);
            // Only OK adds, and the dialog's validation means the number it returns then is
            // non-null.
            if (box.DialogResult == DialogResult.OK)
            {
                this.SMSTelNumbers.Add(box.SMSTelNumber);
            }
            this.RefreshTelNumbersList();
        }

        private void ListViewTelNumbers_SelectedIndexChanged(object sender, EventArgs e)
        {
            FormsFunctions.LinkLabelEnableDisable(this.LinkLabelModifyNumber, this.ListViewTelNumbers.SelectedItems.Count != 0);
            FormsFunctions.LinkLabelEnableDisable(this.LinkLabelRemoveNumber, this.ListViewTelNumbers.SelectedItems.Count != 0);
        }

        private void LinkLabelModifyNumber_Click(object sender, EventArgs e)
        {
            if (this.ListViewTelNumbers.SelectedItems.Count == 0)
            {
                return;
            }
            SMSTelNumber oldNumber = (SMSTelNumber)this.ListViewTelNumbers.SelectedItems[0].Tag;
            FormSMSTelNumber box = new FormSMSTelNumber
            {
                SMSTelNumber = (SMSTelNumber)oldNumber.Clone()
            };
            box.ShowDialog(this);
            if (box.DialogResult == DialogResult.OK)
            {
                // Replacing by remove then add moves the edited number to the end of the list.
                this.SMSTelNumbers.Remove(oldNumber);
                this.SMSTelNumbers.Add(box.SMSTelNumber);
            }
            this.RefreshTelNumbersList();
        }
        private void LinkLabelRemoveNumber_Click(object sender, EventArgs e)
        {
            if (this.ListViewTelNumbers.SelectedItems.Count == 0)
            {
                return;
            }
            SMSTelNumber number = (SMSTelNumber)this.ListViewTelNumbers.SelectedItems[0].Tag;
            StringBuilder builder = new StringBuilder(string.Empty);
            builder.AppendLine("Geselecteerde telefoonnummer uit de lijst verwijderen?");
            builder.AppendLine();
            builder.AppendLine("Telefoon: " + number.Number);
            if (MessageBox.Show(this, builder.ToString(), "Bevestiging", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Removes the instance held in the row's Tag, which is the same object the refresh
                // took from the list.
                this.SMSTelNumbers.Remove(number);
            }
            this.RefreshTelNumbersList();
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        /// <summary>
        /// Only sets the result, because the handlers have already written every change into the
        /// list.
        /// </summary>
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
            base.Close();
        }
        #endregion
        #region Dispose method
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.LinkLabelAddPlugin = new DevComponents.DotNetBar.LabelX();
            this.LinkLabelRemoveNumber = new DevComponents.DotNetBar.LabelX();
            this.ButtonOK = new DevComponents.DotNetBar.ButtonX();
            this.ButtonCancel = new DevComponents.DotNetBar.ButtonX();
            this.LinkLabelModifyNumber = new DevComponents.DotNetBar.LabelX();
            this.ListViewTelNumbers = new System.Windows.Forms.ListView();
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.SuspendLayout();
            // LinkLabelAddPlugin
            this.LinkLabelAddPlugin.BackColor = System.Drawing.Color.Transparent;
            this.LinkLabelAddPlugin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LinkLabelAddPlugin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LinkLabelAddPlugin.ForeColor = System.Drawing.Color.Blue;
            this.LinkLabelAddPlugin.Location = new System.Drawing.Point(12, 153);
            this.LinkLabelAddPlugin.Name = "LinkLabelAddPlugin";
            this.LinkLabelAddPlugin.Size = new System.Drawing.Size(62, 21);
            this.LinkLabelAddPlugin.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            this.LinkLabelAddPlugin.TabIndex = 123;
            this.LinkLabelAddPlugin.Text = "Toevoegen";
            this.LinkLabelAddPlugin.WordWrap = true;
            this.LinkLabelAddPlugin.Click += new System.EventHandler(this.LinkLabelAddPlugin_Click);
            // LinkLabelRemoveNumber
            this.LinkLabelRemoveNumber.BackColor = System.Drawing.Color.Transparent;
            this.LinkLabelRemoveNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LinkLabelRemoveNumber.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LinkLabelRemoveNumber.ForeColor = System.Drawing.Color.Blue;
            this.LinkLabelRemoveNumber.Location = new System.Drawing.Point(189, 153);
            this.LinkLabelRemoveNumber.Name = "LinkLabelRemoveNumber";
            this.LinkLabelRemoveNumber.Size = new System.Drawing.Size(55, 21);
            this.LinkLabelRemoveNumber.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            this.LinkLabelRemoveNumber.TabIndex = 125;
            this.LinkLabelRemoveNumber.Text = "Verwijder";
            this.LinkLabelRemoveNumber.WordWrap = true;
            this.LinkLabelRemoveNumber.Click += new System.EventHandler(this.LinkLabelRemoveNumber_Click);
            // ButtonOK
            this.ButtonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonOK.FocusOnLeftMouseButtonDown = true;
            this.ButtonOK.Location = new System.Drawing.Point(12, 188);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.ButtonOK.TabIndex = 126;
            this.ButtonOK.Text = "OK";
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // ButtonCancel
            this.ButtonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.FocusOnLeftMouseButtonDown = true;
            this.ButtonCancel.Location = new System.Drawing.Point(93, 188);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.ButtonCancel.TabIndex = 127;
            this.ButtonCancel.Text = "Annuleer";
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // LinkLabelModifyNumber
            this.LinkLabelModifyNumber.BackColor = System.Drawing.Color.Transparent;
            this.LinkLabelModifyNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LinkLabelModifyNumber.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LinkLabelModifyNumber.ForeColor = System.Drawing.Color.Blue;
            this.LinkLabelModifyNumber.Location = new System.Drawing.Point(103, 153);
            this.LinkLabelModifyNumber.Name = "LinkLabelModifyNumber";
            this.LinkLabelModifyNumber.Size = new System.Drawing.Size(55, 21);
            this.LinkLabelModifyNumber.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            this.LinkLabelModifyNumber.TabIndex = 128;
            this.LinkLabelModifyNumber.Text = "Wijzigen";
            this.LinkLabelModifyNumber.WordWrap = true;
            this.LinkLabelModifyNumber.Click += new System.EventHandler(this.LinkLabelModifyNumber_Click);
            // ListViewTelNumbers
            this.ListViewTelNumbers.AllowColumnReorder = true;
            this.ListViewTelNumbers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3});
            this.ListViewTelNumbers.FullRowSelect = true;
            this.ListViewTelNumbers.Location = new System.Drawing.Point(12, 12);
            this.ListViewTelNumbers.MultiSelect = false;
            this.ListViewTelNumbers.Name = "ListViewTelNumbers";
            this.ListViewTelNumbers.Size = new System.Drawing.Size(320, 135);
            this.ListViewTelNumbers.TabIndex = 129;
            this.ListViewTelNumbers.UseCompatibleStateImageBehavior = false;
            this.ListViewTelNumbers.View = System.Windows.Forms.View.Details;
            this.ListViewTelNumbers.SelectedIndexChanged += new System.EventHandler(this.ListViewTelNumbers_SelectedIndexChanged);
            // columnHeader3
            this.columnHeader3.Text = "Telefoonnummer";
            this.columnHeader3.Width = 300;
            // FormSMSTelNumbersList
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(349, 223);
            this.Controls.Add(this.ListViewTelNumbers);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.LinkLabelModifyNumber);
            this.Controls.Add(this.LinkLabelRemoveNumber);
            this.Controls.Add(this.LinkLabelAddPlugin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSMSTelNumbersList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Telefoonnummers SMS Dienst";
            this.ResumeLayout(false);

        }

        #endregion
        #region Public properties
        /// <summary>
        /// Shared with the caller and edited in place; it must be non-null before the form loads.
        /// </summary>
        public List<SMSTelNumber> SMSTelNumbers { get; set; }
        #endregion
    }
}
