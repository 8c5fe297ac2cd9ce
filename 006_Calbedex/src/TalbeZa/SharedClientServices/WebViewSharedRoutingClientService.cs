using TalbeZa.WebView2Services;

namespace TalbeZa.SharedClientServices
{
    public class WebViewSharedRoutingClientService : WebView2ClientServiceBase
    {
        /// <summary>
        /// These module names are plain strings shared with the pages, so changing one breaks
        /// routing to that module.
        /// </summary>
        public const string BOXSYNC_MODULE = "boxsync";
        public const string PLUGINS_MODULE = "plugins";

        public override string ClientServiceNamespace { get { return "webViewSharedRoutingClient"; } }
    }
}
