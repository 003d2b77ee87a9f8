namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    /// <summary>
    /// Wanneer uitvoeren bij bron ANWB: de leverancier stuurt de opdracht aan. Uitleg.
    /// </summary>
    public class UCFunctionTimeSchemaANWB : UCFunctionInfo
    {
        public UCFunctionTimeSchemaANWB()
            : base("Wanneer uitvoeren: ANWB",
                  "<b>Aansturing door ANWB</b><br/><br/>De opdracht wordt automatisch uitgevoerd zodra de ANWB een nieuw bulletin beschikbaar stelt.<br/><br/>Een tijdschema is daarom niet nodig.", false)
        {
        }
    }
}
