/*
 * Carries a job execution and its outcome to the email queue, which picks the subject and body
 * from Success.
 */
using JalleRio.ZendeNia.Lib.Job.Execution;

namespace JalleRio.ZendeNia.Lib.Email.Data
{
    public class EmailSendData
    {
        public bool Success { get; set; }
        public JobExecution JobExecutionObject { get; set; }
    }
}
