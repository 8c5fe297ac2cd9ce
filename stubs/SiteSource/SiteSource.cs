using System.Collections.Generic;

/// <summary>
/// Stand-in, written for this project, for the site server calls of SiteSource, whose client code
/// (routes, addresses) is not in the repository. Answers from an in-memory store that only a test or
/// the host stand-in fills; empty until filled.
/// </summary>
public partial class SiteSource
{
    public static readonly List<StorageItem> Sites = new List<StorageItem>();

    public static readonly Dictionary<long, List<NamedCounter>> CaptureGroups = new Dictionary<long, List<NamedCounter>>();

    public List<StorageItem> GetSites()
    {
        return new List<StorageItem>(Sites);
    }

    public List<NamedCounter> GetCaptureGroups(long siteId)
    {
        List<NamedCounter> groups;
        return CaptureGroups.TryGetValue(siteId, out groups) ? new List<NamedCounter>(groups) : new List<NamedCounter>();
    }
}
