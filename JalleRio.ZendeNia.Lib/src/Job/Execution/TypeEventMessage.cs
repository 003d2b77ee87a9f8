/*
 * Event message kinds, each a distinct bit, so one value can combine several kinds.
 */
using System;

namespace JalleRio.ZendeNia.Lib.Job.Execution
{
    [Flags]
    public enum TypeEventMessage
    {
        DisplayEvent = 1,
        Error = 2,
        WaitingTime = 4,
        DiagnosticMessage = 8,
        Warning = 16
    }
}
