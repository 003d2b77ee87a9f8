namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    /// <summary>
    /// Wanneer uitvoeren bij bron ANP: de leverancier stuurt de opdracht aan. Uitleg.
    /// </summary>
    public class UCFunctionTimeSchemaANP : UCFunctionInfo
    {
        public UCFunctionTimeSchemaANP()
            : base("Wanneer uitvoeren: ANP",
                  "<b>Aansturing door ANP</b><br/><br/>De opdracht wordt automatisch uitgevoerd zodra het ANP een nieuw bulletin beschikbaar stelt.<br/><br/>Een tijdschema is daarom niet nodig.", false)
        {
        }
    }
}
