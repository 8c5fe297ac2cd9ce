/*
 * Builds a PluginWeb_TreeItem through chained calls that each set one property and return the same
 * builder. UpdateSelectionState works out the item's selected, indeterminate and count-label state
 * from its direct children's IsSelected flags and its FileCount. ApplyIconForMatches sets a
 * right-side icon when a direct child's Id is in a given set. Build returns the wrapped instance
 * itself, so calls made on the builder afterwards still change the returned item.
 */
using System.Collections.Generic;
using System;
using System.Linq;

using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Navisworks.BIM.Upload.WebModels
{
    // TreeItem builder
    internal sealed class TreeItemBuilder
    {
        /// <summary>
        /// These display texts are public static and not readonly, so an assignment anywhere
        /// changes them for every later reader.
        /// </summary>
        public static string LookupKeyOne = "Loading...";
        public static string LookupKeyTwo = "Retrieving tree... ";
        public static string LookupKeyThree = "Please wait..."; 
        public static string LookupKeyFour = "All objects";
        public static string LookupKeyFive = "Failed to fetch upload target";

        private readonly PluginWeb_TreeItem treeItem;

        public TreeItemBuilder()
        {
            treeItem = new PluginWeb_TreeItem();
        }

        public TreeItemBuilder(string id, string label)
        {
            treeItem = new PluginWeb_TreeItem { Id = id, Label = label };
        }

        public TreeItemBuilder AssignNewId() => WithId(System.Guid.NewGuid().ToString());
        public TreeItemBuilder WithId(string id) 
        {
            treeItem.Id = id;
            return this;
        }

        public TreeItemBuilder WithParentId(string parentId) 
        {
            treeItem.ParentId = parentId;
            return this;
        }

        public TreeItemBuilder WithIconClass(string iconClass) 
        {
            treeItem.IconClass = iconClass;
            return this;
        }

        public TreeItemBuilder WithLabel(string label) 
        {
            treeItem.Label = label;
            return this;
        }

        public TreeItemBuilder WithRightSideLabel(string rightSideLabel)
        {
            treeItem.RightSideLabel = rightSideLabel;
            return this;
        }

        public TreeItemBuilder WithStartExpanded(bool startExpanded)
        {
            treeItem.StartExpanded = startExpanded;
            return this;
        }

        public TreeItemBuilder WithIsSelected(bool isSelected)
        {
            treeItem.IsSelected = isSelected;
            return this;
        }

        public TreeItemBuilder WithIsIndeterminate(bool isIndeterminate)
        {
            treeItem.IsIndeterminate = isIndeterminate;
            return this;
        }

        public TreeItemBuilder WithIsHidden(bool isHidden)
        {
            treeItem.IsHidden = isHidden;
            return this;
        }

        public TreeItemBuilder WithIsFolder(bool isFolder)
        {
            treeItem.IsFolder = isFolder;
            return this;
        }

        public TreeItemBuilder WithNotSelectable(bool notSelectable)
        {
            treeItem.NotSelectable = notSelectable;
            return this;
        }

        public TreeItemBuilder WithIsNotExpandable(bool isNotExpandable)
        {
            treeItem.IsNotExpandable = isNotExpandable;
            return this;
        }
        
        /// <summary>
        /// Appends to the current Children list. WithChildren below stores the caller's list
        /// itself, so later AddChild calls also add to that caller's list.
        /// </summary>
        public TreeItemBuilder AddChild(PluginWeb_TreeItem child) 
        {
            treeItem.Children.Add(child);
            return this;
        }

        public TreeItemBuilder WithChildren(List<PluginWeb_TreeItem> children) 
        {
            treeItem.Children = children;
            return this;
        }

        /// <summary>
        /// Reads the current children and FileCount, so call it after both are set. With FileCount
        /// 4, two selected children give IsSelected false, IsIndeterminate true and label "2"; four
        /// selected children give true, false and "4".
        /// </summary>
        public TreeItemBuilder UpdateSelectionState()
        {
            UpdateIsSelected();
            UpdateIsIndeterminate();
            UpdateSelectedCountLabel();
            return this;
        }

        /// <summary>
        /// Checks only direct children, not deeper descendants. With no match, or with Children
        /// null, any icon and tooltip already set are left as they are.
        /// </summary>
        public TreeItemBuilder ApplyIconForMatches(HashSet<string> objectIdsForDocument, string rightSideIcon, string rightSideIconToolTip)
        {
            if (treeItem.Children?.Any(x => objectIdsForDocument.Contains(x.Id)) == true) 
            {
                treeItem.RightSideIcon = rightSideIcon;
                treeItem.RightSideIconToolTip = rightSideIconToolTip;
            }

            return this;
        }
        
        public PluginWeb_TreeItem Build()
        {
            return treeItem;
        }

        private TreeItemBuilder UpdateSelectedCountLabel()
        {
            var numberOfSelected = treeItem.Children.Count(x => x.IsSelected);
            // With no selected child, the label is left unchanged rather than cleared.
            if (numberOfSelected > 0) 
            {
                treeItem.RightSideLabel = numberOfSelected.ToString();
            }
            return this;
        }

        private TreeItemBuilder UpdateIsSelected()
        {
            // The selected count is compared with FileCount, not with the number of children, and
            // an item with FileCount 0 is never selected.
            treeItem.IsSelected = HasFiles() && CountSelectedChildren() == treeItem.FileCount;
            return this;
        }

        private TreeItemBuilder UpdateIsIndeterminate()
        {
            var numberOfSelected = CountSelectedChildren();
            treeItem.IsIndeterminate = numberOfSelected > 0 && numberOfSelected < treeItem.FileCount;
            return this;
        }

        private bool HasFiles()
        {
            return treeItem.FileCount > 0;
        }

        private int CountSelectedChildren()
        {
            return treeItem.Children.Count(x => x.IsSelected);
        }
    }
}
