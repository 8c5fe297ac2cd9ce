/// <summary>
/// Exports a list of files using upload export settings, or shows a named custom window for files.
/// </summary>
internal interface IFileExporter
{
    void ExportFiles(System.Collections.Generic.List<string> files, Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_UploadExportSettings settings);

    bool CustomWindow(string name, System.Collections.Generic.List<string> files);
}
