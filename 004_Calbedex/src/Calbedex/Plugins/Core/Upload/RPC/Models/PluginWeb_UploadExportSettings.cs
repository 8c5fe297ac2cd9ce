/*
 * Carries a log message and a show-views choice; HandleSettings writes that choice into the user
 * configuration.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    using Calbedex.Plugins.Core.Config;

    using Newtonsoft.Json.Linq;

    internal class PluginWeb_UploadExportSettings
    {
        private string _log_message;
        private bool _display_views;

        public string LogMessage { get => _log_message; set => _log_message = value; }

        public bool DisplayViews { get => _display_views; set => _display_views = value; }

        public void HandleSettings()
        {
            // Stores DisplayViews as the ShowViewsInUI user setting, through a selector naming the
            // target property.
            UserConfig.SetProperty<bool>(config => config.ShowViewsInUI, DisplayViews);
        }
    }
}
