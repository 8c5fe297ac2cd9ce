/*
 * Bundles the upload layout, a list of files and the last uploaded file names; both lists stay
 * null until set.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PluginWeb_UploadComponentInfo
    {
        public PluginWeb_UploadLayout Layout { get; set; }
        public List<PluginWeb_File> UploadFiles { get; set; }
        public List<string> LastUploadedFiles { get; set; }
    }
}
