/*
 * Holds the root items of the upload sidebar tree; nested items hang off each item's Children, and
 * the list starts empty.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_UploadSideBar
    {
        private List<PluginWeb_TreeItem> treeItems = new List<PluginWeb_TreeItem>();
        public List<PluginWeb_TreeItem> TreeItems
        {
            get => this.treeItems;

            set => this.treeItems = value;
        }
    }
}
