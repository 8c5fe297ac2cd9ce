/// <summary>
/// Extension method that maps each of six named ModuleEntry values to the ChildItem value of the
/// same name; any other ModuleEntry value, including one cast from an undefined number, falls
/// through to ChildItem.Unknown.
/// </summary>
internal static class CategoryMapper
{
    internal static ChildItem ToCategory(this ModuleEntry module)
    {
        switch (module)
        {
            case ModuleEntry.Comments:
                return ChildItem.Comments;
            case ModuleEntry.Upload:
                return ChildItem.Upload;
            case ModuleEntry.ClashDetection:
                return ChildItem.ClashDetection;
            case ModuleEntry.ModelSelection:
                return ChildItem.ModelSelection;
            case ModuleEntry.ModelValidation:
                return ChildItem.ModelValidation;
            case ModuleEntry.PointCloud:
                return ChildItem.PointCloud;
            default:
                return ChildItem.Unknown;
        }
    }
}
