namespace JalleRio.ZendeNia.Lib.Job.Execution
{
    /// <summary>
    /// Regisrers how it is ended
    /// </summary>
    public enum JobDoneStatus
    {
        /// <summary>
        /// Not known yes
        /// </summary>
        None = 0,

        /// <summary>
        /// Successfully done.
        /// </summary>
        Successfully,

        /// <summary>
        /// Successfully done with warning.
        /// </summary>
        SuccessfullyWithWarning,

        /// <summary>
        /// Marked as invalid.
        /// </summary>
        Invalid,

        /// <summary>
        /// Ended with one or more Error
        /// </summary>
        Error,

        /// <summary>
        /// Cancelled
        /// </summary>
        Cancelled,
        
        /// <summary>
        /// The timeout
        /// </summary>
        Timeout
    }
}
