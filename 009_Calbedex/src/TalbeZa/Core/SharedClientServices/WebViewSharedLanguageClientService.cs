using System.Reflection;
using Calbedex.Plugins;

namespace TalbeZa.Core.SharedClientServices
{
    internal class WebViewSharedLanguageClientService : AbstractClientService
    {
        /// <summary>
        /// The namespace is the class name, so renaming the class changes the name clients listen
        /// on.
        /// </summary>
        public override string ClientServiceNamespace { get=> $"{nameof(WebViewSharedLanguageClientService)}"; }

        /// <summary>
        /// Updates any other WebViewLanguageServiceClients listening for update from SERVICE.
        /// </summary>
        /// <param name="language"></param>
        public void UpdateLanguage(Language language) => SendUpdate(MethodBase.GetCurrentMethod(), language);
    }
}
