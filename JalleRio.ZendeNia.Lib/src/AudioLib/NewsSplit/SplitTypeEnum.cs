namespace JalleRio.ZendeNia.Lib.AudioLib.NewsSplit
{
    /// <summary>
    /// Defines the split type to use.
    /// </summary>
    public enum SplitTypeEnum
    {
        /// <summary>
        /// To split all chapter and create seperate news item files.
        /// </summary>
        SplitAll,
        /// <summary>
        /// To split the first chapter and make the rest the latest news item.
        /// </summary>
        SplitNoticeBan,
        /// <summary>
        /// To split only the latest news item.
        /// </summary>
        SplitLatestItem
    }
}
