/*
 * Fluent builder for one PluginWeb_TreeItem: each With or Add method sets one field and returns
 * the same builder. Build returns the very item held, not a copy, so later builder calls still
 * change it. ApplyDerivedState sets the item's selection state from its children: IsSelected when
 * the selected-child count equals FileCount, IsIndeterminate when the count lies strictly between
 * zero and FileCount, and the right-side label as that count. Children and FileCount must be set
 * before ApplyDerivedState is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal sealed class TreeItemBuilder
{
	public TreeItemBuilder()
	{
		this.treeItem = new PluginWeb_TreeItem();
	}

	public TreeItemBuilder(string id, string label)
	{
		this.treeItem = new PluginWeb_TreeItem
		{
			Id = id,
			Label = label
		};
	}

	public TreeItemBuilder CreateWithNewId()
	{
		// Overwrites any existing Id with a fresh random GUID in its default hyphenated string
		// form.
		Guid newGuid = Guid.NewGuid();
		this.treeItem.Id = newGuid.ToString();
		return this;
	}

	public TreeItemBuilder WithId(string id)
	{
		this.treeItem.Id = id;
		return this;
	}

	public TreeItemBuilder WithParentId(string parentId)
	{
		this.treeItem.ParentId = parentId;
		return this;
	}

	public TreeItemBuilder WithIconClass(string iconClass)
	{
		this.treeItem.IconClass = iconClass;
		return this;
	}

	public TreeItemBuilder WithLabel(string label)
	{
		this.treeItem.Label = label;
		return this;
	}

	public TreeItemBuilder WithRightSideLabel(string rightSideLabel)
	{
		this.treeItem.RightSideLabel = rightSideLabel;
		return this;
	}

	public TreeItemBuilder WithStartExpanded(bool startExpanded)
	{
		this.treeItem.StartExpanded = startExpanded;
		return this;
	}

	public TreeItemBuilder WithIsSelected(bool isSelected)
	{
		this.treeItem.IsSelected = isSelected;
		return this;
	}

	public TreeItemBuilder WithIsIndeterminate(bool isIndeterminate)
	{
		this.treeItem.IsIndeterminate = isIndeterminate;
		return this;
	}

	public TreeItemBuilder WithIsHidden(bool isHidden)
	{
		this.treeItem.IsHidden = isHidden;
		return this;
	}

	public TreeItemBuilder WithIsFolder(bool isFolder)
	{
		this.treeItem.IsFolder = isFolder;
		return this;
	}

	public TreeItemBuilder WithNotSelectable(bool notSelectable)
	{
		this.treeItem.NotSelectable = notSelectable;
		return this;
	}

	public TreeItemBuilder WithIsNotExpandable(bool isNotExpandable)
	{
		this.treeItem.IsNotExpandable = isNotExpandable;
		return this;
	}

	public TreeItemBuilder AddChild(PluginWeb_TreeItem child)
	{
		// Appends to whatever list Children currently holds, so after WithChildren this also
		// changes the caller's list.
		this.treeItem.Children.Add(child);
		return this;
	}

	public TreeItemBuilder WithChildren(List<PluginWeb_TreeItem> children)
	{
		// Stores the caller's list itself, not a copy.
		this.treeItem.Children = children;
		return this;
	}

	public TreeItemBuilder ApplyDerivedState()
	{
		// None of the three updates reads another's result, so their order does not matter; a null
		// Children makes LINQ Count throw ArgumentNullException.
		this.UpdateIsSelected();
		this.UpdateIsIndeterminate();
		this.UpdateRightSideLabel();
		return this;
	}

	public TreeItemBuilder WithRightSideIconIfAnyMatch(HashSet<string> ids, string icon, string toolTip)
	{
		// A null Children is tolerated here, unlike in ApplyDerivedState. The icon and tooltip
		// change only when some child's Id is in ids; otherwise earlier values stay.
		if (this.treeItem.Children != null && this.treeItem.Children.Any((PluginWeb_TreeItem child) => ids.Contains(child.Id)))
		{
			this.treeItem.RightSideIcon = icon;
			this.treeItem.RightSideIconToolTip = toolTip;
		}
		return this;
	}

	public PluginWeb_TreeItem Build()
	{
		return this.treeItem;
	}

	private TreeItemBuilder UpdateRightSideLabel()
	{
		int num = this.treeItem.Children.Count((PluginWeb_TreeItem child) => child.IsSelected);
		// With no child selected, any label set earlier, for example through WithRightSideLabel,
		// is kept.
		if (num > 0)
		{
			this.treeItem.RightSideLabel = num.ToString();
		}
		return this;
	}

	private TreeItemBuilder UpdateIsSelected()
	{
		bool isSelected;
		if (this.HasFiles())
		{
			// Compares against FileCount, not Children.Count: with FileCount 3, three selected
			// children give true and two give false.
			isSelected = (this.CountSelectedChildren() == this.treeItem.FileCount);
		}
		else
		{
			// A FileCount of zero or less always gives false, even when children are selected.
			isSelected = false;
		}
		this.treeItem.IsSelected = isSelected;
		return this;
	}

	private TreeItemBuilder UpdateIsIndeterminate()
	{
		int num = this.CountSelectedChildren();
		// With FileCount 4, one selected child gives true, while zero or four give false; a count
		// above FileCount gives false here and in UpdateIsSelected.
		this.treeItem.IsIndeterminate = (num > 0 && num < this.treeItem.FileCount);
		return this;
	}

	private bool HasFiles()
	{
		return this.treeItem.FileCount > 0;
	}

	private int CountSelectedChildren()
	{
		return this.treeItem.Children.Count((PluginWeb_TreeItem child) => child.IsSelected);
	}

	/// <summary>
	/// Resolved once when the type initializes; no method of this builder reads these keys.
	/// </summary>
	public static string LookupKeyOne = ResourceStrings.upq(-1626865039);

	public static string LookupKeyTwo = ResourceStrings.upq(-1626797372);

	public static string LookupKeyThree = ResourceStrings.upq(-1626797654);

	public static string LookupKeyFour = ResourceStrings.upq(-1626865205);

	public static string LookupKeyFive = ResourceStrings.upq(-1626865192);

	/// <summary>
	/// The reference is fixed for the builder's life, but the item's fields stay mutable.
	/// </summary>
	private readonly PluginWeb_TreeItem treeItem;
}
