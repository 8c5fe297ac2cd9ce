/*
 * Forwards shared web-view commands to an IProgressView set through
 * WebViewSharedCommandsBehaviour, which must be assigned before any call. Each command maps to a
 * member of that view: GetAuth returns its caption, GetProjectID its selected comment,
 * CloseProgram clears its selection, and a dialog height update sets its progress.
 */
namespace TalbeZa.Core.SharedCommands
{
    internal class WebViewSharedCommands : ServiceCommands
    {
        public override string CommandsNamespace => nameof(WebViewSharedCommands);

        private IProgressView WebViewSharedCommandsBehaviourField;
        public IProgressView WebViewSharedCommandsBehaviour
        {
            get { return WebViewSharedCommandsBehaviourField; }
            set { WebViewSharedCommandsBehaviourField = value; }
        }

        public string GetAuth()
        {
            return WebViewSharedCommandsBehaviour.GetCaption();
        }

        public EntityId? GetProjectID()
        {
            return WebViewSharedCommandsBehaviour.GetSelectedComment();
        }

        public void CloseProgram()
        {
            WebViewSharedCommandsBehaviour.ClearSelection();
        }

        public void WebViewWindowDialogHeightUpdated(double heightInPixels)
        {
            WebViewSharedCommandsBehaviour.SetProgress(heightInPixels);
        }

        /// <summary>
        /// This method is virtual, so a derived class can report login state without consulting the
        /// behaviour.
        /// </summary>
        public virtual bool IsLoggedIn()
        {
            return WebViewSharedCommandsBehaviour.IsLoggedIn();
        }
    }
}
