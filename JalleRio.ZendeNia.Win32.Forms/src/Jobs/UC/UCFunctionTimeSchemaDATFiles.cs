namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    /// <summary>
    /// Wanneer uitvoeren bij bron DAT bestanden: een nieuw DAT bestand stuurt de opdracht aan. Uitleg.
    /// </summary>
    public class UCFunctionTimeSchemaDATFiles : UCFunctionInfo
    {
        public UCFunctionTimeSchemaDATFiles()
            : base("Wanneer uitvoeren: DAT bestanden",
                  "<b>Aansturing door DAT bestanden</b><br/><br/>De opdracht wordt automatisch uitgevoerd zodra er een nieuw DAT bestand in de DAT map van het gekozen profiel komt.<br/><br/>" +
                  "De DAT map van een profiel stelt u in via Instellingen, tabblad DAT bestanden.", false)
        {
        }
    }
}
