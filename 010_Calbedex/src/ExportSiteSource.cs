/// <summary>
/// The site server connection the exporter opens for each file it uploads. Written from its caller
/// (NavisworksExporter2.ExportModels): only the constructor it calls.
/// </summary>
public sealed class ExportSiteSource : SiteSource
{
    public ExportSiteSource(string token, string productCode, int timeout) : base(token, productCode, timeout)
    {
    }
}
