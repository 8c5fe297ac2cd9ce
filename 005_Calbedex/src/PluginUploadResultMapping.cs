/// <summary>
/// Copies the three model identifiers from an upload result into a new BuildingModelInfo.
/// </summary>
internal static class PluginUploadResultMapping
{
    public static BuildingModelInfo ToBuildingModelInfo(this mz.PluginUploadResult uploadResult)
    {
        // A null result yields null rather than an empty info object, so callers must check the
        // return.
        if (uploadResult == null)
        {
            return null;
        }
        return new BuildingModelInfo
        {
            BaseBuildingModelId = uploadResult.BaseBuildingModelId,
            BuildingModelId = uploadResult.BuildingModelId,
            BuildingModelExternalId = uploadResult.BuildingModelExternalId
        };
    }
}
