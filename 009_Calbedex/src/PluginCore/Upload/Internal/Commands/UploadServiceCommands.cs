/*
 * Exposes the upload service's operations as commands under the "UploadServiceCommands" namespace,
 * on top of the window commands inherited from AbstractServiceCommand. Every method forwards to
 * the UploadService passed in. The same object is also handed to the base, so both layers share
 * one host. The methods cover building and folder selection, component info, custom windows and
 * buttons, and reading, exporting and editing the files to upload.
 */
using PluginCore.Shared.Services;
using System.Collections.Generic;
using Autodesk.Navisworks.Api.Interop;
using PluginCore.RPC;
using PluginCore.Shared.Communication;
using PluginCore.Shared.Models;
using PluginCore.UploadCommon.Internal.UiControllers;
using PluginCore.Upload.Internal.Dialogs;

namespace PluginCore.Upload.Internal.Commands {
    internal class UploadServiceCommands : AbstractServiceCommand, ICommandHandlerWithoutResult {
        /// <summary>
        /// Typed as UploadService rather than the base's BaseService, so members specific to
        /// uploads can be reached.
        /// </summary>
        private readonly UploadService _host;

        internal UploadServiceCommands(UploadService host) : base(host) {
            _host = host;
        }

        public override string CommandsNamespace => "UploadServiceCommands";

        public void PluginsBuildingSelector() {
            _host.BuildingSelector();
        }

        public BoxCADFolder FolderSelector() {
            return _host.FolderSelect();
        }

        /// <summary>
        /// The command name and the host method it calls differ here, so look for DeSelectionInfo
        /// when tracing this command.
        /// </summary>
        public DONEUploadComponentInfo IFCConfigurationSelector() {
            return _host.DeSelectionInfo();
        }

        public bool CustomWindow(string windowName) {
            return _host.CustomWindow(windowName);
        }

        public List<ICustomButton> GetCustomButtons() {
            return _host.GetCustomButtons();
        }

        public BuildingModel GetSelectedBuildingModel() {
            // Reads BuildingModel off the host's Instance directly, not through a host method.
            return _host.Instance.BuildingModel;
        }
        
        public UploadComponentInfo GetUploadComponentInfo() {
            return _host.GetComponentInfo();
        }

        /// <summary>
        /// Calls GetUpdatedComponentInfo, a different host method from the one
        /// GetUploadComponentInfo uses.
        /// </summary>
        public UploadComponentInfo GetUpdatedUploadComponentInfo() {
            return _host.GetUpdatedComponentInfo();
        }

        public List<ExportableFile> GetUpdatedFiles() {
            return _host.GetUpdatedFiles();
        }

        public void ExportFiles(List<ExportableFile> filesToExport) {
            _host.ExportFiles( filesToExport );
        }

        /// <summary>
        /// Removes a single file, while UpdateFilesToUpload below passes a whole list to the host
        /// in one call.
        /// </summary>
        public void RemoveFileFromFilesTooUpload(ExportableFile file) {
            _host.RemoveFileFromFilesTooUpload( file );
        }

        public void UpdateFilesToUpload(List<ExportableFile> filesToUpload) {
            _host.UpdateFilesToUpload( filesToUpload );
        }
    }
}
