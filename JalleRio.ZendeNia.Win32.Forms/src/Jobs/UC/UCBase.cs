using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using JalleRio.ZendeNia.Lib.Job.Setting;
using System.Drawing;
using System.Windows.Forms;

namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    /// <summary>
    /// Basis van de invoerschermen van audioleveranciers (en van de nieuwe pagina's van FormJob):
    /// een groepspaneel over het hele scherm, 477x466 zoals het paneel in FormJob.
    /// De leden gaan via IUserControlJobSettingsInput naar de eigen uitvoering van het scherm, ook
    /// als die ze met dezelfde naam verbergt.
    /// </summary>
    public class UCBase : UserControl
    {
        protected GroupPanel groupPanel1;

        public UCBase()
        {
            this.groupPanel1 = new GroupPanel();
            this.groupPanel1.CanvasColor = SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.groupPanel1.Dock = DockStyle.Fill;
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Style.BackColor = Color.FromArgb(239, 239, 239);
            this.groupPanel1.Style.BackColor2 = Color.FromArgb(239, 239, 239);
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = eCornerType.Rounded;
            this.groupPanel1.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.Controls.Add(this.groupPanel1);
            this.Size = new Size(477, 466);
        }

        /// <summary>Naam van de audioleverancier.</summary>
        public string Titel { get; set; }

        public FormJob FormJobObject
        {
            get { return ((IUserControlJobSettingsInput)this).FormJobObject; }
            set { ((IUserControlJobSettingsInput)this).FormJobObject = value; }
        }

        public void SetControlsWithSection(JobSettings pJobSettings) => ((IUserControlJobSettingsInput)this).SetControlsWithSection(pJobSettings);

        public void InitControlsForNewJob() => ((IUserControlJobSettingsInput)this).InitControlsForNewJob();
    }
}
