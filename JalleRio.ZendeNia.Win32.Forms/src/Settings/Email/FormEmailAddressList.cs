/*
 * Editor for a list of e-mail addresses that works directly on the Emails list the caller
 * supplies. Each add, modify or remove changes Emails and then RefreshList rebuilds the ListView,
 * tagging each item with its EmailData so a selection leads back to the list entry. The text box
 * both shows the selected address and takes a new one, and ValidEmail trims it before any add or
 * modify. OK and Cancel only set the DialogResult, so additions and removals already made to
 * Emails remain whichever button closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using JalleRio.ZendeNia.Lib.Email.Data;
using JalleRio.ZendeNia.Win32.Classes.Forms;

namespace JalleRio.ZendeNia.Win32.Forms.Settings.Email
{
    /// <summary>
    /// Beheer van de geadresseerde e-mail adressen: toevoegen, wijzigen en verwijderen in Emails.
    /// </summary>
    public class FormEmailAddressList : Office2007Form
    {
        private ListView ListViewEmails;
        private ColumnHeader columnHeader1;
        private DevComponents.DotNetBar.Controls.TextBoxX TextBoxEmail;
        private LabelX LinkLabelAdd;
        private LabelX LinkLabelModify;
        private LabelX LinkLabelRemove;
        private ButtonX ButtonOK;
        private ButtonX ButtonCancel;
        private ErrorProvider errorProvider1;

        public FormEmailAddressList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Moet gevuld zijn voordat het formulier laadt; wordt direct bewerkt.
        /// </summary>
        public List<EmailData> Emails { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            RefreshList();
        }

        /// <summary>
        /// Rebuilding clears the selection, so the handler is called by hand to disable Modify and
        /// Remove; it passes null EventArgs, which the handler does not read.
        /// </summary>
        private void RefreshList()
        {
            ListViewEmails.Items.Clear();
            foreach (EmailData email in Emails)
            {
                ListViewEmails.Items.Add(new ListViewItem(email.EmailAddress) { Tag = email });
            }
            ListViewEmails_SelectedIndexChanged(this, null);
        }

        private void ListViewEmails_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool selected = ListViewEmails.SelectedItems.Count != 0;
            FormsFunctions.LinkLabelEnableDisable(LinkLabelModify, selected);
            FormsFunctions.LinkLabelEnableDisable(LinkLabelRemove, selected);
            if (selected)
            {
                // Copies the selected address into the text box so Modify edits it; deselecting
                // leaves the text as it was.
                TextBoxEmail.Text = ((EmailData)ListViewEmails.SelectedItems[0].Tag).EmailAddress;
            }
        }

        /// <summary>
        /// Only requires an @ after trimming: "a@b" passes, "ab" and an empty box fail. The trimmed
        /// text is written back to the box, so Add and Modify store it without surrounding spaces.
        /// </summary>
        private bool ValidEmail()
        {
            errorProvider1.Clear();
            TextBoxEmail.Text = TextBoxEmail.Text.Trim();
            if (!TextBoxEmail.Text.Contains("@"))
            {
                errorProvider1.SetError(TextBoxEmail, "Dit is geen geldig e-mail adres.");
                return false;
            }
            return true;
        }

        private void LinkLabelAdd_Click(object sender, EventArgs e)
        {
            if (!ValidEmail())
            {
                return;
            }
            // Duplicates are not checked, so the same address can be added twice.
            Emails.Add(new EmailData { EmailAddress = TextBoxEmail.Text });
            TextBoxEmail.Text = string.Empty;
            RefreshList();
        }

        private void LinkLabelModify_Click(object sender, EventArgs e)
        {
            if (ListViewEmails.SelectedItems.Count == 0 || !ValidEmail())
            {
                return;
            }
            // A new object replaces the old one, so Cancel leaves the caller's address unchanged.
            Emails[Emails.IndexOf((EmailData)ListViewEmails.SelectedItems[0].Tag)] = new EmailData { EmailAddress = TextBoxEmail.Text };
            RefreshList();
        }

        private void LinkLabelRemove_Click(object sender, EventArgs e)
        {
            if (ListViewEmails.SelectedItems.Count == 0)
            {
                return;
            }
            EmailData email = (EmailData)ListViewEmails.SelectedItems[0].Tag;
            if (MessageBoxEx.Show(this, "E-mail adres '" + email.EmailAddress + "' uit de lijst verwijderen?", "Bevestiging",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Emails.Remove(email);
                TextBoxEmail.Text = string.Empty;
            }
            // Runs whether or not Yes was chosen, which also clears the selection.
            RefreshList();
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Builds the Add, Modify and Remove labels as clickable text; all sit at y 183 and differ
        /// only in x, text and handler.
        /// </summary>
        private static LabelX CreateLink(string text, int x, EventHandler click)
        {
            LabelX link = new LabelX();
            link.BackColor = System.Drawing.Color.Transparent;
            link.Cursor = Cursors.Hand;
            link.ForeColor = System.Drawing.Color.Blue;
            link.Location = new System.Drawing.Point(x, 183);
            link.Size = new System.Drawing.Size(70, 21);
            link.Text = text;
            link.Click += click;
            return link;
        }

        private void InitializeComponent()
        {
            this.ListViewEmails = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.TextBoxEmail = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.LinkLabelAdd = CreateLink("Toevoegen", 12, this.LinkLabelAdd_Click);
            this.LinkLabelModify = CreateLink("Wijzigen", 100, this.LinkLabelModify_Click);
            this.LinkLabelRemove = CreateLink("Verwijder", 188, this.LinkLabelRemove_Click);
            this.ButtonOK = new ButtonX();
            this.ButtonCancel = new ButtonX();
            this.errorProvider1 = new ErrorProvider();
            this.SuspendLayout();
            // ListViewEmails
            this.columnHeader1.Text = "E-mail adres";
            this.columnHeader1.Width = 300;
            this.ListViewEmails.Columns.Add(this.columnHeader1);
            this.ListViewEmails.FullRowSelect = true;
            this.ListViewEmails.HideSelection = false;
            this.ListViewEmails.Location = new System.Drawing.Point(12, 12);
            this.ListViewEmails.MultiSelect = false;
            this.ListViewEmails.Name = "ListViewEmails";
            this.ListViewEmails.Size = new System.Drawing.Size(320, 135);
            this.ListViewEmails.View = View.Details;
            this.ListViewEmails.SelectedIndexChanged += new EventHandler(this.ListViewEmails_SelectedIndexChanged);
            // TextBoxEmail
            this.TextBoxEmail.Location = new System.Drawing.Point(12, 155);
            this.TextBoxEmail.Name = "TextBoxEmail";
            this.TextBoxEmail.Size = new System.Drawing.Size(300, 20);
            this.TextBoxEmail.WatermarkText = "naam@domein.nl";
            // ButtonOK
            this.ButtonOK.Location = new System.Drawing.Point(12, 215);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.Text = "OK";
            this.ButtonOK.Click += new EventHandler(this.ButtonOK_Click);
            // ButtonCancel
            this.ButtonCancel.DialogResult = DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(93, 215);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.Text = "Annuleer";
            // FormEmailAddressList
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(349, 250);
            this.Controls.Add(this.ListViewEmails);
            this.Controls.Add(this.TextBoxEmail);
            this.Controls.Add(this.LinkLabelAdd);
            this.Controls.Add(this.LinkLabelModify);
            this.Controls.Add(this.LinkLabelRemove);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.ButtonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEmailAddressList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "E-mail adressen";
            this.ResumeLayout(false);
        }
    }
}
