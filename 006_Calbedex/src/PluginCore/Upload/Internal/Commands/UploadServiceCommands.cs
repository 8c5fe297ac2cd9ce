/*
 * Serves upload requests under the CalbedexPlugin.uploadServiceCommands namespace by forwarding
 * each call to the UploadHost given at construction. The same host is passed to the base class,
 * which uses it for CloseWindow and BoxCommentChangeProject, so both layers act on one shared
 * host. Selector and custom-window calls return whatever the host's dialogs give back. File-list
 * calls hand BoxCADFile lists or single files to the host for export, removal or replacement.
 */
using System.Collections.Generic;
using PluginCore.RPC;
using PluginCore.Shared.Models;
using PluginCore.Shared.Services;
using PluginCore.Services;
using PluginCore.UI;

namespace PluginCore.Upload.Internal.Commands
{
    internal class UploadServiceCommands : AbstractServiceCommand, IUpload
    {
        /// <summary>
        /// Kept as UploadHost so upload-specific members are reachable; the base class holds the
        /// same object only as IUiHost.
        /// </summary>
        private readonly UploadHost _host;

        internal UploadServiceCommands(UploadHost host) : base(host)
        {
            _host = host;
        }

        /// <summary>
        /// RPC Host RPC namespace
        /// </summary>
        public override string CommandsNamespace => "CalbedexPlugin.uploadServiceCommands";

        /// <summary>
        /// RPC Host PluginsBuildingSelector (Calls BuildingSelectorWindow to show in plugin)
        /// </summary>
        public void PluginsBuildingSelector() => _host.ShowBuildingSelector();

        public BoxCADFolder FolderSelector()
        {
            return _host.ShowFileSelector();
        }

        public IFCConfiguration IFCConfigurationSelector()
        {
            return _host.ShowIFCConfigurationSelector();
        }

        public bool CustomWindow(string windowName)
        {
            return _host.ShowUiAddon(windowName);
        }

        public List<ButtonUiAddon> GetCustomButtons()
        {
            return _host.GetCustomButtons();
        }

        /// <summary>
        /// Reads PrimaryBuilding from the host's props on every call.
        /// </summary>
        public BuildingModel GetSelectedBuildingModel() => _host.GetProps().PrimaryBuilding;

        public UploadComponentInfo GetUploadComponentInfo() => _host.GetUploadComponentInfo();

        public UploadComponentInfo GetUpdatedUploadComponentInfo() => _host.GetUpdatedUploadComponentInfo();

        public List<BoxCADFile> GetUpdatedFiles() => _host.GetUpdatedFiles();

        public void ExportFiles(List<BoxCADFile> filesToExport)
        {
            _host.ExportFiles(filesToExport);
        }

        public void RemoveFileFromFilesTooUpload(BoxCADFile file)
        {
            _host.RemoveFile(file);
        }

        public void UpdateFilesToUpload(List<BoxCADFile> filesToUpload)
        {
            _host.UpdateFiles(filesToUpload);
        }
    }
}
