/*
 * Passes language updates to the inherited nvd, along with this method's reflection info and the
 * language in a one-element array.
 */
namespace TalbeZa.SharedClientServices
{
    using System.Reflection;

    public class WebViewSharedLanguageClientService : aus
    {
        public override string ClientServiceNamespace => bef.qgb(-2041496971);

        public void UpdateLanguage(Language language)
        {
            this.nvd(MethodBase.GetCurrentMethod(), new object[1] { language });
        }
    }
}
