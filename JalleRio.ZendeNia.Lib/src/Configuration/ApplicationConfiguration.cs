using System;
using System.IO;
using System.Reflection;
using JalleRio.ZendeNia.Lib.General.Enums;

namespace JalleRio.ZendeNia.Lib.Configuration
{
    /// <summary>
    /// Settings of the running application. The launcher sets the edition, folders and FTP/job
    /// settings at start-up; the licence fields are only filled by the licence check.
    /// </summary>
    public static class ApplicationConfiguration
    {
        private static readonly Version _version = Assembly.GetExecutingAssembly().GetName().Version;
        private static readonly string _localDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ZendeNiaTool");

        public static string ApplicationName => "PELLAREL AudioDownload Tool";

        /// <summary>
        /// Also the root element of job files and the suffix of log files.
        /// </summary>
        public static string ApplicationNameShort => "ZendeNiaTool";

        /// <summary>
        /// SMS originator: at most 11 characters.
        /// </summary>
        public static string ApplicationNameShortSMS => "ZendeNia";

        /// <summary>
        /// Major.minor.build; saved in job files, which are only loaded when it starts with "6.2".
        /// </summary>
        public static string Version => string.Format("{0}.{1}.{2}", _version.Major, _version.Minor, _version.Build);

        public static string VersionDescription => Version;

        public static string VersionDescriptionWithRevision => _version.ToString();

        public static EditionsEnum RunningEdition { get; set; } = EditionsEnum.Freeware;

        /// <summary>
        /// This build is no beta.
        /// </summary>
        public static bool IsBeta => false;

        public static DateTime IsBetaEndTime => DateTime.MinValue;

        public static string ProductID { get; set; } = string.Empty;

        /// <summary>
        /// Licence state, set by the licence check of the Professional edition.
        /// </summary>
        public static class License
        {
            [Flags]
            public enum FeatureOptions
            {
                None = 0,
                AudioDesignBeforeLatestItemAdvancedOptionsEnabled = 1
            }

            public static bool IsTrial { get; set; }
            public static bool LicenseEnd { get; set; }
            public static bool DisabledKey { get; set; }
            public static DateTime EndLicenseDate { get; set; }
            public static FeatureOptions FeatureSetting { get; set; }
            public static string LicenseName { get; } = string.Empty;
            public static string LicenseCompany { get; } = string.Empty;
        }

        public static bool DATFilesSupportEnabled { get; set; }

        public static int MaxJobsByFreeware => 3;

        public static string JobFileExtensie => ".job";

        public static bool LogFilesEnable => true;

        public static string JobsDirectory { get; set; } = Path.Combine(_localDirectory, "Jobs");

        public static string TemporaryDirectory { get; set; } = Path.Combine(Path.GetTempPath(), "ZendeNiaTool");

        public static string LogFilesDirectory { get; set; } = Path.Combine(_localDirectory, "Logfiles");

        public static string CacheDirectory => Path.Combine(_localDirectory, "Cache");

        public static string XmlDataDocumentDirectory { get; set; } = Path.Combine(_localDirectory, "XmlData");

        /// <summary>
        /// The host key each SFTP server showed at its first connection, one "host:port key" line a server.
        /// </summary>
        public static string KnownHostsFile { get; set; } = Path.Combine(_localDirectory, "known_hosts");

        /// <summary>
        /// Null: the FTP library's default (AutoPassive).
        /// </summary>
        public static System.Net.FtpClient.FtpDataConnectionType? FTPMode { get; set; }

        public static bool FTPServerWakeupIntervalEnabled { get; set; }

        public static bool FTPLogEnabled { get; set; }

        public static TimeSpan FTPTimeout { get; set; } = TimeSpan.FromSeconds(30);

        public static TimeSpan TimeOutExecuteJob { get; set; } = TimeSpan.FromMinutes(30);

        /// <summary>
        /// 0..4; 2 leaves the encoder thread's priority alone.
        /// </summary>
        public static int LAMEPriority { get; set; } = 2;

        public static int FileCopyBuffer => 64 * 1024;
    }
}
