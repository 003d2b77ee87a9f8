namespace JalleRio.ZendeNia.Lib.AudioLib.Mix.Enums
{
    /// <summary>
    /// Defines the position in file of the news item.
    /// </summary>
    public enum MixNewsPositions
    {
        /// <summary>
        /// At the begin of the file
        /// </summary>
        Opener,
        /// <summary>
        /// After the 'aankondiging' 
        /// </summary>
        AfterAankondiging,
        /// <summary>
        /// During 'aankondiging' and before 'afkondiging'
        /// </summary>
        Background,
        /// <summary>
        /// Between the news items
        /// </summary>
        BetweenNewsItems,
        /// <summary>
        /// Before the latest news item
        /// </summary>
        BeforeLatestNewsItem,
        /// <summary>
        /// Before the 'afkondiging'
        /// </summary>
        BeforeAfkondiging,
        /// <summary>
        /// At the end of the file.
        /// </summary>
        Closer
    }
}
