/*
 * Shows a title and an explanation text, optionally followed by a "meer info" link, and never
 * touches the job: the init, load and save members are all empty. Subclasses supply the title,
 * text and link choice through the constructor. HideControls and ChangeLabels still work through
 * the shared helpers, so a caller can treat this screen like any other input screen.
 */
using DevComponents.DotNetBar;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using JalleRio.ZendeNia.Win32.Forms.Jobs.Support;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    /// <summary>
    /// Een scherm dat alleen uitleg toont en niets van de opdracht wijzigt (handmatig uitvoeren,
    /// aansturing door een audioleverancier, alleen in de Professional editie).
    /// </summary>
    public class UCFunctionInfo : UCBase, IUserControlJobSettingsInput
    {
        private LabelX labelInfo;
        private LinkLabel linkLabelMoreInfo;

        public UCFunctionInfo(string pTitle, string pInfo, bool pMoreInfoLink)
        {
            this.labelInfo = new LabelX();
            this.labelInfo.BackColor = Color.Transparent;
            this.labelInfo.Location = new Point(12, 12);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new Size(448, 200);
            this.labelInfo.Text = pInfo;
            this.labelInfo.TextLineAlignment = StringAlignment.Near;
            this.labelInfo.WordWrap = true;
            this.groupPanel1.Controls.Add(this.labelInfo);
            // The link is created only on request, so linkLabelMoreInfo stays null otherwise and
            // any code that uses it must check first.
            if (pMoreInfoLink)
            {
                this.linkLabelMoreInfo = new LinkLabel();
                this.linkLabelMoreInfo.AutoSize = true;
                this.linkLabelMoreInfo.BackColor = Color.Transparent;
                this.linkLabelMoreInfo.Location = new Point(12, 220);
                this.linkLabelMoreInfo.Name = "linkLabelMoreInfo";
                this.linkLabelMoreInfo.Text = "meer info";
                // Clicking the link calls SupportInput.UserClickOnMoreInfo, with no sender or
                // event data passed on.
                this.linkLabelMoreInfo.LinkClicked += (sender, e) => SupportInput.UserClickOnMoreInfo();
                this.groupPanel1.Controls.Add(this.linkLabelMoreInfo);
            }
            this.groupPanel1.Text = pTitle;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            // Uses the runtime type name, so a subclass gets its own name, for example
            // "UCFunctionRunManual".
            this.Name = GetType().Name;
        }

        #region IUserControlJobSettingsInput

        public void InitControlsForNewJob()
        {
        }

        public void SetControlsWithSection(JobSettings pJobSettings)
        {
        }

        public void SetControlsWithSection(ISection[] pSection)
        {
        }

        /// <summary>
        /// Writes nothing, so the job keeps whatever the other screens have put into it.
        /// </summary>
        public void GetSectionData(ref JobSettings pJobSettings)
        {
        }

        public void HideControls(string[] pControlsToHide)
        {
            StaticFunctionsUserControlInput.HideControls(this.Controls, pControlsToHide);
        }

        public void ChangeLabels(Dictionary<string, string> pChangeLabels)
        {
            StaticFunctionsUserControlInput.ChangeLabels(this.Controls, pChangeLabels);
        }

        /// <summary>
        /// Plain storage. UCBase.FormJobObject goes through the interface and ends up at this
        /// property.
        /// </summary>
        public new FormJob FormJobObject { get; set; }

        #endregion IUserControlJobSettingsInput
    }
}
