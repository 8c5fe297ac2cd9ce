/*
 * Carries a log message and a view-display flag; HandleSettings persists only the flag into the
 * user config, and LogMessage is not used by it.
 */
using Calbedex.Plugins.Core.Config;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_UploadExportSettings
    {
        private string logMessage;
        public string LogMessage
        {
            get => this.logMessage;

            set => this.logMessage = value;
        }

        private bool displayViews;
        public bool DisplayViews
        {
            get => this.displayViews;

            set => this.displayViews = value;
        }

        public void HandleSettings()
        {
            // Whatever DisplayViews holds at call time is written as ShowViewsInUI, so set it
            // before calling.
            bool setShowViewsInUI = this.DisplayViews;

            // Update the config file
            UserConfig.SetProperty(config => config.ShowViewsInUI, setShowViewsInUI);
        }
    }
}
