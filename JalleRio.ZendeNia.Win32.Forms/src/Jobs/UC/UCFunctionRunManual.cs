namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    /// <summary>
    /// Wanneer uitvoeren: handmatig. Uitleg; de opdracht start alleen via het menu.
    /// </summary>
    public class UCFunctionRunManual : UCFunctionInfo
    {
        public UCFunctionRunManual()
            : base("Wanneer uitvoeren: handmatig",
                  "<b>Handmatig uitvoeren</b><br/><br/>De opdracht wordt niet automatisch uitgevoerd.<br/><br/>U start deze opdracht zelf via het menu van het hoofdscherm.", false)
        {
        }
    }
}
