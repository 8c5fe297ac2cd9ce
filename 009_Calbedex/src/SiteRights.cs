/// <summary>
/// A pc&lt;bhz&gt; subtype that adds a numeric SiteRightsID property.
/// </summary>
internal sealed class SiteRights : pc<bhz>
{
	public long SiteRightsID { get; set; }
}
