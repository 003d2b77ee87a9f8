namespace JalleRio.ZendeNia.Lib.AudioLib.Support
{
    class Constants
    {
        /// <summary>
        /// Sample rate passed to BASS_Init for the no-sound device that the audio steps use for decoding.
        /// </summary>
        public const int DefaultSampleRateBassInit = 44100;
    }
}
