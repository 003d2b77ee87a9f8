namespace Professional
{
    /// <summary>
    /// Licence message from LicenseControl; an empty message clears the warning and StopProgram
    /// true ends the program.
    /// </summary>
    public delegate void LicenseMessageDelegate(object sender, string ErrorMessage, bool StopProgram);
}
