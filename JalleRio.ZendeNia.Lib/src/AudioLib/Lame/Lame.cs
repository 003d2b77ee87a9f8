/*
 * Builds a LAME encoder for the given channel handle and adds a --priority option from the
 * application configuration unless the configured priority is 2.
 */
using JalleRio.ZendeNia.Lib.Configuration;
using Un4seen.Bass.Misc;

namespace JalleRio.ZendeNia.Lib.AudioLib.Lame
{
    public class Lame
    {
        public static EncoderLAME CreateLAME(int pChannel)
        {
            EncoderLAME lAME = new EncoderLAME(pChannel);
            if (ApplicationConfiguration.LAMEPriority != 2)
            {
                lAME.LAME_CustomOptions = string.Format("--priority {0}", ApplicationConfiguration.LAMEPriority.ToString());
            }
            return lAME;
        }
    }
}
