/*
 * Fluent builder around a single PluginWeb_TreeItem: every With method sets one property and
 * returns the same builder, so calls chain. Build hands back that same instance rather than a
 * copy, so builder calls made after Build still change the returned item. ApplySelectionState
 * derives the selected, indeterminate and count-label values from the direct children. The static
 * strings are shared, reassignable icon class names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal sealed class TreeItemBuilder {
    private readonly PluginWeb_TreeItem _currentPluginWebTreeItem;

    public TreeItemBuilder() {
        _currentPluginWebTreeItem = new PluginWeb_TreeItem();
    }

    public TreeItemBuilder(string id, string label) {
        _currentPluginWebTreeItem = new PluginWeb_TreeItem { Id = id, Label = label };
    }

    public static string PrimaryText = "pluginTree-icon-folder";
    public static string SecondaryText = "pluginTree-icon-config";
    public static string TertiaryText = "pluginTree-icon-success";
    public static string QuaternaryText = "pluginTree-icon-info";
    public static string QuinaryText = "pluginTree-icon-warning";

    /// <summary>
    /// Assigns a fresh random GUID string, replacing any existing id.
    /// </summary>
    public TreeItemBuilder WithNewId() {
        _currentPluginWebTreeItem.Id = Guid.NewGuid().ToString();
        return this;
    }

    public TreeItemBuilder WithId(string value)
    {
        _currentPluginWebTreeItem.Id = value;
        return this;
    }

    public TreeItemBuilder WithParentId(string value)
    {
        _currentPluginWebTreeItem.ParentId = value;
        return this;
    }


    public TreeItemBuilder WithIconClass(string value) {
        _currentPluginWebTreeItem.IconClass = value;
        return this;
    }

    public TreeItemBuilder WithLabel(string value) {
        _currentPluginWebTreeItem.Label = value;
        return this;
    }

    public TreeItemBuilder WithRightSideLabel(string value) {
        _currentPluginWebTreeItem.RightSideLabel = value;
        return this;
    }

    public TreeItemBuilder WithStartExpanded(bool value) {
        _currentPluginWebTreeItem.StartExpanded = value;
        return this;
    }

    public TreeItemBuilder WithIsSelected(bool value) {
        _currentPluginWebTreeItem.IsSelected = value;
        return this;
    }

    public TreeItemBuilder WithIsIndeterminate(bool value) {
        _currentPluginWebTreeItem.IsIndeterminate = value;
        return this;
    }

    public TreeItemBuilder WithIsHidden(bool isHidden) {
        _currentPluginWebTreeItem.IsHidden = isHidden;
        return this;
    }

    public TreeItemBuilder WithIsFolder(bool isFolder) {
        _currentPluginWebTreeItem.IsFolder = isFolder;
        return this;
    }

    public TreeItemBuilder WithNotSelectable(bool value) {
        _currentPluginWebTreeItem.NotSelectable = value;
        return this;
    }

    public TreeItemBuilder WithIsNotExpandable(bool value) {
        _currentPluginWebTreeItem.IsNotExpandable = value;
        return this;
    }

    /// <summary>
    /// Appends to the current Children list, whereas WithChildren replaces the list reference:
    /// children added earlier are dropped, and the item then shares the caller's list.
    /// </summary>
    public TreeItemBuilder WithChild(PluginWeb_TreeItem child) {
        _currentPluginWebTreeItem.Children.Add(child);
        return this;
    }

    public TreeItemBuilder WithChildren(List<PluginWeb_TreeItem> children) {
        _currentPluginWebTreeItem.Children = children;
        return this;
    }

    /// <summary>
    /// The three steps compare the number of selected direct children with FileCount. Example:
    /// FileCount 3 with two selected children gives IsSelected false, IsIndeterminate true and
    /// label "2"; with all three selected it gives true, false and "3". With none selected both
    /// flags are false and the label is left as it was. With FileCount 0 both flags are false.
    /// </summary>
    public TreeItemBuilder ApplySelectionState() {
        SetSelectStateFromChildNodes();
        SetIndeterminateStateFromChildNodes();
        SetRightSideLabelFromSelectedCount();
        return this;
    }

    /// <summary>
    /// Only direct children are checked. The icon and tooltip are set when at least one child id is
    /// in selectedIds; otherwise, or when Children is null, the earlier values stay.
    /// </summary>
    public TreeItemBuilder ApplyRightSideIconForMatches(HashSet<string> selectedIds, string rightSideIcon, string rightSideIconToolTip) {
        if (_currentPluginWebTreeItem.Children == null)
            return this;
        if (_currentPluginWebTreeItem.Children.Any(n => selectedIds.Contains(n.Id))) {
            _currentPluginWebTreeItem.RightSideIcon = rightSideIcon;
            _currentPluginWebTreeItem.RightSideIconToolTip = rightSideIconToolTip;
        }

        return this;
    }

    public PluginWeb_TreeItem Build() {
        return _currentPluginWebTreeItem;
    }

    /// <summary>
    /// The label is written only for a positive count, so zero keeps any label set before.
    /// </summary>
    private TreeItemBuilder SetRightSideLabelFromSelectedCount() {
        var cnt = _currentPluginWebTreeItem.Children.Count(w => w.IsSelected);
        if (cnt > 0)
            _currentPluginWebTreeItem.RightSideLabel = $"{cnt}";
        return this;
    }

    private TreeItemBuilder SetSelectStateFromChildNodes() {
        // A FileCount of zero or less always gives false, even if children are selected.
        _currentPluginWebTreeItem.IsSelected = HasChildFiles() && GetSelectedFilesCountFromChildren() == _currentPluginWebTreeItem.FileCount;
        return this;
    }

    private TreeItemBuilder SetIndeterminateStateFromChildNodes() {
        int count = GetSelectedFilesCountFromChildren();
        _currentPluginWebTreeItem.IsIndeterminate = count > 0 && count < _currentPluginWebTreeItem.FileCount;
        return this;
    }

    private bool HasChildFiles() {
        return _currentPluginWebTreeItem.FileCount > 0;
    }

    private int GetSelectedFilesCountFromChildren() {
        return _currentPluginWebTreeItem.Children.Count(w => w.IsSelected);
    }
}
