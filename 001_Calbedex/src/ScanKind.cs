/// <summary>
/// Scan kinds where Unknown is -1, so a default value of 0 reads as Invalid, not Unknown.
/// </summary>
public enum ScanKind
{
    Unknown = -1,
    Invalid = 0,
    PointCloud = 1,
    Image360 = 2,
    Image2D = 3,
}
