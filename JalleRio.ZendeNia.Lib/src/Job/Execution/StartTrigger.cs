/*
 * Tells whether a job run was started automatically or manually.
 */
namespace JalleRio.ZendeNia.Lib.Job.Execution
{
    public enum StartTrigger
    {
        Automatic,
        Manual
    }
}
