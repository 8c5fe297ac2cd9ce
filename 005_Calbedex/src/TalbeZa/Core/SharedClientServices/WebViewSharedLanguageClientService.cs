/*
 * Forwards a language change to DalClientB, passing UpdateLanguage's own MethodBase along with the
 * language.
 */
using System.Reflection;

namespace TalbeZa.Core.SharedClientServices
{
    class WebViewSharedLanguageClientService : ClientServiceBase
    {
        public override string ClientServiceNamespace => "sharedlanguageservice";
        public void UpdateLanguage(Language language)
        {
            DalClientB(MethodBase.GetCurrentMethod(), language);
        }
    }
}
