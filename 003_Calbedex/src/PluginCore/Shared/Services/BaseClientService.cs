/*
 * Client service under a fixed namespace. Its reload, lock and unlock methods each pass their own
 * MethodBase to the inherited InvokeMethod.
 */
using System.Reflection;

namespace PluginCore.Shared.Services
{
  public class BaseClientService : AbstractClientService
  {
    public override string ClientServiceNamespace => "PLUGIN_NAMESPACE";

    public void ReloadPage() => InvokeMethod(MethodBase.GetCurrentMethod());

    public void LockPage() => InvokeMethod(MethodBase.GetCurrentMethod());

    public void UnlockPage() => InvokeMethod(MethodBase.GetCurrentMethod());
  }
}
