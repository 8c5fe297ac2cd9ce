/*
 * Holds the tree items shown in the upload sidebar as one list of root nodes.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
	using System.Collections.Generic;

	public class PluginWeb_UploadSideBar
	{
		public PluginWeb_UploadSideBar()
		{
		}

		public List<PluginWeb_TreeItem> TreeItems { get; set; } = new List<PluginWeb_TreeItem>();
	}
}
