/*
 * Fluent builder that fills in one PluginWeb_TreeItem and hands it back from Build. Each With
 * method sets one property and returns the builder so calls chain. RefreshSelectionState derives
 * the item's selected flag, indeterminate flag and right-side label from its direct children and
 * its FileCount, which this builder only reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal sealed class TreeItemBuilder
{
    private readonly PluginWeb_TreeItem item;

    public TreeItemBuilder()
    {
        item = new PluginWeb_TreeItem();
    }

    public TreeItemBuilder(string id, string label)
    {
        item = new PluginWeb_TreeItem
        {
            Id = id,
            Label = label
        };
    }

    public static string PrimaryText = StringTable.Get(319408012);
    public static string SecondaryText = StringTable.Get(319344441);
    public static string TertiaryText = StringTable.Get(319343703);
    public static string QuaternaryText = StringTable.Get(319407158);
    public static string QuinaryText = StringTable.Get(319407141);

    /// <summary>
    /// Replaces any existing id with a fresh random GUID string.
    /// </summary>
    public TreeItemBuilder AssignNewId()
    {
        item.Id = Guid.NewGuid().ToString();
        return this;
    }

    public TreeItemBuilder WithId(string a)
    {
        item.Id = a;
        return this;
    }

    public TreeItemBuilder WithParentId(string a)
    {
        item.ParentId = a;
        return this;
    }

    public TreeItemBuilder WithIconClass(string a)
    {
        item.IconClass = a;
        return this;
    }

    public TreeItemBuilder WithLabel(string a)
    {
        item.Label = a;
        return this;
    }

    public TreeItemBuilder WithRightSideLabel(string a)
    {
        item.RightSideLabel = a;
        return this;
    }

    public TreeItemBuilder WithStartExpanded(bool a)
    {
        item.StartExpanded = a;
        return this;
    }

    public TreeItemBuilder WithSelected(bool a)
    {
        item.IsSelected = a;
        return this;
    }

    public TreeItemBuilder WithIndeterminate(bool a)
    {
        item.IsIndeterminate = a;
        return this;
    }

    public TreeItemBuilder WithHidden(bool a)
    {
        item.IsHidden = a;
        return this;
    }

    public TreeItemBuilder WithFolder(bool a)
    {
        item.IsFolder = a;
        return this;
    }

    public TreeItemBuilder WithNotSelectable(bool a)
    {
        item.NotSelectable = a;
        return this;
    }

    public TreeItemBuilder WithNotExpandable(bool a)
    {
        item.IsNotExpandable = a;
        return this;
    }

    public TreeItemBuilder AddChild(PluginWeb_TreeItem a)
    {
        item.Children.Add(a);
        return this;
    }

    public TreeItemBuilder WithChildren(List<PluginWeb_TreeItem> a)
    {
        item.Children = a;
        return this;
    }

    /// <summary>
    /// Children must be non-null here, since the LINQ Count calls throw on null; e.g. FileCount 4
    /// with 2 selected children gives IsSelected false, IsIndeterminate true and RightSideLabel
    /// "2", and FileCount 0 leaves both flags false.
    /// </summary>
    public TreeItemBuilder RefreshSelectionState()
    {
        TotalItemCount();
        SetIndeterminateState();
        // Runs last, so the count overwrites any label set earlier by WithRightSideLabel; with no
        // selected children the label stays as it was.
        IsSelectedCount();
        return this;
    }

    public TreeItemBuilder ApplyRightSideIconToMatches(HashSet<string> strings, string by, string @do)
    {
        if (item.Children != null)
        {
            // Only direct children are matched by Id; with no match, any icon and tooltip set
            // before are kept.
            if (item.Children.Any(a => strings.Contains(a.Id)))
            {
                item.RightSideIcon = by;
                item.RightSideIconToolTip = @do;
            }
        }

        return this;
    }

    public PluginWeb_TreeItem Build()
    {
        // Returns the held item itself, so later calls on this builder still change it.
        return item;
    }

    TreeItemBuilder IsSelectedCount()
    {
        int count = item.Children.Count(a => a.IsSelected);

        if (count > 0)
            item.RightSideLabel = count.ToString();

        return this;
    }

    TreeItemBuilder TotalItemCount()
    {
        // Selected only when FileCount is positive and the number of selected children equals
        // FileCount exactly.
        item.IsSelected = CountNumOfFiles() && CountItemsWithSelected() == item.FileCount ? true : false;
        return this;
    }

    TreeItemBuilder SetIndeterminateState()
    {
        int itemsSelected = CountItemsWithSelected();
        // Partly selected means some, but not all, of FileCount are selected.
        item.IsIndeterminate = itemsSelected > 0 && itemsSelected < item.FileCount;
        return this;
    }

    bool CountNumOfFiles()
    {
        return item.FileCount > 0;
    }

    int CountItemsWithSelected()
    {
        return item.Children.Count(a => a.IsSelected);
    }
}
