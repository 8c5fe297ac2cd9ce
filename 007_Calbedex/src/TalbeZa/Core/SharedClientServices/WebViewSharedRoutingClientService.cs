/*
 * A client service in the shared routing namespace, holding two module-name constants for routing.
 */
namespace TalbeZa.Core.SharedClientServices
{
    internal class WebViewSharedRoutingClientService : ClientService
    {
        public const string BOXSYNC_MODULE = "boxsync";
        public const string PLUGINS_MODULE = "plugins";

        public override string ClientServiceNamespace => CommandsNamespaceType.NS_SHARED_ROUTING.GetValue();
    }
}
