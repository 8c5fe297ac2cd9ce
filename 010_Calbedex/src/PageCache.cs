/*
 * Bundles a list of pages, a string dictionary of properties, two Store references and a
 * MetadataMap. Pages is an auto-property; each other field has a getter and setter that return or
 * store the given reference unchanged, without null checks.
 */
using System.Collections.Generic;

public sealed class PageCache
{
    /// <summary>
    /// These fields stay null until their setters run, since nothing else assigns them.
    /// </summary>
    private Dictionary<string, string> properties;
    private Store primaryStore;
    private Store secondaryStore;
    private MetadataMap metadata;

    public List<CachedPage> Pages { get; set; }

    public Dictionary<string, string> GetProperties()
    {
        return properties;
    }

    public void SetProperties(Dictionary<string, string> value)
    {
        properties = value;
    }

    public Store GetPrimaryStore()
    {
        return primaryStore;
    }

    public void SetPrimaryStore(Store value)
    {
        primaryStore = value;
    }

    public Store GetSecondaryStore()
    {
        return secondaryStore;
    }

    public void SetSecondaryStore(Store value)
    {
        secondaryStore = value;
    }

    public MetadataMap GetMetadata()
    {
        return metadata;
    }

    public void SetMetadata(MetadataMap value)
    {
        metadata = value;
    }
}
