/*
 * Declares the shared routing service namespace and two module name constants, "boxsync" and
 * "plugins".
 */
namespace TalbeZa.Core.SharedClientServices
{
    class WebViewSharedRoutingClientService : ClientServiceBase
    {
        public const string BOXSYNC_MODULE = "boxsync";
        public const string PLUGINS_MODULE = "plugins";
        public override string ClientServiceNamespace => "sharedroutingservice";
    }
}
