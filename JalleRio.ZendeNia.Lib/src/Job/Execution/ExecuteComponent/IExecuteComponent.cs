namespace JalleRio.ZendeNia.Lib.Job.Execution.ExecuteComponent
{
    using JalleRio.ZendeNia.Lib.Job.Setting;
    /// <summary>
    /// Delegate EventMessageFromExecutingCompInterface
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="TypeMessage">Type of the message.</param>
    /// <param name="Message">The message.</param>
    public delegate void EventMessageFromExecutingCompDelegate(object sender, TypeEventMessage TypeMessage, string Message);


    /// <summary>
    /// Defines the interface component execute pattern
    /// </summary>
    public interface IExecuteComponent
    {
        /// <summary>
        /// Occurs when event messages from component comming.
        /// </summary>
        event EventMessageFromExecutingCompDelegate EventMessageFromComponentEvent;

        /// <summary>
        /// Executes the Job from jobsettings and job data settings from .DAT file.
        /// </summary>
        /// <param name="Jobsetting">The Job setting .</param>
        /// <param name="pJobExecuteData">The p job execute data.</param>
        void Execute(ref JobSettings Jobsetting, JobExecutionData pJobExecuteData);

        /// <summary>
        /// Cancels the execution.
        /// </summary>
        void Cancel();
    }
}
