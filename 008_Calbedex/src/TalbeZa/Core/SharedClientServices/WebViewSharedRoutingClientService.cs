/*
 * Names a web-view routing service by its class name and defines the module identifiers boxsync
 * and plugins as constants for callers.
 */
namespace TalbeZa.Core.SharedClientServices
{
    internal class WebViewSharedRoutingClientService: ClientServiceBase
    {
        public const string BOXSYNC_MODULE = "boxsync";
        public const string PLUGINS_MODULE = "plugins";

        public override string ClientServiceNamespace => nameof(WebViewSharedRoutingClientService);
    }
}
