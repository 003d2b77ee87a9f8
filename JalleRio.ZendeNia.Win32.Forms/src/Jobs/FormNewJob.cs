/*
 * A modal dialog asking how a new job is entered, with Wizard checked at start. OK and Cancel
 * close the dialog through their DialogResult, and the caller reads NewJobMethodOption only after
 * OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace JalleRio.ZendeNia.Win32.Forms.Jobs
{
    /// <summary>
    /// Vraagt hoe een nieuwe opdracht wordt ingevoerd: met de wizard of handmatig.
    /// </summary>
    public class FormNewJob : Office2007Form
    {
        private IContainer components;
        private LabelX labelX1;
        private CheckBoxX radioButtonWizard;
        private CheckBoxX radioButtonManual;
        private ButtonX buttonOK;
        private ButtonX buttonCancel;

        public FormNewJob()
        {
            InitializeComponent();
        }

        /// <summary>
        /// De gekozen manier; geldt als ShowDialog OK geeft.
        /// </summary>
        public FormListJobs.NewJobMethodOptionsEnum NewJobMethodOption
        {
            // Only radioButtonManual is read, so any state where it is unchecked maps to Wizard.
            get { return this.radioButtonManual.Checked ? FormListJobs.NewJobMethodOptionsEnum.Manual : FormListJobs.NewJobMethodOptionsEnum.Wizard; }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing is also allowed when components was never assigned.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.labelX1 = new LabelX();
            this.radioButtonWizard = new CheckBoxX();
            this.radioButtonManual = new CheckBoxX();
            this.buttonOK = new ButtonX();
            this.buttonCancel = new ButtonX();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.BackColor = Color.Transparent;
            this.labelX1.Location = new Point(12, 12);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(330, 20);
            this.labelX1.Text = "Hoe wilt u de nieuwe opdracht invoeren?";
            // 
            // radioButtonWizard
            // 
            this.radioButtonWizard.BackColor = Color.Transparent;
            this.radioButtonWizard.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.radioButtonWizard.Checked = true;
            this.radioButtonWizard.Location = new Point(24, 40);
            this.radioButtonWizard.Name = "radioButtonWizard";
            this.radioButtonWizard.Size = new Size(318, 20);
            this.radioButtonWizard.TabIndex = 0;
            this.radioButtonWizard.Text = "Wizard (stap voor stap, met uitleg)";
            // 
            // radioButtonManual
            // 
            this.radioButtonManual.BackColor = Color.Transparent;
            this.radioButtonManual.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.radioButtonManual.Location = new Point(24, 66);
            this.radioButtonManual.Name = "radioButtonManual";
            this.radioButtonManual.Size = new Size(318, 20);
            this.radioButtonManual.TabIndex = 1;
            this.radioButtonManual.Text = "Handmatig (alle instellingen in één scherm)";
            // 
            // buttonOK
            // 
            this.buttonOK.AccessibleRole = AccessibleRole.PushButton;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(186, 104);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleRole = AccessibleRole.PushButton;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(267, 104);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Annuleer";
            // 
            // FormNewJob
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(354, 139);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.radioButtonWizard);
            this.Controls.Add(this.radioButtonManual);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNewJob";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Nieuwe opdracht";
            this.ResumeLayout(false);
        }
    }
}
