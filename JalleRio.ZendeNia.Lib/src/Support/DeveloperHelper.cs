using System.Diagnostics;

namespace JalleRio.ZendeNia.Lib.Support
{
    /// <summary>
    /// This class checks the running existence of the designer.
    /// </summary>
    public static class DeveloperHelper
    {
        /// <summary>
        /// Determines wether the designer is running. 
        /// </summary>
        public static bool IsDesign
        {
            get
            {
                // True when the hosting process is Visual Studio's devenv, for example when a form
                // is loaded in the Windows Forms designer.
                return Process.GetCurrentProcess().ProcessName == "devenv";
            }
        }
    }
}
