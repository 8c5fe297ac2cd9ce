/// <summary>
/// Named integer codes whose explicit values matter: Project jumps from 5 to 20, so a range check
/// between two members also admits unnamed values.
/// </summary>
internal enum TypeKind
{
    Class = 0,
    Enum = 1,
}

public enum ParentModel
{
    Unknown = 0,
    Text = 1,
    Date = 2,
    List = 3,
    Folder = 4,
}

internal enum CredentialKind
{
    /// <summary>
    /// No member is zero, so default(CredentialKind) has no name.
    /// </summary>
    NordeBexAuth = 1,
    ServiceToken = 2,
}

public enum CaptureElementKind
{
    Unknown = -1,
    /// <summary>
    /// default(CaptureElementKind) is Invalid, not Unknown.
    /// </summary>
    Invalid = 0,
    PointCloud = 1,
    Image360 = 2,
    Image2D = 3,
}

public enum Project
{
    Drawing = 0,
    FloorPlan = 1,
    CeilingPlan = 2,
    EngineeringPlan = 3,
    AreaPlan = 4,
    Elevation = 5,
    Section = 20,
    Detail = 21,
    Sheet = 30,
    Document = 40,
}

public enum ChildItem
{
    Unknown = 0,
    Comments = 1,
    Upload = 2,
    ClashDetection = 3,
    ModelSelection = 4,
    ModelValidation = 5,
    PointCloud = 6,
    Collab = 7,
}
