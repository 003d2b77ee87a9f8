using JalleRio.ZendeNia.Lib.Job.ExecuteAutomatic.Freeware;

namespace JalleRio.ZendeNia.Win32.Forms
{
    /// <summary>
    /// Hoofdvenster van de freeware editie: opdrachten volgens tijdschema.
    /// </summary>
    public class FormMainFreeware : FormMain
    {
        public FormMainFreeware() : base(new ExecuteAutomaticFreeware())
        {
        }
    }
}
