/*
 * Plain data record of a model's ids, name, model-file flag and metadata list.
 */
using System.Collections.Generic;

internal sealed class ModelInfo2
{
    public long BuildingModelId { get; set; }

    public long FolderId { get; set; }

    public string Name { get; set; }

    public bool ModelFile { get; set; }

    public List<MetadataEntry> Metadata { get; set; }
}
