/*
 * Holds the identifiers, file name and metadata list for one model upload as plain get/set
 * properties, with no validation, copying or defaults beyond the field defaults.
 */
using System.Collections.Generic;

internal sealed class ModelUploadInfo
{
    private long buildingModelId;
    private long buildingModelBaseId;
    private long folderId;
    private long uploadLogId;
    private string filename;
    private global::System.Collections.Generic.List<MetadataEntry> properties;

    public long BuildingModelID
    {
        get { return this.buildingModelId; }
        set { this.buildingModelId = value; }
    }

    public long BuildingModelBaseID
    {
        get { return this.buildingModelBaseId; }
        set { this.buildingModelBaseId = value; }
    }

    public long FolderID
    {
        get { return this.folderId; }
        set { this.folderId = value; }
    }

    public long UploadLogID
    {
        get { return this.uploadLogId; }
        set { this.uploadLogId = value; }
    }

    public string Filename
    {
        get { return this.filename; }
        set { this.filename = value; }
    }

    /// <summary>
    /// Returns and stores the list reference itself, so callers that change the returned list
    /// change this object's properties; it stays null until set.
    /// </summary>
    public global::System.Collections.Generic.List<MetadataEntry> Properties
    {
        get { return this.properties; }
        set { this.properties = value; }
    }
}
