using System;
using JalleRio.ZendeNia.Lib.Job.ExecuteAutomatic.Professional;
using JalleRio.ZendeNia.Lib.Job.Execution;
using JalleRio.ZendeNia.Lib.Job.Setting;

namespace JalleRio.ZendeNia.Win32.Forms
{
    /// <summary>
    /// Hoofdvenster van de professional editie: iedere opdracht heeft een eigen aansturing
    /// (tijdschema, XML, ANWB/ANP, DAT bestanden); toont de licentiemeldingen.
    /// </summary>
    public class FormMainProfessional : FormMain
    {
        private readonly ExecuteAutomaticProfessional _automatic;

        public FormMainProfessional() : this(new ExecuteAutomaticProfessional())
        {
        }

        private FormMainProfessional(ExecuteAutomaticProfessional automatic) : base(automatic)
        {
            _automatic = automatic;
            _automatic.ExecuteJobDatEvent += (sender, job, datFile) => RunOnUI(() => RunJob(job, Guid.Empty, datFile, StartTrigger.Automatic));
        }

        /// <summary>
        /// Called by the licence check from a timer thread: an empty message clears the warning,
        /// stop ends the program without the close question.
        /// </summary>
        public void LicenseMessage(string pLicenseMessage, bool pStopProgram)
        {
            RunOnUI(() =>
            {
                StatusLabel.Text = pLicenseMessage;
                if (pStopProgram)
                {
                    CloseWithoutQuestion();
                }
            });
        }

        protected override void JobChanged(JobSettings job, bool removed)
        {
            if (removed)
            {
                _automatic.Remove(job);
            }
            else
            {
                _automatic.AddJobAndRun(job);
            }
            // The jobs left run automatically; with none left, StartAutomatic finds nothing to start and says so.
            if (JobAdmin.DefaultInstance.GetAvailableJobs().Count == 0)
            {
                StartAutomatic();
            }
            else
            {
                ShowAutomatic(true);
            }
        }

        protected override void AutomaticRunEnded(JobSettings job)
        {
            _automatic.Start(job);
        }

        protected override void StopAutomatic()
        {
            _automatic.StopImmedialty();
        }
    }
}
