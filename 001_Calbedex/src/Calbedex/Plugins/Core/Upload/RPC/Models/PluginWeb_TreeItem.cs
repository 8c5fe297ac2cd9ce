/*
 * A display node for a tree in the upload view. Each node carries its own text, icon and state
 * flags, and nests further nodes in Children. A whole tree can be built from a single root this
 * way.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_TreeItem
    {
        string id;
        string parentId;
        string label;
        string rightSideLabel;
        string rightSideIcon;
        string rightSideIconColor;
        string rightSideIconToolTip;
        string iconClass;
        bool isHeader;
        bool isFolder;
        bool startExpanded;
        bool isHidden;
        bool isSelected;
        bool isIndeterminate;
        bool notSelectable;
        bool isNotExpandable;
        /// <summary>
        /// Starts as an empty list, so a new node reports FileCount 0 and children can be added
        /// without creating the list first.
        /// </summary>
        List<PluginWeb_TreeItem> children = new List<PluginWeb_TreeItem>();

        public PluginWeb_TreeItem() { }

        public string Id { get => id; set => id = value; }
        public string ParentId { get => parentId; set => parentId = value; }
        public string Label { get => label; set => label = value; }
        public string RightSideLabel { get => rightSideLabel; set => rightSideLabel = value; }
        public string RightSideIcon { get => rightSideIcon; set => rightSideIcon = value; }
        public string RightSideIconColor { get => rightSideIconColor; set => rightSideIconColor = value; }
        public string RightSideIconToolTip { get => rightSideIconToolTip; set => rightSideIconToolTip = value; }
        public string IconClass { get => iconClass; set => iconClass = value; }
        /// <summary>
        /// These flags are plain stored values. Nothing in this class keeps them consistent with
        /// each other or with the children, such as making a folder's selection agree with its
        /// children's.
        /// </summary>
        public bool IsHeader { get => isHeader; set => isHeader = value; }
        public bool IsFolder { get => isFolder; set => isFolder = value; }
        public bool StartExpanded { get => startExpanded; set => startExpanded = value; }
        public bool IsHidden { get => isHidden; set => isHidden = value; }
        public bool IsSelected { get => isSelected; set => isSelected = value; }
        public bool IsIndeterminate { get => isIndeterminate; set => isIndeterminate = value; }
        public bool NotSelectable { get => notSelectable; set => notSelectable = value; }
        public bool IsNotExpandable { get => isNotExpandable; set => isNotExpandable = value; }
        public List<PluginWeb_TreeItem> Children { get => children; set => children = value; }
        /// <summary>
        /// Counts only direct entries in Children, folders included, not every descendant. For
        /// example, a node with two subfolders that each hold three files reports 2.
        /// </summary>
        public int FileCount => Children.Count;
    }
}
