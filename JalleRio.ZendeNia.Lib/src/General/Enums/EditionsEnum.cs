namespace JalleRio.ZendeNia.Lib.General.Enums
{
    /// <summary>
    /// Defines the PELLARELAnwbDownload software editions.
    /// </summary>
    public enum EditionsEnum
    {
        /// <summary>
        /// Freeware edition
        /// </summary>
        Freeware = 0,
        /// <summary>
        /// Professioanl edition
        /// </summary>
        Professional = 1
    }
}
