/*
 * Groups the upload layout, the upload file list and a list of strings for the last uploaded
 * files.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_UploadComponentInfo
    {
        public PluginWeb_UploadLayout Layout { get; set; }

        public List<PluginWeb_File> UploadFiles { get; set; }

        public List<string> LastUploadedFiles { get; set; }
    }
}
