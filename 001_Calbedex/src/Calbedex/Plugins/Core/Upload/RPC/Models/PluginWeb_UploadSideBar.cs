/*
 * Holds the top-level nodes shown in the upload sidebar, starting as an empty list.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_UploadSideBar
    {
        List<PluginWeb_TreeItem> treeItems = new List<PluginWeb_TreeItem>();

        public PluginWeb_UploadSideBar() { }

        public List<PluginWeb_TreeItem> TreeItems { get => treeItems; set => treeItems = value; }
    }
}
