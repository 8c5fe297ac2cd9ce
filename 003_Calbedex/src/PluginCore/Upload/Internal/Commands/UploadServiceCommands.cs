/*
 * Upload service commands that pass each request to the upload host: opening the building
 * selector, folder, IFC configuration and custom windows, reading upload component info and the
 * selected building, and updating, removing or exporting files. No state is kept besides the host.
 */
using System.Collections.Generic;
using PluginCore.RPC;
using PluginCore.Shared.Models;
using PluginCore.Shared.Services;

namespace PluginCore.Upload.Internal.Commands
{
  internal class UploadServiceCommands : AbstractServiceCommand, IUploadServiceCommands
  {
    private readonly IUploadServiceCommandHost _host;

    /// <summary>
    /// The same host goes to the base class, so project changes and window closing reach the same
    /// object as these forwards.
    /// </summary>
    internal UploadServiceCommands(IUploadServiceCommandHost host)
      : base(host) => _host = host;

    public override string CommandsNamespace => "PLUGIN_NAMESPACE";

    public void PluginsBuildingSelector() => _host.OpenBuildingSelectWin();

    public BoxCADFolder FolderSelector() => _host.BoxFolderSelector();

    public IFC_Configuration IFCConfigurationSelector() => _host.IFCConfigurationSelector();

    public bool CustomWindow(string windowName) =>
      _host.CustomWindow(windowName);

    public List<PluginButton> GetCustomButtons() => _host.CustomButtons();

    public BuildingModel GetSelectedBuildingModel() => _host.SelectedBuilding.Value;

    public PluginWeb_UploadComponentInfo GetUploadComponentInfo() =>
      _host.GetUploadComponentInfo();

    public PluginWeb_UploadComponentInfo GetUpdatedUploadComponentInfo() =>
      _host.GetUpdatedUploadComponentInfo();

    public List<File> GetUpdatedFiles() => _host.GetUpdatedFilesInfo();

    public void ExportFiles(List<File> filesToExport) => _host.ExportFiles(filesToExport);
    
    public void RemoveFileFromFilesTooUpload(File file) => _host.RemoveFileFromFilesToUpload(file);

    public void UpdateFilesToUpload(List<File> filesToUpload) => _host.UpdateFilesToUpload(filesToUpload);
  }
}
