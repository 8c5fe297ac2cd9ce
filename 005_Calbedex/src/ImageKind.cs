/// <summary>
/// default(ImageKind) is Invalid (0), not Unknown, which is -1.
/// </summary>
public enum ImageKind
{
    Unknown = -1,
    Invalid = 0,
    PointCloud = 1,
    Image360 = 2,
    Image2D = 3,
}
