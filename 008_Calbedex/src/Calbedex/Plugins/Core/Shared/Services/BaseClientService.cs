/*
 * Defines client calls shared by all client services: page reload, lock, unlock, notification and
 * close confirmation, each forwarding its MethodBase and arguments to the inherited Invoke.
 */
using System.Reflection;

namespace Calbedex.Plugins.Core.Shared.Services;

public class BaseClientService : ClientServiceBase
{
    public override string ClientServiceNamespace => "BaseClientService";

    public void ReloadPage()
    {
        // An empty array is passed so the no-argument calls still supply an argument list.
        Invoke(MethodBase.GetCurrentMethod(), System.Array.Empty<object>());
    }

    public void LockPage()
    {
        Invoke(MethodBase.GetCurrentMethod(), System.Array.Empty<object>());
    }

    public void UnlockPage()
    {
        Invoke(MethodBase.GetCurrentMethod(), System.Array.Empty<object>());
    }

    public void SendMessage(string translatedMessage,
                            Logger2.NotificationLevel notificationType,
                            int timeout)
    {
        Invoke(MethodBase.GetCurrentMethod(), translatedMessage, notificationType, timeout);
    }

    public void ConfirmWindowClose()
    {
        Invoke(MethodBase.GetCurrentMethod(), System.Array.Empty<object>());
    }
}
