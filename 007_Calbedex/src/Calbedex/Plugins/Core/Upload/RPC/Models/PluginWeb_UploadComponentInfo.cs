using System;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    /// <summary>
    /// Groups the layout, the files to upload and the last uploaded ids. None of the lists is
    /// initialized here, so each may be null until assigned.
    /// </summary>
    class PluginWeb_UploadComponentInfo
    {
        /// <summary>
        /// Layout given by host
        /// </summary>
        public PluginWeb_UploadLayout Layout { get; set; }
        /// <summary>
        /// Files to be uploaded.
        /// </summary>
        public List<PluginWeb_File> UploadFiles { get; set; }
        /// <summary>
        /// Last uploaded Guid(s), which can be send in callback to host.
        /// </summary>
        public List<string> LastUploadedFiles { get; set; }
	}
}
