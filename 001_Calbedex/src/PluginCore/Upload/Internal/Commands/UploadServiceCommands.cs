/*
 * Exposes the upload service's actions as commands under the namespace "UploadHostCommands", each
 * method forwarding straight to the IUploadService given at construction and returning its result
 * unchanged. The same object also serves as the IPluginHost for the inherited window commands, so
 * both paths act on one host.
 */
using PluginCore.RPC;
using PluginCore.Shared.Models;
using PluginCore.Shared.Services;
using PluginCore.Upload.Services;
using System.Collections.Generic;

namespace PluginCore.Upload.Internal.Commands
{
    internal class UploadServiceCommands : AbstractServiceCommand, IPluginHostCommands
    {
        private readonly IUploadService _host;

        /// <summary>
        /// Passing host to the base requires an IUploadService to be usable as an IPluginHost; the
        /// base keeps its own private reference to it.
        /// </summary>
        internal UploadServiceCommands(IUploadService host) : base(host)
        {
            _host = host;
        }

        public override string CommandsNamespace => "UploadHostCommands";
        public void PluginsBuildingSelector()
        {
            _host.ShowQuickSelector();
        }

        public BoxCADFolder FolderSelector()
        {
            return _host.ShowFolderSelector();
        }

        public BoxMapping IFCConfigurationSelector()
        {
            return _host.ShowIFCConfigurator();
        }

        public bool CustomWindow(string windowName)
        {
            return _host.NavisDescriptionNamespaceAsyncInvoker(windowName);
        }

        public List<CustomButtonDescription> GetCustomButtons()
        {
            return _host.GetCustomButtonsDescriptions();
        }

        public BuildingModel GetSelectedBuildingModel()
        {
            // Reads the property from the view model fetched on this call, so it reflects the
            // current selection.
            return _host.GetUploadViewModel().SelectedBuildingModel;
        }

        public FinalModelInfo GetUploadComponentInfo()
        {
            return _host.GetFinalModelInfo();
        }

        public FinalModelInfo GetUpdatedUploadComponentInfo()
        {
            return _host.GetUpdatedFinalModelInfo();
        }

        public List<UploadFilesInfo> GetUpdatedFiles()
        {
            return _host.GetUpdatedFiles();
        }

        public void ExportFiles(List<UploadFilesInfo> filesToExport)
        {
            _host.ExportFiles(filesToExport);
        }

        public void RemoveFileFromFilesTooUpload(UploadFilesInfo file)
        {
            // Takes one file, while UpdateFilesToUpload below hands over a whole list.
            _host.RemoveFileFromFilesTooUpload(file);
        }

        public void UpdateFilesToUpload(List<UploadFilesInfo> filesToUpload)
        {
            _host.UpdateFilesToUpload(filesToUpload);
        }
    }
}
