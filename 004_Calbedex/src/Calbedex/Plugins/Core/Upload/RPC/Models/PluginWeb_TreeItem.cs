/*
 * Describes one node of a tree shown in the web view. Each node holds an identifier, a parent
 * identifier, display text and icon data, and flags for header, folder, expansion, visibility and
 * selection. Nodes nest through the Children list. ParentId is a plain stored string that the
 * class never compares with that nesting.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    using System.Collections.Generic;

    public class PluginWeb_TreeItem
    {
        private string _id;
        private string _parent_id;
        private string _label;
        private string _right_side_label;
        private string _right_side_icon;
        private string _right_side_icon_color;
        private string _right_side_icon_tooltip;
        private string _icon_class;
        private bool _is_header;
        private bool _is_folder;
        private bool _start_expanded;
        private bool _is_hidden;
        private bool _is_selected;
        private bool _isIndeterminate;
        private bool _not_selectable;
        private bool _is_not_expandable;

        /// <summary>
        /// Starts as an empty list, so children can be added without a null check. The Children
        /// setter can still replace it, including with null.
        /// </summary>
        private List<PluginWeb_TreeItem> _children = new List<PluginWeb_TreeItem>();

        public PluginWeb_TreeItem()
        {
        }

        public string Id { get => _id; set => _id = value; }

        public string ParentId { get => _parent_id; set => _parent_id = value; }

        public string Label { get => _label; set => _label = value; }

        public string RightSideLabel { get => _right_side_label; set => _right_side_label = value; }

        public string RightSideIcon { get => _right_side_icon; set => _right_side_icon = value; }

        public string RightSideIconColor { get => _right_side_icon_color; set => _right_side_icon_color = value; }

        public string RightSideIconToolTip { get => _right_side_icon_tooltip; set => _right_side_icon_tooltip = value; }

        public string IconClass { get => _icon_class; set => _icon_class = value; }

        public bool IsHeader { get => _is_header; set => _is_header = value; }

        public bool IsFolder { get => _is_folder; set => _is_folder = value; }

        public bool StartExpanded { get => _start_expanded; set => _start_expanded = value; }

        public bool IsHidden { get => _is_hidden; set => _is_hidden = value; }

        public bool IsSelected { get => _is_selected; set => _is_selected = value; }

        public bool IsIndeterminate { get => _isIndeterminate; set => _isIndeterminate = value; }

        public bool NotSelectable { get => _not_selectable; set => _not_selectable = value; }

        public bool IsNotExpandable { get => _is_not_expandable; set => _is_not_expandable = value; }

        public List<PluginWeb_TreeItem> Children { get => _children; set => _children = value; }

        public int FileCount
        {
            get
            {
                // Counts direct children only, folders and files alike, not deeper descendants.
                // For example, a folder holding two files and one subfolder with three files gives
                // 3. Throws if Children was set to null.
                return Children.Count;
            }
        }
    }
}
