/// <summary>
/// Queries a point cloud model with import settings, options and a limit.
/// </summary>
internal interface IPointCloudQuery
{
    PointCloudModel QueryModel(Context context, System.Collections.Generic.List<ModelImportSettings> settings, System.Collections.Generic.List<PointCloudOption> options, int limit);
}
