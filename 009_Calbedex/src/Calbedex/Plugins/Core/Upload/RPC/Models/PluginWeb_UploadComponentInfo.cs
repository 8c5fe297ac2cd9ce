/*
 * Groups the data an upload component needs: its layout, the files to upload and the names of
 * recently uploaded files.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
	using System.Collections.Generic;

	internal class PluginWeb_UploadComponentInfo
	{
		public PluginWeb_UploadLayout Layout { get; set; }

		/// <summary>
		/// Unlike the layout's lists, these lists have no initializer and stay null until assigned.
		/// </summary>
		public List<PluginWeb_File> UploadFiles { get; set; }

		public List<string> LastUploadedFiles { get; set; }
	}
}
