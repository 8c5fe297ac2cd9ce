/*
 * Client service under the "PluginWeb" namespace whose three commands ask client-side JavaScript
 * to reload, lock or unlock the page.
 */
using PluginCore.RPC;
using PluginCore.Shared.Models;
using PluginCore.Utils.EnumUtils;
using System.Reflection;

namespace PluginCore.Shared.Services
{
    public class BaseClientService : AbstractClient
    {
        public override string ClientServiceNamespace => "PluginWeb";
        
        [CommandInformations("Asks JavaScript on client-side to normally reload the page.")]
        public void ReloadPage()
        {
            // Passes the running method's own reflection info. Every command here has this same
            // body, so each call is told apart only by the method it comes from.
            ExecuteClientMethod(MethodBase.GetCurrentMethod());
        }

        [CommandInformations("Asks JavaScript to lock the page. This means, asks JavaScript to display blocking (modal) window, so the user cannot interract with whole page and its elements.")]
        public void LockPage()
        {
            ExecuteClientMethod(MethodBase.GetCurrentMethod());
        }

        [CommandInformations("Asks JavaScript to unlock the page (blocked via LockPage() function).")]
        public void UnlockPage()
        {
            ExecuteClientMethod(MethodBase.GetCurrentMethod());
        }
    }
}
