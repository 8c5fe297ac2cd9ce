



public enum ProductEdition
{
    Unknown = 0,

    /// <summary>
    /// The EditionName attribute supplies the external name; PureBim has none, so lookups must
    /// handle a missing attribute.
    /// </summary>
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
