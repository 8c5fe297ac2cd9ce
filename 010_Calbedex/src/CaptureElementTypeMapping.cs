/// <summary>
/// Maps each CaptureElementKind to the ProgramElement enum member of the same meaning.
/// </summary>
internal static class CaptureElementTypeMapping
{
    public static ProgramElement.CaptureElementTypeEnum ToCaptureElementType(this CaptureElementKind kind)
    {
        switch (kind)
        {
            case CaptureElementKind.Invalid:
                return ProgramElement.CaptureElementTypeEnum.Invalid;
            case CaptureElementKind.PointCloud:
                return ProgramElement.CaptureElementTypeEnum.Pointcloud;
            case CaptureElementKind.Image360:
                return ProgramElement.CaptureElementTypeEnum.Image360;
            case CaptureElementKind.Image2D:
                return ProgramElement.CaptureElementTypeEnum.Image2D;
            // Kinds without a case, such as out-of-range integers cast to the enum, throw instead
            // of mapping silently, so adding a kind needs a new case here.
            default:
                throw new UnexpectedEnumValueException(kind);
        }
    }
}
