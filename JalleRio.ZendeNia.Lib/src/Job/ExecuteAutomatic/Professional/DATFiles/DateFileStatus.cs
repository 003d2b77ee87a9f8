/*
 * Names the states a DAT file can be in, from reading and validation through to done or error.
 */
namespace JalleRio.ZendeNia.Lib.Job.ExecuteAutomatic.Professional.DATFiles
{
    public enum DateFileStatus
    {
        ReadAndValidateFile,
        ReadyForCreatingFile,
        ReadyForJobExecution,
        InError,
        DoneWithError,
        Done
    }
}
