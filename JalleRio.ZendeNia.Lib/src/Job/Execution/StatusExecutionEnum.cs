namespace JalleRio.ZendeNia.Lib.Job.Execution
{
    /// <summary>
    /// Validation execution status
    /// </summary>
    public enum StatusExecutionEnum
    {
        /// <summary>
        /// unknown status, undefined
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Cannot run the job
        /// </summary>
        CannotRun,

        /// <summary>
        /// Wait for next time schema.
        /// </summary>
        WaitToStart,

        /// <summary>
        /// Job is busy.
        /// </summary>
        Busy,

        /// <summary>
        /// Job is in finish without error.
        /// </summary>
        FinishedWithoutError,

        /// <summary>
        /// Job is in finish with error.
        /// </summary>
        FinishedWithError,

        /// <summary>
        /// Maximal duration reached, not ready by TimeToStart + Duration
        /// </summary>
        MaxDurationReached,

        /// <summary>
        /// Process is cancelled because another process is running (during metronome startup).
        /// </summary>
        Cancelled,

        /// <summary>
        /// Job is in finish but not done.
        /// </summary>
        FinishedButNotDone
    }
}
