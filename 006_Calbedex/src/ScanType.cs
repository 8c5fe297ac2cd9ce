/// <summary>
/// Kinds of scan; default(ScanType) is Invalid (0), not Unknown (-1).
/// </summary>
public enum ScanType : int
{
    Unknown = -1,
    Invalid = 0,
    PointCloud = 1,
    Image360 = 2,
    Image2D = 3,
}
