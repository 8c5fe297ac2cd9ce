
/*
 * Binds a client service to the plugins namespace and exposes both module names as constants; it
 * declares no calls.
 */
namespace TalbeZa.Core.SharedClientServices
{
    internal class WebViewSharedRoutingClientService : ClientServiceBase
    {
        public const string BOXSYNC_MODULE = "boxsync";
        public const string PLUGINS_MODULE = "plugins";
        public override string ClientServiceNamespace => PLUGINS_MODULE;
    }
}
