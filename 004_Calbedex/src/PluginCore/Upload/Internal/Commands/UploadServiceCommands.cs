/*
 * Exposes the upload service to web calls under the "UploadService" namespace and adds upload
 * commands to the shared window commands of AbstractServiceCommand. Each command forwards to the
 * IUploadService passed in. They cover the selector box, folder and configuration selection,
 * custom windows and buttons, upload component info and the list of files to upload. The type
 * aliases above map the short names in signatures to the web model classes, so BuildingModel here
 * is the web building model, not the shared one.
 */
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.Shared.Services;
using PluginCore.Upload.Internal.Services;
using System.Collections.Generic;

namespace PluginCore.Upload.Internal.Commands
{
    using BoxCADFolder = Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_Folder;
    using WEB_ClientSetting = System.String;
    using WEB_CustomButtons = Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_CustomButton;
    using BuildingModel = Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_BuildingModel;
    using UploadRecord = Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_UploadComponentInfo;
    using UploadFile = Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_File;

    // CommandsProxyAbstract add ability to call cs commands from WEB
    internal class UploadServiceCommands : AbstractServiceCommand, IUploadServiceCommands
    {
        private readonly IUploadService _host;

        /// <summary>
        /// One host object serves both roles. It is cast to IServiceHost for the base commands, so
        /// a host that does not also implement IServiceHost makes construction throw
        /// InvalidCastException.
        /// </summary>
        internal UploadServiceCommands(IUploadService host)
            : base((IServiceHost)host)
        {
            _host = host;
        }
        public override string CommandsNamespace => "UploadService";

        [CommandInformations("Shows the plugin wildcard selection box.")]
        public void PluginsBuildingSelector()
        {
            _host.ShowBuildingSelector();
        }

        [CommandInformations("Gets the plugin box folder selected.")]
        public BoxCADFolder FolderSelector()
        {
            return _host.GetSelectedFolder();
        }

        /// <summary>
        /// WEB_ClientSetting is an alias of string, so this returns a plain string exactly as the
        /// host gives it.
        /// </summary>
        [CommandInformations("Gets the plugin configurations file selected.")]
        public WEB_ClientSetting IFCConfigurationSelector()
        {
            return _host.GetSelectedIFCConfigurationFile();
        }

        [CommandInformations("Opens the DWG form in custom command if plugin is uploading.")]
        public bool CustomWindow(string windowName)
        {
            return _host.ShowCustomWindow(windowName);
        }

        [CommandInformations("Gets the set of custom buttons.")]
        public List<WEB_CustomButtons> GetCustomButtons()
        {
            return _host.GetCustomButtons();
        }

        /// <summary>
        /// Reads CommittedBuildingModel from the host's building selector on each call instead of
        /// from a stored field, so the result reflects whatever that selector holds at the time.
        /// </summary>
        [CommandInformations("Gets which building model was uploaded.")]
        public BuildingModel GetSelectedBuildingModel()
        {
            return _host.GetBuildingSelector().CommittedBuildingModel;
        }

        [CommandInformations("Gets the upload component info object.")]
        public UploadRecord GetUploadComponentInfo()
        {
            return _host.GetUploadComponentInfo();
        }

        [CommandInformations("Gets the upload component info object.")]
        public UploadRecord GetUpdatedUploadComponentInfo()
        {
            return _host.GetUpdatedUploadComponentInfo();
        }

        [CommandInformations("Gets all filenames.")]
        public List<UploadFile> GetUpdatedFiles()
        {
            return _host.GetUpdatedFiles();
        }

        /// <summary>
        /// ExportFiles and UpdateFilesToUpload pass the whole list to the host in one call.
        /// RemoveFileFromFilesTooUpload passes a single file, and the host applies each change.
        /// </summary>
        [CommandInformations("Exports all filenames.")]
        public void ExportFiles(List<UploadFile> filesToExport)
        {
            _host.ExportFiles(filesToExport);
        }

        [CommandInformations("Remove filenames.")]
        public void RemoveFileFromFilesTooUpload(UploadFile file)
        {
            _host.RemoveFileFromFilesTooUpload(file);
        }

        [CommandInformations("UpdateFileNames.")]
        public void UpdateFilesToUpload(List<UploadFile> filesToUpload)
        {
            _host.UpdateFilesToUpload(filesToUpload);
        }
    }
}
