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
        return ListIn(CaptureGroups, siteId);
    }

    /// <summary>A copy of the list stored under the key; empty when none is.</summary>
    private static List<T> ListIn<TKey, T>(Dictionary<TKey, List<T>> store, TKey key)
    {
        List<T> list;
        return store.TryGetValue(key, out list) ? new List<T>(list) : new List<T>();
    }

    /// <summary>The value stored under the key; null when none is.</summary>
    private static T ValueIn<TKey, T>(Dictionary<TKey, T> store, TKey key) where T : class
    {
        T value;
        return store.TryGetValue(key, out value) ? value : null;
    }
}
