/// <summary>
/// The point-cloud node asks its load handle whether the load is finished and whether it succeeded
/// (PointCloudNode.HasLoadError).
/// </summary>
internal partial interface ICursor
{
    bool IsFinished();
    bool Succeeded();
}
