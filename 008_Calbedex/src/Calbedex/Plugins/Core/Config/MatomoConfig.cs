/*
 * Reads the analytics settings from the plugin configuration: IsMatomoEnabled checks one boolean
 * flag, and GetMatomoConfig builds an object holding the URL, site ID, resource URL and sample
 * rate.
 */
namespace Calbedex.Plugins.Core.Config
{
    internal class MatomoConfig
    {
        public string MatomoAnalyticsUrl;
        public string MatomoAnalyticsSiteId;
        public string MatomoAnalyticsResourceUrl;
        public double MatomoAnalyticsSampleRate;

        public static bool IsMatomoEnabled()
        {
            return PluginConfigReader.GetBooleanProperty(PluginConfigKey.EnableMatomo);
        }

        /// <summary>
        /// Every call reads all four values again and returns a new instance, so nothing is cached
        /// between calls.
        /// </summary>
        public static MatomoConfig GetMatomoConfig()
        {
            var config = new MatomoConfig();

            config.MatomoAnalyticsUrl = PluginConfigReader.GetTextProperty(PluginConfigKey.MatomoAnalyticsUrl);
            config.MatomoAnalyticsSiteId = PluginConfigReader.GetTextProperty(PluginConfigKey.MatomoSiteId);
            config.MatomoAnalyticsResourceUrl = PluginConfigReader.GetTextProperty(PluginConfigKey.MatomoAnalyticsResourceUrl);
            config.MatomoAnalyticsSampleRate = PluginConfigReader.GetNumericProperty(PluginConfigKey.MatomoSampleRate);

            return config;
        }
    }
}
