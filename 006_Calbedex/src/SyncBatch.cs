/*
 * Batch of asset records and plugin config links, with a description and a change flag.
 */
using System.Collections.Generic;

internal sealed class SyncBatch
{
    public bool HasChanges;
    public List<AssetRecord> Entries;
    public List<PluginConfig> Links;
    public string Description;
}
