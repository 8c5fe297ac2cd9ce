/*
 * Holds the sidebar's top-level tree items in a list that starts empty; deeper levels hang off
 * each item's Children.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_UploadSideBar
    {
        private List<PluginWeb_TreeItem> n_treeItems = new List<PluginWeb_TreeItem>();

        public PluginWeb_UploadSideBar()
        {
        }

        public List<PluginWeb_TreeItem> TreeItems
        {
            get { return n_treeItems; }
            set { n_treeItems = value; }
        }
    }
}
