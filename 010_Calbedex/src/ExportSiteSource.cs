/// <summary>
/// The site server connection the exporter (NavisworksExporter2.ExportModels) opens for each file
/// it uploads; only the constructor it calls.
/// </summary>
public sealed class ExportSiteSource : SiteSource
{
    public ExportSiteSource(string token, string productCode, int timeout) : base(token, productCode, timeout)
    {
    }
}
