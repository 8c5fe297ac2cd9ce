/*
 * Groups the upload layout, the files offered for upload and the names from the last upload into
 * one object.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PluginWeb_UploadComponentInfo
    {
        /// <summary>
        /// None of these fields has an initializer, so each stays null until it is set.
        /// </summary>
        PluginWeb_UploadLayout uploadLayout;
        List<PluginWeb_File> uploadFiles;
        List<string> lastUploadedFiles;

        public PluginWeb_UploadLayout Layout { get => uploadLayout; set => uploadLayout = value; }
        public List<PluginWeb_File> UploadFiles { get => uploadFiles; set => uploadFiles = value; }
        public List<string> LastUploadedFiles { get => lastUploadedFiles; set => lastUploadedFiles = value; }
    }
}
