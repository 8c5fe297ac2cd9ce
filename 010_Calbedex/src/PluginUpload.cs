/// <summary>
/// The ids of one plug-in upload (005 names it BuildingModelInfo); PluginUploadMapping fills it.
/// </summary>
internal sealed class PluginUpload
{
    public long BaseBuildingModelId { get; set; }

    public long BuildingModelId { get; set; }

    public string BuildingModelExternalId { get; set; }
}
