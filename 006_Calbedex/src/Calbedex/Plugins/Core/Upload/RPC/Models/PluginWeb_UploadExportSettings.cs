/*
 * Carries a log message and a views toggle. HandleSettings passes DisplayViews to
 * UserConfig.SetProperty for ShowViewsInUI, so it must run after DisplayViews is set; LogMessage
 * takes no part in it.
 */
using Calbedex.Plugins.Core.Config;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PluginWeb_UploadExportSettings
    {
        private string n_logMessage;
        private bool n_displayViews;

        public string LogMessage
        {
            get { return n_logMessage; }
            set { n_logMessage = value; }
        }

        public bool DisplayViews
        {
            get { return n_displayViews; }
            set { n_displayViews = value; }
        }

        public void HandleSettings()
        {
            UserConfig.SetProperty(u_userConfig => u_userConfig.ShowViewsInUI, DisplayViews);
        }
    }
}
