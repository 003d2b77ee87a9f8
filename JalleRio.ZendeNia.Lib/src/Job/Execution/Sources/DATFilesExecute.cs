/*
 * Handles DAT file sources without any state of its own. Execute hands the settings and execution
 * data to the shared DATFilesProcess.DefaulRunningInstance, Cancel does nothing, and Dispose only
 * marks the instance as disposed. The constructor ignores its settings argument, and EventMessages
 * is never raised here.
 */
using System;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.General.Enums;
using JalleRio.ZendeNia.Lib.Interfaces;
using JalleRio.ZendeNia.Lib.Job.Execution.ExecuteComponent;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;

namespace JalleRio.ZendeNia.Lib.Job.Execution.Sources
{
    public class DATFilesExecute : ISourceTemplate, IDisposable
    {

        public DATFilesExecute(JobSettings pJobSettings)
        {

        }

        public event ExecuteComponent.EventMessageFromExecutingCompDelegate EventMessages;

        public void Execute(JobSettings pJobSettings, JobExecutionData pJobExecuteData)
        {
            DATFilesProcess.DefaulRunningInstance.Execute(pJobSettings, pJobExecuteData);
        }

        public void Cancel()
        {
            // nothing to cancel.
        }

        #region IDisposable Members

        private bool _isDisposed;

        public void Dispose()
        {
            if (!_isDisposed)
            {
                _isDisposed = true;
            }
        }
        #endregion
    }
}
