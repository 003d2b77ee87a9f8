namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    /// <summary>
    /// Wanneer uitvoeren: bij een nieuw bronbestand (XML), in de freeware editie alleen uitleg.
    /// </summary>
    public class UCFunctionRunXmlFreeware : UCFunctionInfo
    {
        public UCFunctionRunXmlFreeware()
            : base("Wanneer uitvoeren: XML",
                  "<b>Uitvoeren bij een nieuw bronbestand</b><br/><br/>De opdracht wordt uitgevoerd zodra de XML bron een nieuw audiobestand aangeeft.<br/><br/>" +
                  "<font color='red'>Uitsluitend beschikbaar voor de professionele editie.</font>", true)
        {
        }
    }
}
