/*
 * Wraps the root tree items for the sidebar; the list starts empty.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_UploadSideBar
    {
        public List<PluginWeb_TreeItem> TreeItems { get; set; } = new List<PluginWeb_TreeItem>();
    }
}
