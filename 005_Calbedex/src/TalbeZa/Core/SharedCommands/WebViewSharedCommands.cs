/*
 * Answers shared webview commands by delegating each call to the IViewSettings object held in
 * WebViewSharedCommandsBehaviour: auth label, default project target, closing, dialog height and
 * login state.
 */
namespace TalbeZa.Core.SharedCommands
{
    class WebViewSharedCommands : CommandProviderBase
    {
        private IViewSettings behaviour;

        public override string CommandsNamespace => "sharedcommands";

        /// <summary>
        /// Must be assigned before any command runs, since every method dereferences it without a
        /// null check.
        /// </summary>
        public IViewSettings WebViewSharedCommandsBehaviour {
            get
            {
                return this.behaviour;
            }
            set
            {
                behaviour = value;
            }
        }

        public string GetAuth()
        {
            return this.WebViewSharedCommandsBehaviour.GetLabel();
        }

        public EntityId? GetProjectID()
        {
            return this.WebViewSharedCommandsBehaviour.GetDefaultTarget();
        }

        public void CloseProgram()
        {
            this.WebViewSharedCommandsBehaviour.ResetView();
        }
        /// <summary>
        /// The pixel height is passed unchanged to SetScale.
        /// </summary>
        public void WebViewWindowDialogHeightUpdated(double heightInPixels)
        {
            this.WebViewSharedCommandsBehaviour.SetScale(heightInPixels);
        }

        public virtual bool IsLoggedIn()
        {
            return WebViewSharedCommandsBehaviour.IsActive();
        }
    }
}
