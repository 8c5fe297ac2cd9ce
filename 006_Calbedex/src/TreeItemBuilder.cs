/*
 * Fluent builder that fills in a single PluginWeb_TreeItem. Each With method sets one property and
 * returns the same builder, so calls can be chained. RefreshSelectionState derives the item's
 * selected, indeterminate and right-side label values by comparing how many direct children are
 * selected against its FileCount, so Children and FileCount should be set before it is called.
 * Build hands back the same instance the builder keeps changing, so later builder calls still
 * alter an item that was already returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal sealed class TreeItemBuilder
{
    private readonly PluginWeb_TreeItem _treeItem;

    /// <summary>
    /// Shared, assignable icon names loaded from the resource table when the class is first
    /// initialized. Reassigning one changes it for every user of the class.
    /// </summary>
    public static string RightSideIconIssue = ResourceStringTable.GetString(1402918187);
    public static string RightSideIconClashGroup = ResourceStringTable.GetString(1402985886);
    public static string RightSideIconClashTest = ResourceStringTable.GetString(1402986224);
    public static string RightSideIconFile = ResourceStringTable.GetString(1402918545);
    public static string RightSideIconFolder = ResourceStringTable.GetString(1402918530);
    
    #region Constructor

    public TreeItemBuilder()
    {
        _treeItem = new PluginWeb_TreeItem();
    }

    public TreeItemBuilder(string id, string label)
    {
        _treeItem = new PluginWeb_TreeItem {Id = id, Label = label};
    }

    #endregion
    
    /// <summary>
    /// Replaces any existing Id with a newly generated GUID string, so two items built this way get
    /// different ids.
    /// </summary>
    public TreeItemBuilder WithNewId()
    {
        _treeItem.Id = Guid.NewGuid().ToString();
        return this;
    }

    public TreeItemBuilder WithId(string id)
    {
        _treeItem.Id = id;
        return this;
    }

    public TreeItemBuilder WithParentId(string id)
    {
        _treeItem.ParentId = id;
        return this;
    }

    public TreeItemBuilder WithIconClass(string iconClass)
    {
        _treeItem.IconClass = iconClass;
        return this;
    }

    public TreeItemBuilder WithLabel(string label)
    {
        _treeItem.Label = label;
        return this;
    }

    public TreeItemBuilder WithRightSideLabel(string label)
    {
        _treeItem.RightSideLabel = label;
        return this;
    }
    
    public TreeItemBuilder WithStartExpanded(bool startExpanded)
    {
        _treeItem.StartExpanded = startExpanded;
        return this;
    }

    public TreeItemBuilder WithIsSelected(bool isSelected)
    {
        _treeItem.IsSelected = isSelected;
        return this;
    }

    public TreeItemBuilder WithIsIndeterminate(bool isIndeterminate)
    {
        _treeItem.IsIndeterminate = isIndeterminate;
        return this;
    }

    public TreeItemBuilder WithIsHidden(bool isHidden)
    {
        _treeItem.IsHidden = isHidden;
        return this;
    }

    public TreeItemBuilder WithIsFolder(bool isFolder)
    {
        _treeItem.IsFolder = isFolder;
        return this;
    }

    public TreeItemBuilder WithNotSelectable(bool isNotSelectable)
    {
        _treeItem.NotSelectable = isNotSelectable;
        return this;
    }

    public TreeItemBuilder WithIsNotExpandable(bool isNotExpandable)
    {
        _treeItem.IsNotExpandable = isNotExpandable;
        return this;
    }

    /// <summary>
    /// Appends to the existing Children list, whereas WithChildren replaces the list reference
    /// itself. Children added before a later WithChildren call are therefore dropped.
    /// </summary>
    public TreeItemBuilder AddChild(PluginWeb_TreeItem child)
    {
        _treeItem.Children.Add(child);
        return this;
    }

    public TreeItemBuilder WithChildren(List<PluginWeb_TreeItem> children)
    {
        _treeItem.Children = children;
        return this;
    }

    /// <summary>
    /// Take FileCount 3 with two children selected: IsSelected becomes false, IsIndeterminate true
    /// and RightSideLabel "2". With all three selected, the item is selected, not indeterminate,
    /// and labelled "3". With none selected, RightSideLabel keeps whatever value it already had.
    /// </summary>
    public TreeItemBuilder RefreshSelectionState()
    {
        return WithIsSelectedIfFileOrHasAllChildrenSelected().WithIsIndeterminateIfFileOrHasChildrenSelected()
            .WithRightSideLabelOfFileCountOfSelectecItems();
    }

    /// <summary>
    /// Sets the right-side icon and tooltip when at least one direct child's Id is in
    /// selectedItems. Otherwise, or when Children is null, the icon is left unchanged.
    /// </summary>
    public TreeItemBuilder WithIconWhenAnyChildMatches(HashSet<string> selectedItems, string selectedIconClass, string selectedIconTooltip)
    {
        if (_treeItem.Children != null)
        {
            if (_treeItem.Children.Any(treeItem => selectedItems.Contains(treeItem.Id)))
            {
                _treeItem.RightSideIcon = selectedIconClass;
                _treeItem.RightSideIconToolTip = selectedIconTooltip;
            }    
        }
        
        return this;
    }
    
    public PluginWeb_TreeItem Build()
    {
        return _treeItem;
    }        
    
    private TreeItemBuilder WithRightSideLabelOfFileCountOfSelectecItems()
    {
        var selectedFileCount = GetSelectedFileCount();

        if (selectedFileCount > 0)
        {
            _treeItem.RightSideLabel = selectedFileCount.ToString();
        }

        return this;
    }
    
    private TreeItemBuilder WithIsSelectedIfFileOrHasAllChildrenSelected()
    {
        // An item with FileCount 0 is never marked selected, even if every child is selected.
        _treeItem.IsSelected = HasFiles() && GetSelectedFileCount() == _treeItem.FileCount;

        return this;
    }
    
    private TreeItemBuilder WithIsIndeterminateIfFileOrHasChildrenSelected()
    {
        var selectedFileCount = GetSelectedFileCount();
        _treeItem.IsIndeterminate = selectedFileCount > 0 && selectedFileCount < _treeItem.FileCount;

        return this;
    }
    
    private bool HasFiles()
    {
        return _treeItem.FileCount > 0;
    }
    
    /// <summary>
    /// Counts only direct children that have IsSelected set, not grandchildren. A null Children
    /// list makes Enumerable.Count throw.
    /// </summary>
    private int GetSelectedFileCount()
    {
        return _treeItem.Children.Count(treeItem => treeItem.IsSelected);
    }
}
