using System.Reflection;
using TalbeZa.WebView2Services;

namespace TalbeZa.SharedClientServices
{
    public class WebViewSharedLanguageClientService : WebView2ClientServiceBase
    {
        /// <summary>
        /// Pages look up this service by this string, so it must match the name used on the page
        /// side.
        /// </summary>
        public override string ClientServiceNamespace { get { return "webViewSharedLanguageClient"; } }

        public void UpdateLanguage(Language language)
        {
            // The name of this method is sent as the client action, so renaming it changes which
            // page function gets called.
            ExecuteClientAction(MethodBase.GetCurrentMethod(), new object[] { language });
        }
    }
}
