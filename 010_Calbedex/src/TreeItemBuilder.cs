/*
 * Fluent builder around one PluginWeb_TreeItem. Each setter changes that item and returns the
 * builder, so calls can be chained. Build returns the same instance rather than a copy, so later
 * builder calls still change an item already built. UpdateSelectionState derives the item's
 * checked, indeterminate and count label from its children's IsSelected flags compared with
 * FileCount.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System;
using System.Collections.Generic;
using System.Linq;


internal sealed class TreeItemBuilder
{
    private readonly PluginWeb_TreeItem TreeItem;

    public static string TextValueA = StringResolver.ResolveString(194190433);

    public static string TextValueB = StringResolver.ResolveString(194122964);

    public static string TextValueC = StringResolver.ResolveString(194123706);

    public static string TextValueD = StringResolver.ResolveString(194191323);

    public static string TextValueE = StringResolver.ResolveString(194191304);

    public TreeItemBuilder()
    {
        TreeItem = new PluginWeb_TreeItem();
    }

    public TreeItemBuilder(string id, string label)
    {
        TreeItem = new PluginWeb_TreeItem { Id = id, Label = label };
    }

    /// <summary>
    /// A fresh random GUID replaces any id already set.
    /// </summary>
    public TreeItemBuilder GenerateId()
    {
        TreeItem.Id = Guid.NewGuid().ToString();
        return this;
    }

    public TreeItemBuilder WithId(string id)
    {
        TreeItem.Id = id;
        return this;
    }

    public TreeItemBuilder WithParentId(string parentId)
    {
        TreeItem.ParentId = parentId;
        return this;
    }

    public TreeItemBuilder WithIconClass(string iconClass)
    {
        TreeItem.IconClass = iconClass;
        return this;
    }

    public TreeItemBuilder WithLabel(string label)
    {
        TreeItem.Label = label;
        return this;
    }

    public TreeItemBuilder WithRightSideLabel(string sideLabel)
    {
        TreeItem.RightSideLabel = sideLabel;
        return this;
    }

    public TreeItemBuilder WithStartExpanded(bool startExpanded)
    {
        TreeItem.StartExpanded = startExpanded;
        return this;
    }

    public TreeItemBuilder WithSelected(bool isSelected)
    {
        TreeItem.IsSelected = isSelected;
        return this;
    }

    public TreeItemBuilder WithIndeterminate(bool isIndeterminate)
    {
        TreeItem.IsIndeterminate = isIndeterminate;
        return this;
    }

    public TreeItemBuilder WithHidden(bool isHidden)
    {
        TreeItem.IsHidden = isHidden;
        return this;
    }

    public TreeItemBuilder WithFolder(bool isFolder)
    {
        TreeItem.IsFolder = isFolder;
        return this;
    }

    public TreeItemBuilder WithNotSelectable(bool notSelectable)
    {
        TreeItem.NotSelectable = notSelectable;
        return this;
    }

    public TreeItemBuilder WithNotExpandable(bool isNotExpandable)
    {
        TreeItem.IsNotExpandable = isNotExpandable;
        return this;
    }

    public TreeItemBuilder AddChild(PluginWeb_TreeItem item)
    {
        TreeItem.Children.Add(item);
        return this;
    }

    /// <summary>
    /// The list is stored by reference, so later AddChild calls also add to the caller's list.
    /// </summary>
    public TreeItemBuilder WithChildren(List<PluginWeb_TreeItem> items)
    {
        TreeItem.Children = items;
        return this;
    }

    /// <summary>
    /// All three steps read only the children's IsSelected, which none of them change, so their
    /// order does not affect the result. With FileCount 3 and 2 selected children the item is
    /// unselected, indeterminate and labelled "2". With 3 selected it is selected, not
    /// indeterminate and labelled "3".
    /// </summary>
    public TreeItemBuilder UpdateSelectionState()
    {
        return WithIsSelected()
            .WithIsIndeterminate()
            .WithSelectedCount();
    }

    /// <summary>
    /// A null child list is skipped. If no child id is in the set, any existing icon and tooltip
    /// are left unchanged.
    /// </summary>
    public TreeItemBuilder WithRightSideIconIfChildMatches(HashSet<string> issueGroupingIdsWithIssues, string icon, string toolTip)
    {
        if (TreeItem.Children != null)
        {
            if (TreeItem.Children.Any(p => issueGroupingIdsWithIssues.Contains(p.Id)))
            {
                TreeItem.RightSideIcon = icon;
                TreeItem.RightSideIconToolTip = toolTip;
            }
        }

        return this;
    }

    public PluginWeb_TreeItem Build()
    {
        return TreeItem;
    }

    private TreeItemBuilder WithSelectedCount()
    {
        var numberOfItems = TreeItem.Children.Count(x => x.IsSelected);

        // With zero selected children the existing right-side label is kept rather than cleared.
        if (numberOfItems > 0)
        {
            TreeItem.RightSideLabel = numberOfItems.ToString();
        }

        return this;
    }

    private TreeItemBuilder WithIsSelected()
    {
        var shouldBeChecked = ShouldBeChecked();

        // The selected children are compared with FileCount, not Children.Count. A FileCount of 0
        // therefore never marks the item selected.
        TreeItem.IsSelected = shouldBeChecked && GetNumberOfCheckedElements() == TreeItem.FileCount;

        return this;
    }

    private TreeItemBuilder WithIsIndeterminate()
    {
        var numberOfWindows = GetNumberOfCheckedElements();

        // Indeterminate means some but not all of FileCount are selected, so a FileCount of 0
        // always gives false.
        var isIndeterminate = numberOfWindows > 0 && numberOfWindows < TreeItem.FileCount;
        TreeItem.IsIndeterminate = isIndeterminate;
        return this;
    }

    private bool ShouldBeChecked()
    {
        return TreeItem.FileCount > 0;
    }

    private int GetNumberOfCheckedElements()
    {
        return TreeItem.Children.Count(x => x.IsSelected);
    }
}
