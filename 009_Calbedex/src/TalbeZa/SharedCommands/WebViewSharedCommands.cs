namespace TalbeZa.SharedCommands
{
    public class WebViewSharedCommands : WebViewCommandsBase
    {
        public override string CommandsNamespace => ("shared");

        private IWebViewSharedCommandsBehaviour sho;

        public IWebViewSharedCommandsBehaviour WebViewSharedCommandsBehaviour
        {
            get
            {
                return sho;
            }
            set
            {
                sho = value;
            }
        }

        /// <summary>
        /// Each method forwards to the assigned behaviour; calling any of them before
        /// WebViewSharedCommandsBehaviour is set throws NullReferenceException.
        /// </summary>
        public string GetAuth()
        {
            return WebViewSharedCommandsBehaviour.GetAuth();
        }

        /// <summary>
        /// Nullable so the behaviour can report that no project is current.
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
        /// Called by the page with its own measured height, so the host dialog can be resized to
        /// fit the content.
        /// </summary>
        public void WebViewWindowDialogHeightUpdated(double heightInPixels)
        {
            WebViewSharedCommandsBehaviour.UpdateDialogHeightInPixels(heightInPixels);
        }
    }
}
