/// <summary>
/// Plugin modules; Unknown is 0 and so is the default value.
/// </summary>
public enum ModuleKind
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
