using System.Collections.Generic;

/// <summary>
/// A Box file record with its folder, master id, version and metadata (status codes).
/// </summary>
public sealed partial class BoxFileInfo
{
    private long? folderId;
    private EntityId? masterId;
    private string path;
    private string version;
    private List<IDatedItem> metadata;

    public string Name { get; set; }

    public long? Id() => folderId;
    public string FolderPath() => path;
    public EntityId? FileId() => masterId;
    public string VersionString() => version;
    public List<IDatedItem> StatusCodes() => metadata;
}
