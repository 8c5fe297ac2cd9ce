/// <summary>
/// Unknown (-1) differs from Invalid (0), so code must not treat every value at or below zero the
/// same.
/// </summary>
public enum ScanFormat
{
    Unknown = -1,
    Invalid = 0,
    PointCloud = 1,
    Image360 = 2,
    Image2D = 3,
}
