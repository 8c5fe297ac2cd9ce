/*
 * Holds the sidebar's tree as a list of tree items, which starts empty rather than null.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_UploadSideBar
    {
        public PluginWeb_UploadSideBar()
        {
        }

        public List<PluginWeb_TreeItem> TreeItems { get; set; } = new List<PluginWeb_TreeItem>();
    }
}
