/*
 * Exposes auth, project ID, program closing and dialog height updates to the web view by
 * forwarding each call unchanged to the object in WebViewSharedCommandsBehaviour, which holds the
 * actual logic.
 */
using System.Windows;
using TalbeZa.Common;
using TalbeZa.Views;
using TalbeZa.Taskpane.DataModel;
using System.Windows.Controls;

namespace TalbeZa.SharedCommands
{
    #region WebViewSharedCommands
    public class WebViewSharedCommands
        : BridgeCommands.BridgeCommandsObject
    {
        public override string CommandsNamespace { get { return typeof(WebViewSharedCommands).Name; } }

        #region IProperties
        /// <summary>
        /// Must be assigned before any command arrives; every method dereferences it without a null
        /// check.
        /// </summary>
        public Taskpane.WebViewSharedCommandsBehaviour WebViewSharedCommandsBehaviour { get; set; }
        #endregion

        #region Get Values (CANT BE INLINE LAMBDA!)
        public string GetAuth()
        {
            return WebViewSharedCommandsBehaviour.GetAuth();
        }
        /// <summary>
        /// Returns the behaviour's nullable value as is, so null passes through to the caller.
        /// </summary>
        public int? GetProjectID()
        {
            return WebViewSharedCommandsBehaviour.GetProjectID();
        }
        #endregion

        #region Hosted WebView Execute Functions
        public void CloseProgram()
        {
            WebViewSharedCommandsBehaviour.CloseProgram();
        }
        #endregion

        #region Window Constraints
        public void WebViewWindowDialogHeightUpdated(double heightInPixels)
        {
            WebViewSharedCommandsBehaviour.WebViewWindowDialogHeightUpdated(heightInPixels);
        }
        #endregion
    }
    #endregion
}
