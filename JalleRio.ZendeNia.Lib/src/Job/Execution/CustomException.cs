using System;

namespace JalleRio.ZendeNia.Lib.Job.Execution
{
    /// <summary>
    /// Class CancelExecption. For error handling
    /// </summary>
    public class CancelExecption : Exception
    {
        /// <summary>
        /// Carries no message; the exception type alone signals that execution was cancelled.
        /// </summary>
        public CancelExecption()
        {

        }
    }

    /// <summary>
    /// ExecuteComponentException. For error handling
    /// </summary>
    public class ExecuteComponentException : System.Exception
    {
        /// <summary>
        /// Create instance of ExecuteComponentException
        /// </summary>
        public ExecuteComponentException()
        {

        }

        /// <summary>
        /// Create an instance of ExecuteComponentException with message
        /// </summary>
        /// <param name="Message">The message of the exception</param>
        public ExecuteComponentException(string Message): base(Message)
        {

        }
    }
}
