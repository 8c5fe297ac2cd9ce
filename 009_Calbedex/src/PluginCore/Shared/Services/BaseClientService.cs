/*
 * Client service in the "pluginCore" namespace whose methods ask the web UI to reload, lock or
 * unlock the page.
 */
using PluginCore.Shared.Communication;
using PluginCore.Shared.Runtime;
using System.Reflection;

namespace PluginCore.Shared.Services {
    public class BaseClientService : WebUiClientService {
        public override string ClientServiceNamespace => "pluginCore";

        public void ReloadPage() {
            // GetCurrentMethod passes this method's own metadata, so renaming it changes what
            // InvokeOnClient receives.
            InvokeOnClient(MethodBase.GetCurrentMethod());
        }

        public void LockPage() {
            InvokeOnClient(MethodBase.GetCurrentMethod());
        }

        public void UnlockPage() {
            InvokeOnClient(MethodBase.GetCurrentMethod());
        }
    }
}
