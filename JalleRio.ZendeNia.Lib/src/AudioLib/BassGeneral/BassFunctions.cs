/*
 * Reports the latest BASS error code as the text of its enum member name, so callers can compare
 * it with BASSError names.
 */
using Un4seen.Bass;

namespace JalleRio.ZendeNia.Lib.AudioLib.BassGeneral
{
    internal class BassFunctions
    {
        public static string BASSLatestError()
        {
            return Bass.BASS_ErrorGetCode().ToString();
        }
    }
}
