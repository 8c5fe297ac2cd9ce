using System.Linq;
using System.Reflection;
using System.Text;

namespace TalbeZa.Core.SharedClientServices
{
    /// <summary>
    /// Interface with proper methods to communicate with webView LanguageClientService
    /// </summary>
    class WebViewSharedLanguageClientService : ClientService
    {
        /// <summary>
        /// Provides namespace of webView LanguageClientService
        /// </summary>
        public override string ClientServiceNamespace => CommandNamespaces.GetString(899407215);
        /// <summary>
        /// Updates Language to provided value
        /// </summary>
        /// <param name="language"> Language to update to</param>
        public void UpdateLanguage(Language language)
        {
            // The current method is passed so the request can name this method; the language is
            // sent as its only argument.
            SendRequest(MethodBase.GetCurrentMethod(), new object[] { language });
        }
    }

    /// <summary>
    /// Interface with proper methods to communicate with webView RoutingClientService
    /// </summary>
    class WebViewSharedRoutingClientService : ClientService
    {
        /// <summary>
        /// Module identifier for boxsync module, identifier value from frontend.
        /// </summary>
        public const string BOXSYNC_MODULE = "boxsync";
        /// <summary>
        /// Module identifier for plugins module, identifier value from frontend.
        /// </summary>
        public const string PLUGINS_MODULE = "plugins";

        /// <summary>
        /// Provides namespace of webView RoutingClientService
        /// </summary>
        public override string ClientServiceNamespace => CommandNamespaces.GetString(899407174);
    }
}
