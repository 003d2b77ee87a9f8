using System.ComponentModel;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace JalleRio.ZendeNia.Win32.Forms.Jobs.SourceTemplates
{

    partial class FormGetDataFromServicesPoint
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            circularProgress1 = new CircularProgress();
            labelX1 = new LabelX();
            panelEx1 = new PanelEx();
            panelEx1.SuspendLayout();
            SuspendLayout();
            // 
            // circularProgress1
            // 
            circularProgress1.BackgroundStyle.Class = "";
            circularProgress1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            circularProgress1.Location = new System.Drawing.Point(9, 12);
            circularProgress1.Name = "circularProgress1";
            circularProgress1.Size = new System.Drawing.Size(56, 34);
            circularProgress1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            circularProgress1.TabIndex = 0;
            circularProgress1.TabStop = false;
            // 
            // labelX1
            // 
            labelX1.BackgroundStyle.Class = "";
            labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX1.Location = new System.Drawing.Point(71, 17);
            labelX1.Name = "labelX1";
            labelX1.Size = new System.Drawing.Size(104, 23);
            labelX1.TabIndex = 1;
            labelX1.Text = "Even geduld...";
            // 
            // panelEx1
            // 
            panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panelEx1.Controls.Add(circularProgress1);
            panelEx1.Controls.Add(labelX1);
            panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            panelEx1.Location = new System.Drawing.Point(0, 0);
            panelEx1.Name = "panelEx1";
            panelEx1.Size = new System.Drawing.Size(178, 60);
            panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelEx1.Style.GradientAngle = 90;
            panelEx1.TabIndex = 2;
            // 
            // FormGetDataFromServicesPoint
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            ClientSize = new System.Drawing.Size(178, 60);
            this.Controls.Add(panelEx1);
            this.DoubleBuffered = true;
            EnableGlass = false;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            this.Name = "FormGetDataFromServicesPoint";
            ShowIcon = false;
            ShowInTaskbar = false;
            panelEx1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private CircularProgress circularProgress1;
        private LabelX labelX1;
        private PanelEx panelEx1;
    }
}
