/*
 * Declares a bridge client service that adds no methods, only two module name constants, boxsync
 * and plugins.
 */
using System.Windows;
using TalbeZa.Common;
using TalbeZa.Views;

namespace TalbeZa.SharedClientServices
{
    public class WebViewSharedRoutingClientService 
        : BridgeClientService
    {
        /// <summary>
        /// The namespace is the class's own name, so renaming the class changes it.
        /// </summary>
        public override string ClientServiceNamespace { get { return typeof(WebViewSharedRoutingClientService).Name; } }

        public const string BOXSYNC_MODULE = "boxsync";
        public const string PLUGINS_MODULE = "plugins";
    }
}
