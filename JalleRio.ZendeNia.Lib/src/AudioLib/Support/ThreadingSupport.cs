/*
 * Maps the configured LAMEPriority value to the calling thread's priority around an encode.
 * SetThreadPriority raises or lowers the priority before the work and ResetThreadPriority sets it
 * back to Normal afterwards, so the two are called as a pair on the same thread.
 */
using JalleRio.ZendeNia.Lib.Configuration;
using Un4seen.Bass.Misc;

namespace JalleRio.ZendeNia.Lib.AudioLib.Support
{
    public class ThreadingSupport
    {
        public static void SetThreadPriority(BaseEncoder pBaseEncoder)
        {
            // Only an EncoderWAV with a priority other than 2 is changed, because 2 stands for
            // Normal. Values outside 0 to 4 match no branch and leave the priority as it is.
            if((pBaseEncoder.GetType() == typeof(EncoderWAV)) && (ApplicationConfiguration.LAMEPriority != 2))
            {
                if(ApplicationConfiguration.LAMEPriority == 0)
                {
                    System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.Lowest;
                }
                else if(ApplicationConfiguration.LAMEPriority == 1)
                {
                    System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.BelowNormal;
                }
                else if(ApplicationConfiguration.LAMEPriority == 3)
                {
                    System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.AboveNormal;
                }
                else if(ApplicationConfiguration.LAMEPriority == 4)
                {
                    System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.Highest;
                }
            }
        }

        public static void ResetThreadPriority(BaseEncoder pBaseEncoder)
        {
            // Uses the same test as SetThreadPriority, so a thread whose priority was never
            // changed is not touched here.
            if((pBaseEncoder.GetType() == typeof(EncoderWAV)) && (ApplicationConfiguration.LAMEPriority != 2))
            {
                // normal is default
                System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.Normal;
            }
        }
    }
}
