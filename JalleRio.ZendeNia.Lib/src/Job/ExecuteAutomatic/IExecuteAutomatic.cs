using System;

using JalleRio.ZendeNia.Lib.Job.Setting;

namespace JalleRio.ZendeNia.Lib.Job.ExecuteAutomatic
{
    /// <summary>
    /// Raised to run a job; the Guid identifies the distribution to process.
    /// </summary>
    public delegate void ExecuteJobDelegate(object sender, JobSettings JobToExecute, System.Guid distributionAnpId);

    /// <summary>
    /// Raised to run a job from the named DAT file.
    /// </summary>
    public delegate void ExecuteJobDatDelegate(object sender, JobSettings JobToExecute, string datFile);

    /// <summary>
    /// Reports whether a job has started (true) or stopped (false) being busy.
    /// </summary>
    public delegate void JobIsBusyDelegate(object sender, JobSettings JobToExecute, bool pIsBusy);

    /// <summary>
    /// Interface for the Service to Monitor the automatic execution of jobs.
    /// </summary>
    public interface IExecuteAutomatic
    {
        #region Events
        /// <summary>
        /// Executes the job event.
        /// </summary>
        event ExecuteJobDelegate ExecuteJobEvent;
        /// <summary>
        /// Waitings the event message job event.
        /// </summary>
        event EventMessageDelegate WaitingEventMessageJobEvent;

        /// <summary>
        /// Occurs when [job is busy event].
        /// </summary>
        event JobIsBusyDelegate JobIsBusyEvent;
        #endregion

        #region Methods
        /// <summary>
        /// Starts this instance.
        /// </summary>
        /// <returns></returns>
        bool Start();
        /// <summary>
        /// Stops this instance.
        /// </summary>
        void Stop();
        #endregion

        #region Properties

        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <value>
        /// The error message.
        /// </value>
        string ErrorMessage { get; }
        #endregion
    }
}
