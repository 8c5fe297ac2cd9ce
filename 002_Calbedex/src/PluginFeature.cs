/// <summary>
/// Named plugin capabilities numbered from Unknown at 0 through Collab at 7.
/// </summary>
public enum PluginFeature
{
    Unknown = 0,
    Comments = 1,
    Upload = 2,
    ClashDetection = 3,
    ModelSelection = 4,
    ModelValidation = 5,
    PointCloud = 6,
    Collab = 7
}
