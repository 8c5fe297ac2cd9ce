/// <summary>
/// Feature identifiers with Unknown as zero; ExportType has no zero member.
/// </summary>
public enum PluginFeature {
    Unknown = 0,
    Comments = 1,
    Upload = 2,
    ClashDetection = 3,
    ModelSelection = 4,
    ModelValidation = 5,
    PointCloud = 6,
    Collab = 7,
}

public enum ExportType {
    RoomExport = 1,
}
