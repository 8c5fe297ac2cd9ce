/*
 * Publishes a language change: UpdateLanguage hands the inherited onChanged hook its own reflected
 * method and the new language, under this service's namespace.
 */
using System.Reflection;

namespace TalbeZa.Core.SharedClientServices
{
    internal class WebViewSharedLanguageClientService : ClientServiceBase
    {
        public override string ClientServiceNamespace => nameof(WebViewSharedLanguageClientService);

        public void UpdateLanguage(Language language)
        {
            onChanged(MethodInfo.GetCurrentMethod(), language);
        }
    }
}
