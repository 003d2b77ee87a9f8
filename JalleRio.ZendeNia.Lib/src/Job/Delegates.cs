namespace JalleRio.ZendeNia.Lib.Job
{
    using JalleRio.ZendeNia.Lib.Job.Setting;
    using JalleRio.ZendeNia.Lib.Job.Execution;

    /// <summary>
    /// The event handler for Job event messages
    /// </summary>
    /// <param name="sender">the sender</param>
    /// <param name="Job">The job</param>
    /// <param name="TypeMessage">Type of message</param>
    /// <param name="EventMessage">The message.</param>
    public delegate void EventMessageDelegate(object sender, JobSettings Job, TypeEventMessage TypeMessage, string EventMessage);
}
