/*
 * Describes how the upload view is laid out: its custom columns and buttons, whether the splash
 * screen shows, and the view display options.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
	using System.Collections.Generic;

	internal class PluginWeb_UploadLayout
	{
		/// <summary>
		/// Both list properties start empty rather than null, so callers can add to them without
		/// creating the lists first.
		/// </summary>
		public List<PluginWeb_CustomColumn> CustomColumns { get; set; } = new List<PluginWeb_CustomColumn>();

		public List<PluginWeb_CustomButton> CustomButtons { get; set; } = new List<PluginWeb_CustomButton>();

		public bool ShowSplashScreen { get; set; }

		public bool DisplayViews { get; set; }

		public bool DisplayViewSlider { get; set; }
	}
}
