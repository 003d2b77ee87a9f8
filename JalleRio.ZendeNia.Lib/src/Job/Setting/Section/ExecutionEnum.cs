namespace JalleRio.ZendeNia.Lib.Job.Setting.Section
{
    /// <summary>
    /// Defines the Execution types
    /// </summary>
    public enum ExecutionEnum
    {
        /// <summary>
        /// Manual
        /// </summary>
        Manual,
        /// <summary>
        /// XML update.
        /// </summary>
        XmlUpdate,
        /// <summary>
        /// The timeschema
        /// </summary>
        Timeschema,
        /// <summary>
        /// The anwb
        /// </summary>
        ANWB,
        /// <summary>
        /// news item index
        /// </summary>
        ANP,
        /// <summary>
        /// The dat files.
        /// </summary>
        DATFiles,
        /// <summary>
        /// Not selected next step does not complete
        /// </summary>
        NotSelected
    }
}
