/*
 * Reads analytics settings from ConfigStore: one static call reports whether Matomo is enabled,
 * and another copies the URL, site id, resource URL and sample rate into a new instance.
 */
using System;

namespace Calbedex.Plugins.Core.Config
{
    internal class MatomoConfig
    {
        public String MatomoAnalyticsUrl;

        public String MatomoAnalyticsSiteId;

        public String MatomoAnalyticsResourceUrl;

        public Double MatomoAnalyticsSampleRate;

        public static bool IsMatomoEnabled()
        {
            return ConfigStore.GetBooleanValue(PluginConfigKey.EnableMatomo);
        }

        /// <summary>
        /// Builds a fresh instance on every call and does not consult the enable flag, so a caller
        /// can get filled-in values even when the feature is off.
        /// </summary>
        public static MatomoConfig GetMatomoConfig()
        {
            MatomoConfig matomoConfig = new MatomoConfig();
            matomoConfig.MatomoAnalyticsUrl = ConfigStore.GetStringValue(PluginConfigKey.MatomoAnalyticsUrl);
            matomoConfig.MatomoAnalyticsSiteId = ConfigStore.GetStringValue(PluginConfigKey.MatomoSiteId);
            matomoConfig.MatomoAnalyticsResourceUrl = ConfigStore.GetStringValue(PluginConfigKey.MatomoAnalyticsResourceUrl);
            matomoConfig.MatomoAnalyticsSampleRate = ConfigStore.GetDoubleValue(PluginConfigKey.MatomoSampleRate);
            return matomoConfig;
        }
    }
}
