/*
 * Carries export settings sent from the web view and saves the view-display choice into user
 * configuration.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
	using Calbedex.Plugins.Core.Config;

	internal class PluginWeb_UploadExportSettings
	{
		public string LogMessage { get; set; }

		public bool DisplayViews { get; set; }

		/// <summary>
		/// Only DisplayViews is saved, to the user config's ShowViewsInUI property; LogMessage is
		/// not read here.
		/// </summary>
		public void HandleSettings()
		{
			UserConfig.SetProperty<bool>(xb => xb.ShowViewsInUI, this.DisplayViews);
		}
	}
}
