/*
 * Client service whose namespace is its own class name, plus the two route module names it
 * carries.
 */
namespace TalbeZa.Core.SharedClientServices
{
    internal class WebViewSharedRoutingClientService : AbstractClientService
    {
        public override string ClientServiceNamespace { get => $"{nameof(WebViewSharedRoutingClientService)}"; }

        public const string BOXSYNC_MODULE = "boxsync";
        public const string PLUGINS_MODULE = "plugins";
    }
}
