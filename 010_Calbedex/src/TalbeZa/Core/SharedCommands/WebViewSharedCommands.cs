/*
 * Maps the sharedCommands calls onto the IProgressTracker held in the behaviour property: auth
 * returns its name, project id its status, closing resets it, a dialog height sets its progress,
 * and the login check calls CheckLogin. The property must be set before any call.
 */
using TalbeZa.Core.Interfaces;

namespace TalbeZa.Core.SharedCommands
{
    internal class WebViewSharedCommands : CommandsBase
    {
        public override string CommandsNamespace => "sharedCommands";

        private IProgressTracker _WebViewSharedCommandsBehaviour;
        public IProgressTracker WebViewSharedCommandsBehaviour
        {
            get { return _WebViewSharedCommandsBehaviour; }
            set { _WebViewSharedCommandsBehaviour = value; }
        }

        public string GetAuth()
        {
            return WebViewSharedCommandsBehaviour.GetName();
        }

        public EntityId? GetProjectID()
        {
            return WebViewSharedCommandsBehaviour.GetStatus();
        }

        public void CloseProgram()
        {
            WebViewSharedCommandsBehaviour.Reset();
        }

        public void WebViewWindowDialogHeightUpdated(double heightInPixels)
        {
            WebViewSharedCommandsBehaviour.SetProgress(heightInPixels);
        }

        /// <summary>
        /// Virtual so a subclass can replace the login check.
        /// </summary>
        public virtual bool IsLoggedIn()
        {
            return WebViewSharedCommandsBehaviour.CheckLogin();
        }
    }
}
