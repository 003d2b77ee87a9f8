/*
 * Declares callback signatures: one reports the outcome of sending an email, the other passes the
 * Guid of the next job to run.
 */
using System;
using JalleRio.ZendeNia.Lib.Email.Data;

namespace JalleRio.ZendeNia.Lib
{
    public delegate void EmailSendReportDelegate(object sender, EmailSendData SendDataObject, bool Success, string Error);

    public delegate void ExecuteNextJobDelegate(object sender, System.Guid pRunJob);
}
