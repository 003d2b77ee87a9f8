/*
 * Wraps a platform distribution for display by copying its name and client file name. ToString
 * shows TextToShow, which the constructor leaves unset, so the caller must assign it.
 */
using JalleRio.ZendeNia.Lib.Job.Execution.Sources.Data;

namespace JalleRio.ZendeNia.Win32.Forms.Jobs.Support
{
    internal class ANPPlatformDistributionViewModel
    {
        public ANPPlatformDistributionViewModel(ANPPlatformDistibution distribution)
        {
            Name = distribution.Name;
            ClientName = distribution.ClientFilename;
        }
        public string Name { get; set; }
        public string ClientName { get; set; }

        public string TextToShow { get; set; }

        public override string ToString()
        {
            return TextToShow;
        }
    }
}
