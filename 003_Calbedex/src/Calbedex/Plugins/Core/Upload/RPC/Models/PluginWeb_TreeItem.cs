/*
 * Describes one node of a tree sent to the web view, with its id, parent id, labels, icons, flags
 * for header, folder, expansion, visibility and selection, and a nested list of child nodes.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_TreeItem
    {
        public PluginWeb_TreeItem()
        {
        }

        public string Id { get; set; }

        public string ParentId { get; set; }

        public string Label { get; set; }

        public string RightSideLabel { get; set; }

        public string RightSideIcon { get; set; }

        public string RightSideIconColor { get; set; }

        public string RightSideIconToolTip { get; set; }

        public string IconClass { get; set; }

        public bool IsHeader { get; set; }

        public bool IsFolder { get; set; }

        public bool StartExpanded { get; set; }

        public bool IsHidden { get; set; }

        public bool IsSelected { get; set; }

        public bool IsIndeterminate { get; set; }

        public bool NotSelectable { get; set; }

        public bool IsNotExpandable { get; set; }

        /// <summary>
        /// Starts as an empty list rather than null, so FileCount and loops over Children work on a
        /// new item.
        /// </summary>
        public List<PluginWeb_TreeItem> Children { get; set; } = new List<PluginWeb_TreeItem>();

        /// <summary>
        /// Counts only direct children, folders included; grandchildren are not added in.
        /// </summary>
        public int FileCount => Children.Count;
    }
}
