/*
 * Delegates every shared web-view command (auth string, project ID, closing the program, dialog
 * height) to one WebViewSharedCommandsBehaviour instance. That instance must be assigned through
 * the property before any command runs, since each method dereferences it without a null check.
 */
namespace TalbeZa.SharedCommands
{
    public class WebViewSharedCommands : JSCommandSharedCSWrapperBase
    {
        public override string CommandsNamespace => SharedJSCSConstants.WEBVIEWSHARED_NAMESPACE;

        private WebViewSharedCommandsBehaviour webViewSharedCommandsBehaviour;

        /// <summary>
        /// Plain pass-through to the backing field; swapping the behaviour redirects all later
        /// calls.
        /// </summary>
        public WebViewSharedCommandsBehaviour WebViewSharedCommandsBehaviour {
            get => webViewSharedCommandsBehaviour;
            set => webViewSharedCommandsBehaviour = value;
        }

        /// <summary>
        /// Gets the authentication string 
        /// </summary>
        public string GetAuth()
        {
            return WebViewSharedCommandsBehaviour.GetAuth();
        }

        /// <summary>
        /// The current service project ID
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
        /// The height is passed on unchanged; no rounding or bounds checks happen here.
        /// </summary>
        public void WebViewWindowDialogHeightUpdated(double heightInPixels)
        {
            WebViewSharedCommandsBehaviour.WebViewWindowDialogHeightUpdated(heightInPixels);
        }
    }
}
