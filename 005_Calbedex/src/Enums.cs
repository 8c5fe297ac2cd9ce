/// <summary>
/// Maps names to fixed integers, and those integers are what an enum value converts to, so existing
/// numbers must stay unchanged; DrawingKind's values skip ranges. TenantKind tags five members with
/// TenantCode attributes, while Unknown and PureBim carry none.
/// </summary>
public enum ImageKind
{
    Unknown = -1,
    Invalid = 0,
    PointCloud = 1,
    Image360 = 2,
    Image2D = 3,
}

public enum TenantKind
{
    Unknown = 0,
    [TenantCode("CalbedexQA")]
    CalbedexQa = 1,
    [TenantCode("CalbedexBV")]
    CalbedexBv = 2,
    [TenantCode("CalbedexFM")]
    CalbedexFm = 3,
    [TenantCode("CalbedexBP")]
    CalbedexBp = 4,
    [TenantCode("CalbedexFreeBIM")]
    CalbedexFreeBim = 5,
    PureBim = 666,
}

public enum DrawingKind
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

public enum RepresentationKind
{
    None = 0,
    View = 1,
    Drawing = 2,
    Model = 3,
    IFC = 4,
}
