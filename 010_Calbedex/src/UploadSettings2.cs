/// <summary>
/// An ApiResponse carrying a project id, flags for box pages and hidden or required uploads, and
/// the allowed drawing and model extensions.
/// </summary>
internal sealed class UploadSettings2 : ApiResponse
{
    public long ProjectID { get; set; }

    public bool HasBoxPage { get; set; }

    public bool UploadAllHiddden { get; set; }

    public bool BoxUploadRequired { get; set; }

    public string[] AllowedDrawingExtension { get; set; }

    public string[] AllowedModelExtension { get; set; }
}
