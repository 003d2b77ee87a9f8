namespace JalleRio.ZendeNia.Lib.Job.Setting.Section
{
    /// <summary>
    /// Defines the typpe of design mode.
    /// </summary>
    public enum AudioDesignMode
    {
        /// <summary>
        /// Do not use audio design utitilties
        /// </summary>
        DoNotDesign,
        /// <summary>
        /// Only split the audio items (indexize).
        /// </summary>
        SplitAudioItems,
        /// <summary>
        /// Design the audio with mixing and latest news item
        /// </summary>
        DesignAudio
    }
}
