/*
 * Holds the sidebar's top-level tree items, starting as an empty list; each item may carry nested
 * children.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    using System.Collections.Generic;

    public class PluginWeb_UploadSideBar
    {
        private List<PluginWeb_TreeItem> _tree_items = new List<PluginWeb_TreeItem>();

        public List<PluginWeb_TreeItem> TreeItems { get => _tree_items; set => _tree_items = value; }
    }
}
