/*
 * Groups the data for an upload view: a layout, the files to upload and a list of strings for the
 * last uploaded files. All three fields start null, unlike the lists in PluginWeb_UploadLayout,
 * which start empty.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PluginWeb_UploadComponentInfo
    {
        private PluginWeb_UploadLayout n_layout;
        private List<PluginWeb_File> n_uploadFiles;
        private List<string> n_lastUploadedFiles;

        public PluginWeb_UploadLayout Layout
        {
            get { return n_layout; }
            set { n_layout = value; }
        }

        public List<PluginWeb_File> UploadFiles
        {
            get { return n_uploadFiles; }
            set { n_uploadFiles = value; }
        }

        public List<string> LastUploadedFiles
        {
            get { return n_lastUploadedFiles; }
            set { n_lastUploadedFiles = value; }
        }
    }
}
