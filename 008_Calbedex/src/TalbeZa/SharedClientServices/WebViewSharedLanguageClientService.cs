/*
 * Sends the chosen Language to the web view's "sharedlanguage" client namespace by handing the
 * reflected current method and the language, as a one-item argument array, to the bridge's
 * CallServerMethod.
 */
using System.Reflection;
using System.Windows;

namespace TalbeZa.SharedClientServices
{
    public class WebViewSharedLanguageClientService
        : BridgeClientService
    {
        public override string ClientServiceNamespace { get { return "sharedlanguage"; } }

        #region Client Service Methods to Call
        public void UpdateLanguage(Language language)
        {
            CallServerMethod(MethodBase.GetCurrentMethod(),
                new object[] { language });
        }
        #endregion
    }
}
