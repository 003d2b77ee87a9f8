using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using System.Collections.Generic;

namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    /// <summary>
    /// Een invoerscherm van een opdracht (FormJob en de wizard): leest en schrijft zijn eigen
    /// sectie(s) van de JobSettings.
    /// </summary>
    public interface IUserControlJobSettingsInput
    {
        /// <summary>Initialiseer de controls voor een nieuwe opdracht.</summary>
        void InitControlsForNewJob();

        /// <summary>Toon de gegevens van de opdracht.</summary>
        void SetControlsWithSection(JobSettings pJobSettings);

        /// <summary>Toon de gegevens van de gegeven secties (sjabloon gegevens).</summary>
        void SetControlsWithSection(ISection[] pSection);

        /// <summary>Schrijf de invoer naar de opdracht.</summary>
        void GetSectionData(ref JobSettings pJobSettings);

        /// <summary>Verberg de controls met deze namen.</summary>
        void HideControls(string[] pControlsToHide);

        /// <summary>Wijzig de teksten van de controls met deze namen.</summary>
        void ChangeLabels(Dictionary<string, string> pChangeLabels);

        /// <summary>Het formulier dat dit scherm toont.</summary>
        FormJob FormJobObject { get; set; }
    }
}
