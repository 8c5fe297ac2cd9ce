/*
 * Exposes four commands to the web view page: auth, project ID, window close and dialog height.
 * Each one is handed to a host-supplied behaviour object. The behaviour must be assigned through
 * the property before any command runs, because every method dereferences it with no null check.
 */
using Calbedex.Plugin.Core.MachineServer;

namespace TalbeZa.SharedCommands
{
    public class WebViewSharedCommands : Commands
    {
        public override string CommandsNamespace => "page.ts.module.i2109514.charlie";

        private WebViewSharedCommandsBehaviour behaviour;
        public WebViewSharedCommandsBehaviour WebViewSharedCommandsBehaviour
        {
            get
            {
                return this.behaviour;
            }
            set
            {
                this.behaviour = value;
            }
        }

        /// <summary>
        /// Returns the behaviour's legacy auth value under the shorter command name.
        /// </summary>
        public string GetAuth()
        {
            return WebViewSharedCommandsBehaviour.GetLegacyAuth();
        }

        public int? GetProjectID()
        {
            return WebViewSharedCommandsBehaviour.GetProjectID();
        }

        public void CloseProgram()
        {
            WebViewSharedCommandsBehaviour.RequestCloseWebView2Window();
        }

        /// <summary>
        /// Passes the page's reported height in pixels to the behaviour unchanged.
        /// </summary>
        public void WebViewWindowDialogHeightUpdated(double heightInPixels)
        {
            WebViewSharedCommandsBehaviour.SetWebViewWithDialogHeight(heightInPixels);
        }
    }
}
