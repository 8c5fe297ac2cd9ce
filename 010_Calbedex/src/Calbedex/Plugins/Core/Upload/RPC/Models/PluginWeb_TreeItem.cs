/*
 * Holds one node of a display tree: identifiers, labels, right-side icon settings, display and
 * selection flags, and a nested list of child nodes. Each node owns its own Children list, so a
 * whole tree can be built by nesting items. All members are plain settable values with no checks
 * or events.
 */
using System.Collections.Generic;

#nullable disable
namespace Calbedex.Plugins.Core.Upload.RPC.Models;

public class PluginWeb_TreeItem
{
  private string _id;
  /// <summary>
  /// ParentId and Children are set independently. Nothing here keeps a parent's Children list
  /// consistent with its children's ParentId values.
  /// </summary>
  private string _parentId;
  private string _label;
  private string _rightSideLabel;
  private string _rightSideIcon;
  private string _rightSideIconColor;
  private string _rightSideIconToolTip;
  private string _iconClass;
  private bool _isHeader;
  private bool _isFolder;
  private bool _startExpanded;
  private bool _isHidden;
  private bool _isSelected;
  private bool _isIndeterminate;
  private bool _notSelectable;
  private bool _isNotExpandable;
  /// <summary>
  /// Starts as an empty list rather than null. Children can be added to a new item at once, and
  /// FileCount starts at 0.
  /// </summary>
  private List<PluginWeb_TreeItem> _children = new List<PluginWeb_TreeItem>();

  public string Id
  {
    get => this._id;
    set => this._id = value;
  }

  public string ParentId
  {
    get => this._parentId;
    set => this._parentId = value;
  }

  public string Label
  {
    get => this._label;
    set => this._label = value;
  }

  public string RightSideLabel
  {
    get => this._rightSideLabel;
    set => this._rightSideLabel = value;
  }

  public string RightSideIcon
  {
    get => this._rightSideIcon;
    set => this._rightSideIcon = value;
  }

  public string RightSideIconColor
  {
    get => this._rightSideIconColor;
    set => this._rightSideIconColor = value;
  }

  public string RightSideIconToolTip
  {
    get => this._rightSideIconToolTip;
    set => this._rightSideIconToolTip = value;
  }

  public string IconClass
  {
    get => this._iconClass;
    set => this._iconClass = value;
  }

  public bool IsHeader
  {
    get => this._isHeader;
    set => this._isHeader = value;
  }

  public bool IsFolder
  {
    get => this._isFolder;
    set => this._isFolder = value;
  }

  public bool StartExpanded
  {
    get => this._startExpanded;
    set => this._startExpanded = value;
  }

  public bool IsHidden
  {
    get => this._isHidden;
    set => this._isHidden = value;
  }

  public bool IsSelected
  {
    get => this._isSelected;
    set => this._isSelected = value;
  }

  public bool IsIndeterminate
  {
    get => this._isIndeterminate;
    set => this._isIndeterminate = value;
  }

  public bool NotSelectable
  {
    get => this._notSelectable;
    set => this._notSelectable = value;
  }

  public bool IsNotExpandable
  {
    get => this._isNotExpandable;
    set => this._isNotExpandable = value;
  }

  public List<PluginWeb_TreeItem> Children
  {
    get => this._children;
    // The setter stores the caller's list reference, so later changes the caller makes to that
    // list show through this item.
    set => this._children = value;
  }

  /// <summary>
  /// Counts only the direct entries in Children, folders included, not deeper descendants. For
  /// example, a folder holding two files and a subfolder with five files gives 3. It throws
  /// NullReferenceException if Children has been set to null.
  /// </summary>
  public int FileCount => this.Children.Count;
}
