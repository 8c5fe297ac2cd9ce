/*
 * Passes this method's reflection info and the chosen language to RunJS, within the
 * "shared-language" client service namespace.
 */
using System.Reflection;
using WebViewSharedClientService;

namespace TalbeZa.SharedClientServices
{
    public class WebViewSharedLanguageClientService : ClientServiceBehaviourBase
    {
        public override string ClientServiceNamespace => "shared-language";

        public void UpdateLanguage(Language language)
        {
            RunJS(MethodBase.GetCurrentMethod(), language);
        }
    }
}
