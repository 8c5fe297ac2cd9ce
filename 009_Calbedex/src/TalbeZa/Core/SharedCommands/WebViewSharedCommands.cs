/*
 * Shared web view commands that each forward to the IMeasurement behaviour held in the property.
 * The behaviour must be set before any command runs, or the call throws a NullReferenceException.
 * The namespace is fixed once, through the property initializer.
 */
using System.Runtime.CompilerServices;


namespace TalbeZa.Core.SharedCommands
{
    /// <summary>
    /// Provides commands and handle request from any WebView instances that are loaded.
    /// </summary>
    internal class WebViewSharedCommands : ServiceCommands
    {
        public override string CommandsNamespace { get; } = nameof(WebViewSharedCommands);

        private IMeasurement webViewSharedCommandsBehaviour;
        public IMeasurement WebViewSharedCommandsBehaviour
        {
            get => webViewSharedCommandsBehaviour;
            set => webViewSharedCommandsBehaviour = value;
        }


        public string GetAuth() => WebViewSharedCommandsBehaviour.GetUnit();

        public BimBuildingId? GetProjectID() => WebViewSharedCommandsBehaviour.GetKind();

        public void CloseProgram() => WebViewSharedCommandsBehaviour.Reset();

        public void WebViewWindowDialogHeightUpdated(double heightInPixels) => WebViewSharedCommandsBehaviour.WebViewWindowDialogHeightUpdated(heightInPixels);

        /// <summary>
        /// Virtual, so a subclass can change the login check; the default asks the behaviour's
        /// IsValid.
        /// </summary>
        public virtual bool IsLoggedIn() => WebViewSharedCommandsBehaviour.IsValid();

    }
}
