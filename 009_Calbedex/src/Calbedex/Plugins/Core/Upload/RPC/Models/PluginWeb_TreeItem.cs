/*
 * Data model for one node of a tree shown in a web upload view. Each item holds its own children,
 * so a whole tree can be built from nested items, with display labels, icons and selection and
 * expansion flags carried on each node.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
	using System.Collections.Generic;

	public class PluginWeb_TreeItem
	{
		public PluginWeb_TreeItem()
		{
		}

		public string Id { get; set; }

		public string ParentId { get; set; }

		public string Label { get; set; }

		public string RightSideLabel { get; set; }

		public string RightSideIcon { get; set; }

		public string RightSideIconColor { get; set; }

		public string RightSideIconToolTip { get; set; }

		public string IconClass { get; set; }

		public bool IsHeader { get; set; }

		public bool IsFolder { get; set; }

		public bool StartExpanded { get; set; }

		public bool IsHidden { get; set; }

		public bool IsSelected { get; set; }

		public bool IsIndeterminate { get; set; }

		public bool NotSelectable { get; set; }

		public bool IsNotExpandable { get; set; }

		/// <summary>
		/// Starts as an empty list, so a new item has no children rather than null children.
		/// </summary>
		public List<PluginWeb_TreeItem> Children { get; set; } = new List<PluginWeb_TreeItem>();

		/// <summary>
		/// Counts only direct children, not deeper descendants, and counts folder children as well
		/// as files, so an item with two subfolders and one file reports 3.
		/// </summary>
		public int FileCount => Children.Count;
	}
}
