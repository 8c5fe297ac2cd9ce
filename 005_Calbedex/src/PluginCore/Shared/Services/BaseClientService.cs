/*
 * Client service under the fixed "CDE" namespace. Each page method passes its own reflected method
 * to the base executor and expects no return value.
 */
using System.Reflection;
using System.Windows;

namespace PluginCore.Shared.Services
{
    public class BaseClientService : AbstractClientService
    {
        public override string ClientServiceNamespace => "CDE";

        public void ReloadPage()
        {
            // GetCurrentMethod must run inside each public method so that the base receives that
            // method and not its own.
            ExecuteClientServiceMethodNoResult(MethodBase.GetCurrentMethod());
        }

        public void LockPage()
        {
            ExecuteClientServiceMethodNoResult(MethodBase.GetCurrentMethod());
        }

        public void UnlockPage()
        {
            ExecuteClientServiceMethodNoResult(MethodBase.GetCurrentMethod());
        }
    }
}
