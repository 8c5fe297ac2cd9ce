using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;

/// <summary>
/// A file of the Box document area as the upload page shows it.
/// </summary>
public sealed partial class BoxFile
{
    private string name;
    private string folderPath;
    private EntityId? fileId;
    private string version;
    private EntityId? statusCode;
    private bool statusCodeRequired;
    private BoxPropertyDropdown statusCodes;

    public EntityId? FolderId { get; set; }

    public string Name() => name;
    public string FolderPath() => folderPath;
    public EntityId? FileId() => fileId;
    public string Version() => version;
    public EntityId? GuidStatusCode() => statusCode;
    public bool IsStatusCodeRequired() => statusCodeRequired;
    public BoxPropertyDropdown StatusCodes() => statusCodes;
}
