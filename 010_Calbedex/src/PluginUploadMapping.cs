/// <summary>
/// Maps a plugin upload result to a PluginUpload, copying the base model id, model id and external
/// id. Null input returns null rather than an empty object.
/// </summary>
internal static class PluginUploadMapping
{
    public static PluginUpload ToPluginUpload(this ProgramElement.PluginUploadResult source)
    {
        ProgramElement.PluginUploadResult pluginUploadResult = source;
        if (pluginUploadResult == null)
            return null;
        return new PluginUpload()
        {
            BaseBuildingModelId = pluginUploadResult.BaseBuildingModelId,
            BuildingModelId = pluginUploadResult.BuildingModelId,
            BuildingModelExternalId = source.BuildingModelExternalId
        };
    }
}
