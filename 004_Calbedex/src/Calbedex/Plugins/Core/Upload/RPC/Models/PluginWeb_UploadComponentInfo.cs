/*
 * Bundles the upload view's layout with the files listed for upload and the names of the last
 * uploaded files. All three stay null until assigned, unlike the lists in the layout class.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    using System.Collections.Generic;

    internal class PluginWeb_UploadComponentInfo
    {
        private PluginWeb_UploadLayout _Layout;
        private List<PluginWeb_File> _uploadFiles;
        private List<string> _lastUploadedFiles;

        public PluginWeb_UploadLayout Layout { get => _Layout; set => _Layout = value; }

        public List<PluginWeb_File> UploadFiles { get => _uploadFiles; set => _uploadFiles = value; }

        public List<string> LastUploadedFiles { get => _lastUploadedFiles; set => _lastUploadedFiles = value; }
    }
}
