/*
 * Describes one node of a tree for display. Each node has string fields for its id, its parent's
 * id, label, icon class, and a right-side label and icon with color and tooltip. It also has
 * boolean flags for header, folder, expansion, visibility and selection state, and a list of child
 * nodes of the same type, so nodes nest to any depth. Every member is a plain get/set pair except
 * FileCount, which is derived from Children.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_TreeItem
    {
        private string n_id;
        private string n_parentId;
        private string n_label;
        private string n_rightSideLabel;
        private string n_rightSideIcon;
        private string n_rightSideIconColor;
        private string n_rightSideIconToolTip;
        private string n_iconClass;
        /// <summary>
        /// The eight flags start false, and nothing here keeps them consistent with one another;
        /// for example, IsSelected and IsIndeterminate can both be true at once.
        /// </summary>
        private bool n_isHeader;
        private bool n_isFolder;
        private bool n_startExpanded;
        private bool n_isHidden;
        private bool n_isSelected;
        private bool n_isIndeterminate;
        private bool n_notSelectable;
        private bool n_isNotExpandable;
        /// <summary>
        /// Starts as an empty list rather than null, so a new item can take children and reports a
        /// FileCount of 0 without setup.
        /// </summary>
        private List<PluginWeb_TreeItem> n_children = new List<PluginWeb_TreeItem>();

        public PluginWeb_TreeItem()
        {
        }

        public string Id
        {
            get { return n_id; }
            set { n_id = value; }
        }

        public string ParentId
        {
            get { return n_parentId; }
            set { n_parentId = value; }
        }

        public string Label
        {
            get { return n_label; }
            set { n_label = value; }
        }

        public string RightSideLabel
        {
            get { return n_rightSideLabel; }
            set { n_rightSideLabel = value; }
        }

        public string RightSideIcon
        {
            get { return n_rightSideIcon; }
            set { n_rightSideIcon = value; }
        }

        public string RightSideIconColor
        {
            get { return n_rightSideIconColor; }
            set { n_rightSideIconColor = value; }
        }

        public string RightSideIconToolTip
        {
            get { return n_rightSideIconToolTip; }
            set { n_rightSideIconToolTip = value; }
        }

        public string IconClass
        {
            get { return n_iconClass; }
            set { n_iconClass = value; }
        }

        public bool IsHeader
        {
            get { return n_isHeader; }
            set { n_isHeader = value; }
        }

        public bool IsFolder
        {
            get { return n_isFolder; }
            set { n_isFolder = value; }
        }

        public bool StartExpanded
        {
            get { return n_startExpanded; }
            set { n_startExpanded = value; }
        }

        public bool IsHidden
        {
            get { return n_isHidden; }
            set { n_isHidden = value; }
        }

        public bool IsSelected
        {
            get { return n_isSelected; }
            set { n_isSelected = value; }
        }

        public bool IsIndeterminate
        {
            get { return n_isIndeterminate; }
            set { n_isIndeterminate = value; }
        }

        public bool NotSelectable
        {
            get { return n_notSelectable; }
            set { n_notSelectable = value; }
        }

        public bool IsNotExpandable
        {
            get { return n_isNotExpandable; }
            set { n_isNotExpandable = value; }
        }

        public List<PluginWeb_TreeItem> Children
        {
            get { return n_children; }
            // Replaces the whole list by reference; if null is assigned, reading FileCount throws
            // NullReferenceException.
            set { n_children = value; }
        }

        /// <summary>
        /// Counts only direct children, whatever their kind: a folder holding two files and one
        /// subfolder with three files gives 3, not 5, since the subfolder entry counts as one and
        /// grandchildren are not visited.
        /// </summary>
        public int FileCount
        {
            get { return Children.Count; }
        }
    }
}
