/*
 * Turns the ANWB source screen into the ANP one: the constructor swaps the title, service, group
 * caption and two label texts, and GetSectionData lets the base fill the source section before
 * overwriting the template id and description with the ANP values.
 */
using JalleRio.ZendeNia.Lib.Job.Execution.Sources;
using JalleRio.ZendeNia.Lib.Job.Setting;
using System.Collections.Generic;

namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    /// <summary>
    /// Audioleverancier ANP: hetzelfde scherm als ANWB, met de ANP dienst en het ANP sjabloon.
    /// </summary>
    public class UCSourceTemplateANP : UCSourceTemplateANWB, IUserControlJobSettingsInput, IUserControlSourceTemplate
    {
        public UCSourceTemplateANP()
        {
            base.Titel = ANPPlatform.ANP_TEMPLATENAME;
            this.Service = ANPPlatform.Services.ANP;
            this.groupPanel1.Text = "Bron: ANP";
            StaticFunctionsUserControlInput.ChangeLabels(this.Controls, new Dictionary<string, string>
            {
                { "labelX10", "ANP Account" },
                { "labelX11", "<font color='red'>ANP is alleen mogelijk met de Professional editie.</font>" }
            });
        }

        public new void GetSectionData(ref JobSettings pJobSettings)
        {
            // Must run before the two assignments below, which overwrite the template id and
            // description; every other source setting written by the base is kept as it is.
            base.GetSectionData(ref pJobSettings);
            pJobSettings.SourceSection.TemplateId = ANPPlatform.ANP_TEMPLATEID;
            pJobSettings.SourceSection.TemplateDescription = ANPPlatform.ANP_TEMPLATENAME;
        }
    }
}
