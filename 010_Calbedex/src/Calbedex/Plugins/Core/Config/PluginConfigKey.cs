namespace Calbedex.Plugins.Core.Config
{
    /// <summary>
    /// Values are explicit; reorder names only together with their numbers.
    /// </summary>
    internal enum PluginConfigKey
    {
        EnableSDS = 0,
        EnableIFCExport = 1,
        EnableLiveLogging = 2,
        PurePdfState = 3,
        EnableMatomo = 4,
        MatomoSampleRate = 5,
        MatomoAnalyticsUrl = 6,
        MatomoAnalyticsResourceUrl = 7,
        MatomoSiteId = 8,
        UseNewUpload = 9
    }
}
