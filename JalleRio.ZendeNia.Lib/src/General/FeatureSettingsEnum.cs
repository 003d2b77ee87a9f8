using JalleRio.ZendeNia.Lib.Configuration;

namespace JalleRio.ZendeNia.Lib.General
{
    /// <summary>
    /// Names of the licence feature flags as the forms use them.
    /// </summary>
    public static class FeatureSettingsEnum
    {
        public const ApplicationConfiguration.License.FeatureOptions Broadcaster = ApplicationConfiguration.License.FeatureOptions.AudioDesignBeforeLatestItemAdvancedOptionsEnabled;
    }
}
