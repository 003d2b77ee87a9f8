namespace JalleRio.ZendeNia.Lib.Job.Setting.Section
{
    /// <summary>
    /// FTP Host rkind choosen.
    /// </summary>
    public enum FTPTypeEnum
    {
        /// <summary>
        /// By host and user name
        /// </summary>
        ByHost,
        /// <summary>
        /// As rfc1738
        /// </summary>
        Rfc1738
    }
}
