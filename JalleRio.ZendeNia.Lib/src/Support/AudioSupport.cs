namespace JalleRio.ZendeNia.Lib.Support
{
    /// <summary>
    /// Audio the library can read: MPEG audio and WAV, FLAC through the Bass FLAC plug-in.
    /// </summary>
    public static class AudioSupport
    {
        public static readonly string[] SUPPORTED_EXTENSIONS = { ".mp3", ".mp2", ".mp1", ".wav", ".flac" };
    }
}
