namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    /// <summary>
    /// Kenmerk van het invoerscherm van een audioleverancier (bron sjabloon). Zo'n scherm is ook
    /// een UCBase en een IUserControlJobSettingsInput.
    /// </summary>
    public interface IUserControlSourceTemplate
    {
    }
}
