using System.Timers;

namespace TalbeZa.Core.SharedCommands
{
    /// <summary>
    /// Provides callable commands from the webview/frontend
    /// </summary>
    internal class WebViewSharedCommands : CommandsBase
    {

        /// <summary>
        /// set the behaviour for the plugin
        /// </summary>
        private IFilterState behaviour;

        /// <summary>
        /// Commands namespace as requested by framework
        /// </summary>
        public override string CommandsNamespace => CommandNamespaces.GetString(899406399);
        /// <summary>
        /// callable from frontend webview, used to get the behaviour for the plugin
        /// </summary>
        public IFilterState WebViewSharedCommandsBehaviour
        {
            // Every command below dereferences this behaviour, so it must be set before the
            // frontend calls any of them.
            get
            {
                return behaviour;
            }
            set
            {
                behaviour = value;
            }
        }

        /// <summary>
        /// callable from frontend webview, to retrieve information about the users auth token, if authenticated.
        /// </summary>
        /// <returns> The authenticated user</returns>
        public string GetAuth()
        {
            // Returns the label of the set behaviour; throws NullReferenceException when none is
            // set.
            return WebViewSharedCommandsBehaviour.GetLabel();
        }

        /// <summary>
        /// callable from fromtned webview, to get the projectid if a project is selected.
        /// </summary>
        /// <returns>The selected project if a project has been selected</returns>
        public BimBuildingId? GetProjectID()
        {
            return WebViewSharedCommandsBehaviour.GetFilterType();
        }

        /// <summary>
        /// Closes the hosting Program through the implemented behaviour.
        /// </summary>
        public void CloseProgram()
        {
            // Closing is delegated to the behaviour's Reset.
            WebViewSharedCommandsBehaviour.Reset();
        }

        /// <summary>
        /// Updates the height of the display window if updated on the frontend.
        /// </summary>
        /// <param name="heightInPixels"></param>
        public void WebViewWindowDialogHeightUpdated(double heightInPixels)
        {
            // The frontend height in pixels is passed on to the behaviour unchanged.
            WebViewSharedCommandsBehaviour.SetThreshold(heightInPixels);
        }

        /// <summary>
        /// Returns if the user is logged in through the implemented behaviour.
        /// </summary>
        /// <returns>If the user is logged in</returns>
        public virtual bool IsLoggedIn()
        {
            return WebViewSharedCommandsBehaviour.IsActive();
        }

    }
}
