/*
 * Declares a client service under a fixed namespace string and exposes two module-name constants
 * for callers.
 */
namespace TalbeZa.SharedClientServices
{
    public class WebViewSharedRoutingClientService : Calbedex.Plugin.Core.MachineServer.ClientService
    {
        public const string BOXSYNC_MODULE = "boxsync";
        public const string PLUGINS_MODULE = "plugins";
        public override string ClientServiceNamespace => "page.ts.module.i2130210.route";
    }
}
