using JalleRio.ZendeNia.Lib.Job.Setting;

namespace JalleRio.ZendeNia.Lib.Job.ExecuteAutomatic.Professional
{
    /// <summary>
    /// Contract for a service that drives automatic job execution. Stop and StopImmediatly are
    /// separate members, and Dispose is declared here directly rather than through IDisposable.
    /// </summary>
    public interface IJobExecuteHandler
    {
        /// <summary>
        /// Occurs when [execute job event].
        /// </summary>
        event ExecuteJobDelegate ExecuteJobEvent;
        /// <summary>
        /// Occurs when [waiting event message job event].
        /// </summary>
        event EventMessageDelegate WaitingEventMessageJobEvent;
        /// <summary>
        /// Occurs when [job is busy event].
        /// </summary>
        event JobIsBusyDelegate JobIsBusyEvent;

        /// <summary>
        /// Starts this instance.
        /// </summary>
        /// <returns></returns>
        bool Start();
        /// <summary>
        /// Stops this instance.
        /// </summary>
        void Stop();
        /// <summary>
        /// Stops the instant.
        /// </summary>
        void StopImmediatly();

        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <value>
        /// The error message.
        /// </value>
        string ErrorMessage { get; }

        /// <summary>
        /// Immediatly dispose of the service
        /// </summary>
        void Dispose();
    }
}
