/*
 * Borderless picker that lists SourcesTemplates.AvailableSources by Name and exposes the chosen
 * entry as SelectedSourceType. The OK button returns DialogResult.OK, while the annuleer link only
 * closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using JalleRio.ZendeNia.Lib.Services;
using JalleRio.ZendeNia.Lib.DataClasses;


namespace JalleRio.ZendeNia.Win32.Forms.Jobs.NewJobWizard
{
    public class FormSelectAudioTemplate : Office2007Form
    {
        private IContainer components;
        private LabelX labelX1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx1;
        private ButtonX buttonX1;
        private LinkLabel linkLabel1;

        public FormSelectAudioTemplate()
        {
            InitializeComponent();

            comboBoxEx1.DataSource = SourcesTemplates.AvailableSources;
            // Preselects the first source, so SelectedSourceType has a value unless the list is
            // empty.
            if (comboBoxEx1.Items.Count > 0)
            {
                comboBoxEx1.SelectedIndex = 0;
            }
        }

        public SourceType SelectedSourceType
        {
            // Reads the combo's current selection at the moment of the call, typically after the
            // dialog closes.
            get { return (SourceType)comboBoxEx1.SelectedItem; }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Closes without setting DialogResult; a form shown with ShowDialog then reports
            // Cancel.
            Close();
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            // Set before Close so the caller sees OK instead of the Cancel that a plain Close
            // would leave.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            labelX1 = new LabelX();
            comboBoxEx1 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            buttonX1 = new ButtonX();
            linkLabel1 = new LinkLabel();
            SuspendLayout();
            // 
            // labelX1
            // 
            labelX1.BackgroundStyle.Class = "";
            labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            labelX1.Location = new Point(12, 12);
            labelX1.Name = "labelX1";
            labelX1.Size = new Size(168, 23);
            labelX1.TabIndex = 0;
            labelX1.Text = "Selecteer een audioleverancier:";
            // 
            // comboBoxEx1
            // 
            comboBoxEx1.DisplayMember = "Name";
            comboBoxEx1.DrawMode = DrawMode.OwnerDrawFixed;
            comboBoxEx1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxEx1.FormattingEnabled = true;
            comboBoxEx1.ItemHeight = 14;
            comboBoxEx1.Location = new Point(185, 14);
            comboBoxEx1.Name = "comboBoxEx1";
            comboBoxEx1.Size = new Size(199, 20);
            comboBoxEx1.Style = eDotNetBarStyle.StyleManagerControlled;
            comboBoxEx1.TabIndex = 1;
            // 
            // buttonX1
            // 
            buttonX1.AccessibleRole = AccessibleRole.PushButton;
            buttonX1.ColorTable = eButtonColor.OrangeWithBackground;
            buttonX1.Location = new Point(12, 49);
            buttonX1.Name = "buttonX1";
            buttonX1.Size = new Size(75, 23);
            buttonX1.Style = eDotNetBarStyle.StyleManagerControlled;
            buttonX1.TabIndex = 2;
            buttonX1.Text = "OK";
            buttonX1.Click += new EventHandler(buttonX1_Click);
            // 
            // linkLabel1
            // 
            linkLabel1.AutoSize = true;
            linkLabel1.Location = new Point(93, 59);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new Size(48, 13);
            linkLabel1.TabIndex = 3;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "annuleer";
            linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel1_LinkClicked);
            // 
            // FormSelectAudioTemplate
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(396, 84);
            Controls.Add(linkLabel1);
            Controls.Add(buttonX1);
            Controls.Add(comboBoxEx1);
            Controls.Add(labelX1);
            DoubleBuffered = true;
            EnableGlass = false;
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormSelectAudioTemplate";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "Audio leveranciers";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
