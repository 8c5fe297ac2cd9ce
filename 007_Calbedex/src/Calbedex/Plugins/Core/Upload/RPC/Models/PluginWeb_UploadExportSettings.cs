/*
 * Carries a log message and a views flag; HandleSettings writes that flag into the user
 * configuration.
 */
using Calbedex.Plugins.Core.Config;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
	class PluginWeb_UploadExportSettings
	{
		public string LogMessage { get; set; }
		public bool DisplayViews { get; set; }

		public void HandleSettings()
		{
			UserConfig.SetProperty(x => x.ShowViewsInUI, DisplayViews);
		}
	}
}
