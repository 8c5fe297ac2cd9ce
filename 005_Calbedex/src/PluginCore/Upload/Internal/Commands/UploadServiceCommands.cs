/*
 * Upload command set that forwards each call to the UploadWindow it was built with. The same
 * window is also passed to the base class as its host, so closing the window and changing the
 * project go through it as well. No method adds logic, checks or error handling of its own.
 */
using PluginCore.RPC;
using PluginCore.Shared.Models;
using PluginCore.Shared.Services;
using PluginCore.Upload.Models;
using PluginCore.Upload.Windows;
using PluginCore.PluginTask;
using System.Collections.Generic;

namespace PluginCore.Upload.Internal.Commands
{
    internal class UploadServiceCommands : AbstractServiceCommand, IUploadServiceCommands
    {
        /// <summary>
        /// Typed as UploadWindow rather than the base host type so the upload-specific launchers
        /// and file operations can be reached.
        /// </summary>
        private readonly UploadWindow _host;

        internal UploadServiceCommands(UploadWindow host) : base(host)
        {
            _host = host;
        }

        /// <summary>
        /// A fixed string, so unlike a nameof value it stays the same if the class is renamed.
        /// </summary>
        public override string CommandsNamespace => "Upload";

        public void PluginsBuildingSelector()
        {
            _host.LaunchBuildingSelector();
        }

        public BoxCADFolder FolderSelector()
        {
            return _host.LaunchBoxSelector();
        }

        /// <summary>
        /// Returns whatever the window's launcher reports, unchanged.
        /// </summary>
        public IFCConfigurationResult IFCConfigurationSelector()
        {
            return _host.LaunchIFCConfigurationSelector();
        }

        public bool CustomWindow(string windowName)
        {
            return _host.LaunchCustomWindow(windowName);
        }

        public List<TaskButtonItem> GetCustomButtons()
        {
            return _host.GetCustomButtons();
        }

        public BuildingModel GetSelectedBuildingModel()
        {
            // Reads the window's upload data at call time, so the result reflects any change made
            // to that data since.
            return _host.GetUploadWindowData().SelectedBuildingModel;
        }

        public UploadComponentInfo GetUploadComponentInfo()
        {
            return _host.GetUploadComponentInfo();
        }

        public UploadComponentInfo GetUpdatedUploadComponentInfo()
        {
            return _host.GetUpdatedUploadComponentInfo();
        }

        /// <summary>
        /// The window builds the updated list; it is returned here without filtering.
        /// </summary>
        public List<FileToUpload> GetUpdatedFiles()
        {
            return _host.GetUpdatedFiles();
        }

        public void ExportFiles(List<FileToUpload> filesToExport)
        {
            _host.ExportFiles(filesToExport);
        }

        public void RemoveFileFromFilesTooUpload(FileToUpload file)
        {
            _host.RemoveFileFromFilesTooUpload(file);
        }

        /// <summary>
        /// 更新文件列表
        /// </summary>
        public void UpdateFilesToUpload(List<FileToUpload> filesToUpload)
        {
            // The list reference is passed straight to the window without being copied.
            _host.UpdateFilesToUpload(filesToUpload);
        }

    }
}
