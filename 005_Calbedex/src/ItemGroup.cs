/*
 * Holds a named, described group of TenantKind items with an identifier and timestamp.
 */
using System.Collections.Generic;

public class ItemGroup
{
    public long Id { get; set; }

    public string Name { get; set; }

    public List<TenantKind> Items { get; set; }

    public long Timestamp { get; set; }

    public string Description { get; set; }
}
