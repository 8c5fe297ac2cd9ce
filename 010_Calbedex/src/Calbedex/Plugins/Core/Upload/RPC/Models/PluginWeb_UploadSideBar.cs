/*
 * Holds the tree items shown in an upload sidebar. The list starts empty, and setting it replaces
 * the reference.
 */
using System.Collections.Generic;

#nullable disable
namespace Calbedex.Plugins.Core.Upload.RPC.Models;

public class PluginWeb_UploadSideBar
{
  private List<PluginWeb_TreeItem> _treeItems = new List<PluginWeb_TreeItem>();

  public List<PluginWeb_TreeItem> TreeItems
  {
    get => this._treeItems;
    set => this._treeItems = value;
  }
}
