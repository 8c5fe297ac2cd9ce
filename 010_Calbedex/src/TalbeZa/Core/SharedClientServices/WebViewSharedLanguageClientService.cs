/*
 * Sends a language change to the web view as a notification, passing this method's reflection info
 * and the language as the only argument.
 */
using Newtonsoft.Json;
using Language = TalbeZa.SharedClientServices.Language;

namespace TalbeZa.Core.SharedClientServices
{
    internal class WebViewSharedLanguageClientService : ClientServiceBase
    {
        public override string ClientServiceNamespace => "languageHelpers";

        public void UpdateLanguage(Language language)
        {
            SendNotification(System.Reflection.MethodBase.GetCurrentMethod(), new object[] { language });
        }
    }
}
