/*
 * Upload commands published under the namespace "USC"; each member forwards to an UploadHost. The
 * host is passed to the base as well, so the inherited window commands act on the same host's
 * WebWindow. Selectors for panels, folders and IFC settings return what the host's dialogs
 * produce. The file-list commands read, export, remove or replace the host's pending upload files,
 * so their effects show in later GetUpdatedFiles results.
 */
using Autodesk.Navisworks.Api.Plugins;
using PluginCore.RPC;
using PluginCore.Shared.Models;
using PluginCore.Shared.Services;
using PluginCore.Upload.Internal.Models;
using System.Collections.Generic;

namespace PluginCore.Upload.Internal.Commands
{
    internal class UploadServiceCommands : AbstractServiceCommand, IUploadServiceCommands
    {
        /// <summary>
        /// Kept with its UploadHost type so upload-only members are reachable; the base keeps it as
        /// PluginWebBase.
        /// </summary>
        private readonly UploadHost _host;

        /// <summary>
        /// The same host object goes to both fields.
        /// </summary>
        internal UploadServiceCommands(UploadHost host) : base(host)
        {
            _host = host;
        }

        public override string CommandsNamespace => "USC";
        public void PluginsBuildingSelector()
        {
            _host.OpenBuildingSelectorPanel();
        }

        public BoxCADFolder FolderSelector()
        {
            return _host.OpenFolderSelector();
        }

        public IFCExportConfiguration IFCConfigurationSelector()
        { 
            // Returns whatever configuration the host's panel yields.
            return _host.OpenIFCConfigurationSelectorPanel();
        }

        public bool CustomWindow(string windowName)
        {
            return _host.HandleCustomWindow(windowName);
        }

        public List<PluginUploadButton> GetCustomButtons()
        {
            return _host.CustomButtons();
        }

        public BuildingModel GetSelectedBuildingModel()
        {
            // Reads the current selection from the host's UploadInformation at call time.
            return _host.UploadInformation.BuildingModel;
        }

        public UploadComponentInformation GetUploadComponentInfo()
        {
            return _host.GetUploadComponentInformation();
        }

        public UploadComponentInformation GetUpdatedUploadComponentInfo()
        {
            // Separate from GetUploadComponentInfo; the host chooses what counts as updated.
            return _host.GetUpdatedUploadComponentInformation();
        }

        public List<UploadToBoxItem> GetUpdatedFiles()
        {
            return _host.GetUpdatedFiles();
        }

        public void ExportFiles(List<UploadToBoxItem> filesToExport)
        {
            _host.ExportFiles(filesToExport);
        }

        public void RemoveFileFromFilesTooUpload(UploadToBoxItem file)
        {
            // The method name matches the host's member as spelled.
            _host.RemoveFileFromFilesTooUpload(file);
        }

        public void UpdateFilesToUpload(List<UploadToBoxItem> filesToUpload)
        {
            // Hands the whole list to the host.
            _host.UpdateFilesToUpload(filesToUpload);
        }
    }
}
