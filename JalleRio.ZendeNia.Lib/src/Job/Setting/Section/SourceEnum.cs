namespace JalleRio.ZendeNia.Lib.Job.Setting.Section
{
    /// <summary>
    /// Where a job gets its audio; NotSelected marks a job whose source has not been chosen yet.
    /// </summary>
    public enum SourceEnum
    {
        /// <summary>
        /// HTTP
        /// </summary>
        HTTP,
        /// <summary>
        /// FTP
        /// </summary>
        FTP,
        /// <summary>
        /// LocalNetwork
        /// </summary>
        LocalNetwork,
        /// <summary>
        /// XML
        /// </summary>
        XML,
        /// <summary>
        /// Template
        /// </summary>
        Template,
        /// <summary>
        /// not selected yet
        /// </summary>
        NotSelected
    }
}
