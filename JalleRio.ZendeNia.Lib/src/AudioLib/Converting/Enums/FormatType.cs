namespace JalleRio.ZendeNia.Lib.AudioLib.Converting.Enums
{
    /// <summary>
    /// Defines the type of audio file.
    /// </summary>
    public enum FormatType
    {
        /// <summary>
        /// Auto recognise
        /// </summary>
        Auto,
        /// <summary>
        /// Windows Wave file
        /// </summary>
        WAV,
        /// <summary>
        /// MPEG-3 file
        /// </summary>
        MP3
    }
}
