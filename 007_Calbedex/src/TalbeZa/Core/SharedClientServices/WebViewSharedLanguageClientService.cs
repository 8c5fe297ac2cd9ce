/*
 * A language client service in the shared language namespace. UpdateLanguage raises a service
 * event carrying its own method info and the language.
 */
using System.Reflection;

namespace TalbeZa.Core.SharedClientServices
{
    internal class WebViewSharedLanguageClientService : ClientService
    {
        public void UpdateLanguage(Language language) => OnServiceEvent(MethodBase.GetCurrentMethod(), language);

        public override string ClientServiceNamespace => CommandsNamespaceType.NS_SHARED_LANGUAGE.GetValue();
    }
}
