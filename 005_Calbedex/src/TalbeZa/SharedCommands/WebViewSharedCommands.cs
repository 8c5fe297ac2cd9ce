/*
 * Delegates every call to an IWebViewSharedCommands implementation held in a settable property.
 * These calls cover fetching the auth token and project ID, closing the program and reporting
 * dialog height. The class itself only maps the method names.
 */
using WebViewSharedClientService;

namespace TalbeZa.SharedCommands
{
    public class WebViewSharedCommands : CommandsBehaviourBase
    {
        public override string CommandsNamespace => "shared-commands";

        /// <summary>
        /// Stays null until assigned, and any method called before then throws
        /// NullReferenceException.
        /// </summary>
        private IWebViewSharedCommands webViewSharedCommandsBehaviour = null;

        public IWebViewSharedCommands WebViewSharedCommandsBehaviour { get => webViewSharedCommandsBehaviour; set => webViewSharedCommandsBehaviour = value; }

        public string GetAuth()
        {
            return WebViewSharedCommandsBehaviour.GetAuthToken();
        }

        public int? GetProjectID()
        {
            return WebViewSharedCommandsBehaviour.GetProjectID();
        }

        public void CloseProgram()
        {
            WebViewSharedCommandsBehaviour.CloseProgram();
        }

        /// <summary>
        /// The height is passed through without any range check.
        /// </summary>
        public void WebViewWindowDialogHeightUpdated(double heightInPixels)
        {
            WebViewSharedCommandsBehaviour.WebViewWindowDialogHeightUpdated(heightInPixels);
        }
    }
}
