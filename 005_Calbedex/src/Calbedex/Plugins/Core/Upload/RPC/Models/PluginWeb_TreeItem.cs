/*
 * Describes one node of a tree for the upload web view, with labels, icon details and display or
 * selection flags. Nested nodes hang below it through Children. Each selection, hiding and
 * expansion flag starts as false.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_TreeItem
    {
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
        public bool StartExpanded { get; set; } = false;
        public bool IsHidden { get; set; } = false;
        public bool IsSelected { get; set; } = false;
        public bool IsIndeterminate { get; set; } = false;
        public bool NotSelectable { get; set; } = false;
        public bool IsNotExpandable { get; set; } = false;
        public List<PluginWeb_TreeItem> Children { get; set; } = new List<PluginWeb_TreeItem>();
        /// <summary>
        /// Counts only direct children, not deeper descendants: a folder holding two subfolders of
        /// three files each reports 2.
        /// </summary>
        public int FileCount => Children.Count;
    }
}
