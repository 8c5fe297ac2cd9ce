using Calbedex.Plugins.Core.Upload.RPC.Models;

/// <summary>
/// Base of IfcFileItem: one file of the upload as the web page sent it (NavisworksUploadHandler
/// matches GetFileId against the model Guid).
/// </summary>
public abstract class ValidatedModel
{
    private readonly PluginWeb_File file;

    protected ValidatedModel(PluginWeb_File file)
    {
        this.file = file;
    }

    public string FileName => file.FileName;

    public string Id => file.SourceModelGuid;

    public string GetFileId() => file.SourceModelGuid;

    public string GetFilePath() => file.NativeCadName;
}
