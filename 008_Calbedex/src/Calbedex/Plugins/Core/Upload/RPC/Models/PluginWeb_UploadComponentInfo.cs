/*
 * Groups the upload view's layout, its list of file models and a list of names of the last
 * uploaded files into one object; all three start null until assigned.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_UploadComponentInfo
    {

        private PluginWeb_UploadLayout layout;
        public PluginWeb_UploadLayout Layout
        {
            get => this.layout;

            set => this.layout = value;
        }

        private List<PluginWeb_File> uploadFiles;
        public List<PluginWeb_File> UploadFiles
        {
            get => this.uploadFiles;

            set => this.uploadFiles = value;
        }

        /// <summary>
        /// Holds plain strings rather than PluginWeb_File models, so it is separate from
        /// UploadFiles.
        /// </summary>
        private List<string> lastUploadedFiles;
        public List<string> LastUploadedFiles
        {
            get => this.lastUploadedFiles;

            set => this.lastUploadedFiles = value;
        }
    }
}
