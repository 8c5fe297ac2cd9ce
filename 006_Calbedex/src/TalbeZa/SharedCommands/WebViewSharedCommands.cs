using CalbedexModules.Boxsync;
using TalbeZa.WebView2Services;

namespace TalbeZa.SharedCommands
{
    public class WebViewSharedCommands : WebView2CommandsBase
    {
        public override string CommandsNamespace { get { return "webViewSharedCommands"; } }

        /// <summary>
        /// Every command below forwards to this; it must be set before a page calls any of them.
        /// </summary>
        public WebViewSharedCommandsBehaviour WebViewSharedCommandsBehaviour { get; set; }

        /// <summary>
        /// Returns the auth key for the current webview window.
        /// </summary>
        public string GetAuth()
        {
            return WebViewSharedCommandsBehaviour.GetAuth();
        }

        /// <summary>
        /// Returns the current project ID for the webview window to use
        /// </summary>
        public int? GetProjectID()
        {
            return WebViewSharedCommandsBehaviour.GetProjectID();
        }


        public void CloseProgram()
        {
            WebViewSharedCommandsBehaviour.CloseProgram();
        }

        /// <summary>
        /// The height the page reports is handed on to the behaviour as is.
        /// </summary>
        public void WebViewWindowDialogHeightUpdated(double heightInPixels)
        {
            WebViewSharedCommandsBehaviour.WebViewWindowDialogHeightUpdated(heightInPixels);
        }
    }
}
