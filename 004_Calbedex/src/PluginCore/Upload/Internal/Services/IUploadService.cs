using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace PluginCore.Upload.Internal.Services
{
    /// <summary>
    /// The upload window as the upload page reaches it; the same object is the window's service
    /// host.
    /// </summary>
    internal interface IUploadService
    {
        void ShowBuildingSelector();
        PluginWeb_Folder GetSelectedFolder();
        string GetSelectedIFCConfigurationFile();
        bool ShowCustomWindow(string windowName);
        List<PluginWeb_CustomButton> GetCustomButtons();
        BuildingService GetBuildingSelector();
        PluginWeb_UploadComponentInfo GetUploadComponentInfo();
        PluginWeb_UploadComponentInfo GetUpdatedUploadComponentInfo();
        List<PluginWeb_File> GetUpdatedFiles();
        void ExportFiles(List<PluginWeb_File> filesToExport);
        void RemoveFileFromFilesTooUpload(PluginWeb_File file);
        void UpdateFilesToUpload(List<PluginWeb_File> filesToUpload);
    }

    /// <summary>The upload command set's contract with the page.</summary>
    internal interface IUploadServiceCommands
    {
    }
}
