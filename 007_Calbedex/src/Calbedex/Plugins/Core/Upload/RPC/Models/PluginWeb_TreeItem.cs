using System.Collections.Generic;
using System.Drawing;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
	/// <summary>
	/// Custom folder structures for upload.
	/// Keeps track of hirarchy and build up a tree.
	/// </summary>
	public class PluginWeb_TreeItem
	{
		/// <summary>
		/// The parameterless constructor leaves every property at its initializer: strings null,
		/// flags false and Children an empty list, so FileCount starts at 0.
		/// </summary>
		public PluginWeb_TreeItem()
		{
		}
		/// <summary>
		/// Id, handle. Refers to parent id AND this id!
		/// </summary>
		public string Id { get; set; } = null;
		/// <summary>
		/// Parent folder ID.
		/// </summary>
		public string ParentId { get; set; } = null;
		/// <summary>
		/// Folder structure/folder name.
		/// </summary>
		public string Label { get; set; } = null;
		/// <summary>
		/// Text shown on the right side of item in UI.
		/// </summary>
		public string RightSideLabel { get; set; } = null;
		/// <summary>
		/// Icon shown on the right side of the item in UI.
		/// </summary>
		public string RightSideIcon { get; set; } = null;
		/// <summary>
		/// Color of the right side icon in UI.
		/// </summary>
		public string RightSideIconColor { get; set; } = null;
		/// <summary>
		/// Tool tip that is shown when hovering over the right side icon.
		/// </summary>
		public string RightSideIconToolTip { get; set; } = null;
		/// <summary>
		/// Icon that is shownimmediately to the left of the item in the UI.
		/// </summary>
		public string IconClass { get; set; } = null;
		/// <summary>
		/// Is the object a heading not to be shown and editable?
		/// </summary>
		public bool IsHeader { get; set; } = false;
		/// <summary>
		/// Is object a folder?
		/// </summary>
		public bool IsFolder { get; set; } = false;
		/// <summary>
		/// should be expanded when first rendered
		/// </summary>
		public bool StartExpanded { get; set; } = false;
		/// <summary>
		/// Is hidden from UI.
		/// </summary>
		public bool IsHidden { get; set; } = false;
		/// <summary>
		/// Is item selected in UI.
		/// </summary>
		public bool IsSelected { get; set; } = false;
		/// <summary>
		/// Item has mixed values (used for toggles - folders with values which are different)
		/// </summary>
		public bool IsIndeterminate { get; set; } = false;
		/// <summary>
		/// Not selectable in the UI
		/// </summary>
		public bool NotSelectable { get; set; } = false;
		/// <summary>
		/// Not possible to expand
		/// </summary>
		public bool IsNotExpandable { get; set; } = false;
		/// <summary>
		/// List of child objects.
		/// </summary>
		public List<PluginWeb_TreeItem> Children { get; set; } = new List<PluginWeb_TreeItem>();
		/// <summary>
		/// Count of children.
		/// </summary>
		public int FileCount { get { return Children.Count; } }
	}
}
