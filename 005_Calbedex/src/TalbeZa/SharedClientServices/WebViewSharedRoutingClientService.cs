/*
 * Declares the "shared-routing" client service namespace and two module-name constants, and adds
 * no methods of its own.
 */
using WebViewSharedClientService;

namespace TalbeZa.SharedClientServices
{
    public class WebViewSharedRoutingClientService : ClientServiceBehaviourBase
    {
        public const string BOXSYNC_MODULE = "boxsync";

        public const string PLUGINS_MODULE = "plugins";

        public override string ClientServiceNamespace => "shared-routing";
    }
}
