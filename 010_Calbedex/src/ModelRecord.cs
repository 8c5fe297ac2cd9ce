/*
 * Plain data record for a model: external and numeric ids, building model and drawing links, name,
 * version, path and a metadata list. Each value sits behind a get/set property with no checks.
 */
using System.Collections.Generic;

internal sealed class ModelRecord
{
    private string externalId;

    /// <summary>
    /// The long? ids start as null and stay null until their setter assigns them.
    /// </summary>
    private long? masterId;

    private long? folderId;

    private long? buildingModelBaseId;

    private long? buildingModelId;

    private string buildingModelExternalId;

    private string drawingExternalId;

    private string name;

    private string version;

    private string path;

    /// <summary>
    /// Starts null rather than empty, so callers must create the list before adding entries.
    /// </summary>
    private List<MetadataEntry> metadata;

    public string ExternalID
    {
        get
        {
            return externalId;
        }
        set => externalId = value;
    }

    public long? MasterID
    {
        get
        {
            return masterId;
        }
        set => masterId = value;
    }

    public long? FolderID
    {
        get
        {
            return folderId;
        }
        set => folderId = value;
    }

    public long? BuildingModelBaseID
    {
        get
        {
            return buildingModelBaseId;
        }
        set => buildingModelBaseId = value;
    }

    public long? BuildingModelID
    {
        get
        {
            return buildingModelId;
        }
        set => buildingModelId = value;
    }

    public string BuildingModelExternalID
    {
        get
        {
            return buildingModelExternalId;
        }
        set => buildingModelExternalId = value;
    }

    public string DrawingExternalID
    {
        get
        {
            return drawingExternalId;
        }
        set => drawingExternalId = value;
    }

    public string Name
    {
        get
        {
            return name;
        }
        set => name = value;
    }

    public string Version
    {
        get
        {
            return version;
        }
        set => version = value;
    }

    public string Path
    {
        get
        {
            return path;
        }
        set => path = value;
    }

    public List<MetadataEntry> Metadata
    {
        get
        {
            return metadata;
        }
        // The setter stores the caller's list reference, so later changes to that list show up in
        // this record.
        set => metadata = value;
    }
}
