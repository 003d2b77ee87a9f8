/*
 * Shows a fixed welcome text that tells the user to pick a part of the job from the menu on the
 * left.
 */
namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    /// <summary>
    /// Welkomstscherm van FormJob.
    /// </summary>
    public class UCFunctionWelcome : UCFunctionInfo
    {
        public UCFunctionWelcome()
            : base("Opdracht",
                  "<b>Welkom</b><br/><br/>Kies links in het menu een onderdeel van de opdracht om het in te stellen.", false)
        {
        }
    }
}
