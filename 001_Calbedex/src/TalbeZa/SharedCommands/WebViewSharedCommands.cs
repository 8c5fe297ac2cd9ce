/*
 * Each command forwards to the ir object held in WebViewSharedCommandsBehaviour, returning its
 * auth string or nullable project ID, or passing on close and dialog-height calls.
 */
namespace TalbeZa.SharedCommands
{
    public class WebViewSharedCommands : axj
    {
        /// <summary>
        /// Must be set through WebViewSharedCommandsBehaviour before any command runs; while it is
        /// null, every command throws NullReferenceException.
        /// </summary>
        private ir behaviour;

        public override string CommandsNamespace => bef.qgb(-2041496921);

        public ir WebViewSharedCommandsBehaviour
        {
            get
            {
                return this.behaviour;
            }
            set => this.behaviour = value;
        }

        public string GetAuth()
        {
            return this.WebViewSharedCommandsBehaviour.__nfbe9d8ad993297fff6cd90c7();
        }

        public int? GetProjectID()
        {
            return this.WebViewSharedCommandsBehaviour.__n11b42395563d8d65f39f757f();
        }

        public void CloseProgram()
        {
            this.WebViewSharedCommandsBehaviour.__n7f04bdc8999a8ec68046dd35();
        }

        public void WebViewWindowDialogHeightUpdated(double heightInPixels)
        {
            this.WebViewSharedCommandsBehaviour.__n4558a55d5a73889cb766c4c5(heightInPixels);
        }
    }
}
