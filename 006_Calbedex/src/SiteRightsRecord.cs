/// <summary>
/// Record type that carries a site rights identifier alongside the RecordBase data for
/// SiteRightsData.
/// </summary>
internal sealed class SiteRightsRecord : RecordBase<SiteRightsData>
{
    private long _siteRightsId;

    public long SiteRightsID
    {
        get { return _siteRightsId; }
        set { _siteRightsId = value; }
    }
}
