using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    /// <summary>
    /// Root container for the sidebar tree. TreeItems starts as an empty list, so an empty sidebar
    /// has no items and is not null.
    /// </summary>
    public class PluginWeb_UploadSideBar
    {
        /// <summary>
        /// Tree items to show in the sidebar.
        /// </summary>
        public List<PluginWeb_TreeItem> TreeItems { get; set; } = new List<PluginWeb_TreeItem>();
    }
}
