/*
 * Carries a log message and a view-display flag; HandleSettings writes only the flag into the user
 * configuration's ShowViewsInUI property.
 */
using Calbedex.Plugins.Core.Config;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_UploadExportSettings
    {
        public string LogMessage { get; set; }

        public bool DisplayViews { get; set; }

        public void HandleSettings()
        {
            UserConfig.SetProperty(config => config.ShowViewsInUI, DisplayViews);
        }
    }
}
