using System;
using JalleRio.ZendeNia.Lib.Job.Execution;
using JalleRio.ZendeNia.Lib.Job.Setting;

namespace JalleRio.ZendeNia.Lib.Interfaces
{
    /// <summary>
    /// Interface for Source templates
    /// </summary>
    interface ISourceTemplate : IDisposable
    {
        #region Events

        /// <summary>
        /// Occurs when Event messages coming from the source template (from Dispose).
        /// </summary>
        event Job.Execution.ExecuteComponent.EventMessageFromExecutingCompDelegate EventMessages;

        #endregion

        #region Public Methods

        /// <summary>
        /// Executes the source template.
        /// </summary>
        /// <param name="pJobSettings">The composition of a job.</param>
        /// <param name="pJobExecuteData">The job execution information.</param>
        void Execute(JobSettings pJobSettings, JobExecutionData pJobExecuteData);

        /// <summary>
        /// Cancels this instance.
        /// </summary>
        void Cancel();
        #endregion
    }
}
