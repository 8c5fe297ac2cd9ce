/*
 * Names a client service namespace through bef.qgb and exposes two module-name constants,
 * "boxsync" and "plugins".
 */
namespace TalbeZa.SharedClientServices
{
    public class WebViewSharedRoutingClientService : aus
    {
        public const string BOXSYNC_MODULE = "boxsync";
        public const string PLUGINS_MODULE = "plugins";

        public override string ClientServiceNamespace => bef.qgb(-2041497062);
    }
}
