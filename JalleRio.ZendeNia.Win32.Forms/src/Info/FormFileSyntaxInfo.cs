/*
 * Fills a fixed table of file name codes, showing each one with its description and the result of
 * passing that code alone to GeneralFunctions.FormatName. Each call uses the given job
 * description, the sample source name "nieuws.mp3" and the current time. One timestamp, taken
 * before the loop, is shared by every row and by the combined example in the label, so all
 * examples show the same moment.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using JalleRio.ZendeNia.Lib.Job.Execution;

namespace JalleRio.ZendeNia.Win32.Forms.Info
{
    /// <summary>
    /// Uitleg van de codes die in bestandsnamen worden vervangen, met voorbeelden voor deze opdracht
    /// op het huidige tijdstip.
    /// </summary>
    public class FormFileSyntaxInfo : Office2007Form
    {
        /// <summary>
        /// Each row is {code, description}. The constructor passes column 0 to FormatName as the
        /// pattern and shows column 1 as text, so a new code needs only a new row here.
        /// </summary>
        private static readonly string[,] Codes =
        {
            { "%opdracht%", "Naam van de opdracht" },
            { "%bestandsnaam%", "Naam van het bronbestand zonder extensie" },
            { "%hh%", "Uur (2 cijfers)" },
            { "%hh:1%", "Uur (zonder voorloopnul)" },
            { "%hh+1%", "Volgend uur (2 cijfers)" },
            { "%hh:1+1%", "Volgend uur (zonder voorloopnul)" },
            { "%mi%", "Minuut (2 cijfers)" },
            { "%dd%", "Dag (2 cijfers)" },
            { "%dd:1%", "Dag (zonder voorloopnul)" },
            { "%mm%", "Maand (2 cijfers)" },
            { "%mm:1%", "Maand (zonder voorloopnul)" },
            { "%jjjj%", "Jaar (4 cijfers)" },
            { "%jjjj:2%", "Jaar (2 cijfers)" },
            { "%ddmmjjjj%", "Datum als ddmmjjjj" },
            { "%wk%", "Weeknummer (2 cijfers)" },
            { "%dw%", "Naam van de dag" },
            { "%dw:1%", "Verkorte naam van de dag" },
            { "%dw:n%", "Dag van de week als cijfer (zondag = 0)" },
            { "%cp%", "Naam van deze computer" },
            { "%hh:setnexthour=1%", "Met ':setnexthour=1' in een code gelden alle codes voor het volgende uur" }
        };

        private ListView ListViewCodes;
        private LabelX labelX1;
        private ButtonX ButtonClose;

        public FormFileSyntaxInfo(string jobDescription)
        {
            InitializeComponent();

            // Read once, so an hour or minute that rolls over while the rows are built cannot make
            // rows disagree with each other or with the label.
            DateTime now = DateTime.Now;
            for (int i = 0; i < Codes.GetLength(0); i++)
            {
                ListViewItem item = new ListViewItem(Codes[i, 0]);
                item.SubItems.Add(Codes[i, 1]);
                // The third column treats the code itself as the whole file name pattern, expanded
                // with the same job description, sample name and time as every other row.
                item.SubItems.Add(GeneralFunctions.FormatName(jobDescription, "nieuws.mp3", Codes[i, 0], now));
                ListViewCodes.Items.Add(item);
            }
            // Several codes are combined into one pattern and expanded with the same arguments as
            // the rows, so the label matches the table.
            labelX1.Text = string.Format("Voorbeeld: '%opdracht%_%jjjj%%mm%%dd%_%hh%%mi%.mp3' wordt nu '{0}'.",
                GeneralFunctions.FormatName(jobDescription, "nieuws.mp3", "%opdracht%_%jjjj%%mm%%dd%_%hh%%mi%.mp3", now));
        }

        private void InitializeComponent()
        {
            this.ListViewCodes = new ListView();
            this.labelX1 = new LabelX();
            this.ButtonClose = new ButtonX();
            this.SuspendLayout();
            // ListViewCodes
            this.ListViewCodes.Columns.Add("Code", 130);
            this.ListViewCodes.Columns.Add("Betekenis", 300);
            this.ListViewCodes.Columns.Add("Voorbeeld", 150);
            this.ListViewCodes.FullRowSelect = true;
            this.ListViewCodes.Location = new System.Drawing.Point(12, 12);
            this.ListViewCodes.Name = "ListViewCodes";
            this.ListViewCodes.Size = new System.Drawing.Size(600, 330);
            this.ListViewCodes.View = View.Details;
            // labelX1
            this.labelX1.Location = new System.Drawing.Point(12, 348);
            this.labelX1.Size = new System.Drawing.Size(600, 36);
            this.labelX1.WordWrap = true;
            // ButtonClose
            this.ButtonClose.DialogResult = DialogResult.Cancel;
            this.ButtonClose.Location = new System.Drawing.Point(537, 390);
            this.ButtonClose.Name = "ButtonClose";
            this.ButtonClose.Size = new System.Drawing.Size(75, 23);
            this.ButtonClose.Text = "Sluiten";
            this.ButtonClose.Click += (sender, e) => Close();
            // FormFileSyntaxInfo
            this.CancelButton = this.ButtonClose;
            this.ClientSize = new System.Drawing.Size(624, 425);
            this.Controls.Add(this.ListViewCodes);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.ButtonClose);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFileSyntaxInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Codes in bestandsnamen";
            this.ResumeLayout(false);
        }
    }
}
