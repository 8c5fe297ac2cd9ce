/// <summary>
/// Integer-backed enums for content kinds, view modes and categories, scan formats, product
/// editions, export kinds, dialog button sets and plugin features. Every member has an explicit
/// value, so stored or transmitted numbers stay bound to their members even if the members are
/// reordered.
/// </summary>
public enum ContentKind
{
    Unknown = 0,
    Text = 1,
    Date = 2,
    List = 3,
    Folder = 4,
}

public enum ViewMode
{
    None = 0,
    View = 1,
    Drawing = 2,
    Model = 3,
    IFC = 4,
}

public enum ViewCategory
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

public enum ScanFormat
{
    /// <summary>
    /// Unknown is -1 and Invalid is 0, so an unset ScanFormat field defaults to Invalid, not
    /// Unknown.
    /// </summary>
    Unknown = -1,
    Invalid = 0,
    PointCloud = 1,
    Image360 = 2,
    Image2D = 3,
}

public enum ProductEdition
{
    Unknown = 0,

    [EditionName("CalbedexQA")]
    CalbedexQa = 1,

    [EditionName("CalbedexBV")]
    CalbedexBv = 2,

    [EditionName("CalbedexFM")]
    CalbedexFm = 3,

    [EditionName("CalbedexBP")]
    CalbedexBp = 4,

    [EditionName("CalbedexFreeBIM")]
    CalbedexFreeBim = 5,

    PureBim = 666,
}

public enum ExportKind
{
    RoomExport = 1,
}

public enum ButtonSet
{
    OK = 0,
    OKCancel = 1,
    YesNoCancel = 3,
    YesNo = 4,
}

public enum PluginFeature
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
