namespace JalleRio.ZendeNia.Lib.AudioLib.Mix.Data
{
    /// <summary>
    /// Class containing information about AudioItemData
    /// </summary>
    internal class AudioItem
    {
        private int _bassHandlr;
        private NewsSplit.NewsSplit.AudioItemData _audioitem;

        /// <summary>
        /// Creates an instance of the AudioItem class/
        /// </summary>
        public AudioItem(NewsSplit.NewsSplit.AudioItemData pAudioItem)
        {
            // The item data is held as given and is read on every property access, so later
            // changes to it show through.
            _audioitem = pAudioItem;
        }

        /// <summary>
        /// The Bass handle of the stream
        /// </summary>
        public int BassHandlr
        {
            get => _bassHandlr;
            set => _bassHandlr = value;
        }

        /// <summary>
        /// Gets the filename of the file to play
        /// </summary>
        public string Filename { get => _audioitem.Filename; }

        /// <summary>
        /// Gets the start time of the item in the original file
        /// </summary>
        public double GetStartPositionInOriginalAudiofile => _audioitem.MillisecondsStartInOriginalFile.TotalMilliseconds;

        /// <summary>
        /// Gets the end time of the item in the original file
        /// </summary>
        public double GetEndtPositionInOriginalAudiofile => _audioitem.MillisecondsEndInOriginalFile.TotalMilliseconds;

        /// <summary>
        /// Length of the item in milliseconds, end minus start in the original file; for example
        /// 5000 to 12500 gives 7500. Nothing here checks that end follows start, so the result can
        /// be negative.
        /// </summary>
        public double Duration => GetEndtPositionInOriginalAudiofile - GetStartPositionInOriginalAudiofile;
    }
}
