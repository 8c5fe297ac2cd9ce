/*
 * Mutable node for a display tree. Each item carries text for a label and for a right-side label,
 * icon, colour and tooltip, plus independent flags for header, folder, expansion, visibility,
 * selection and selectability. Nesting is built two ways: the Children list holds the actual
 * sub-items, while ParentId only stores a parent's identifier as text. Nothing here keeps the two
 * in step or checks that Id values are unique. FileCount reads straight from Children, so it
 * reflects whatever list is currently assigned.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_TreeItem
    {
        public PluginWeb_TreeItem()
        {
        }

        private string id;
        public string Id
        {
            get => this.id;

            set => this.id = value;
        }

        /// <summary>
        /// Plain identifier text with no link to any object; adding an item to another item's
        /// Children does not set this.
        /// </summary>
        private string parentId;
        public string ParentId
        {
            get => this.parentId;

            set => this.parentId = value;
        }

        private string label;
        public string Label
        {
            get => this.label;

            set => this.label = value;
        }

        private string rightSideLabel;
        public string RightSideLabel
        {
            get => this.rightSideLabel;

            set => this.rightSideLabel = value;
        }

        private string rightSideIcon;
        public string RightSideIcon
        {
            get => this.rightSideIcon;

            set => this.rightSideIcon = value;
        }

        private string rightSideIconColor;
        public string RightSideIconColor
        {
            get => this.rightSideIconColor;

            set => this.rightSideIconColor = value;
        }

        private string rightSideIconToolTip;
        public string RightSideIconToolTip
        {
            get => this.rightSideIconToolTip;

            set => this.rightSideIconToolTip = value;
        }

        private string iconClass;
        public string IconClass
        {
            get => this.iconClass;

            set => this.iconClass = value;
        }

        private bool isHeader;
        public bool IsHeader
        {
            get => this.isHeader;

            set => this.isHeader = value;
        }

        private bool isFolder;
        public bool IsFolder
        {
            get => this.isFolder;

            set => this.isFolder = value;
        }

        private bool startExpanded;
        public bool StartExpanded
        {
            get => this.startExpanded;

            set => this.startExpanded = value;
        }

        private bool isHidden;
        public bool IsHidden
        {
            get => this.isHidden;

            set => this.isHidden = value;
        }

        private bool isSelected;
        public bool IsSelected
        {
            get => this.isSelected;

            set => this.isSelected = value;
        }

        /// <summary>
        /// Stored separately from IsSelected; nothing in this class works it out from the selection
        /// state of the children.
        /// </summary>
        private bool isIndeterminate;
        public bool IsIndeterminate
        {
            get => this.isIndeterminate;

            set => this.isIndeterminate = value;
        }

        private bool notSelectable;
        public bool NotSelectable
        {
            get => this.notSelectable;

            set => this.notSelectable = value;
        }

        private bool isNotExpandable;
        public bool IsNotExpandable
        {
            get => this.isNotExpandable;

            set => this.isNotExpandable = value;
        }

        /// <summary>
        /// Starts as an empty list so FileCount returns 0 on a new item; Children must stay
        /// non-null for FileCount to work.
        /// </summary>
        private System.Collections.Generic.List<PluginWeb_TreeItem> children = new System.Collections.Generic.List<PluginWeb_TreeItem>();
        public System.Collections.Generic.List<PluginWeb_TreeItem> Children
        {
            get => this.children;

            set => this.children = value;
        }

        /// <summary>
        /// The number of direct children of this tree item
        /// </summary>
        public int FileCount
        {
            // Counts only the first level, whether or not those children are folders: a folder
            // holding two subfolders of three files each gives 2, not 6.
            get => this.Children.Count;
        }
    }
}
