/*
 * Plain data record for one building model: its ids, name, model-file flag and metadata values.
 */
using System.Collections.Generic;

internal sealed class BuildingModelRecord
{
    public long BuildingModelId { get; set; }

    public long FolderId { get; set; }

    public string Name { get; set; }

    public bool ModelFile { get; set; }

    public List<MetadataValue> Metadata { get; set; }
}
