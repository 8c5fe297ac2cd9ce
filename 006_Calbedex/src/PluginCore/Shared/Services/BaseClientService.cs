using System.Reflection;

namespace PluginCore.Shared.Services
{
    /// <summary>
    /// JS proxy for reloading and lock/unlocking windows
    /// </summary>
    public class BaseClientService : JsClient
    {
        /// <summary>
        /// JS namespace for browser windows to pickup RPC proxy
        /// </summary>
        public override string ClientServiceNamespace => "CalbedexPlugin.base";

        /// <summary>
        ///  Force window reload
        /// </summary>
        public void ReloadPage() => CallJsMethod(MethodBase.GetCurrentMethod());

        /// <summary>
        /// Temporarily lock page while save process is running (avoid users interfering with save process)
        /// </summary>
        public void LockPage() => CallJsMethod(MethodBase.GetCurrentMethod());

        /// <summary>
        /// Unlock page after save process is finished
        /// </summary>
        public void UnlockPage() => CallJsMethod(MethodBase.GetCurrentMethod());
    }
}
