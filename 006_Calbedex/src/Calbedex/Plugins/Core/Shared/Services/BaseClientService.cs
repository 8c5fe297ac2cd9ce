/*
 * Base client service for plugin web pages: reload, lock and unlock the page, show a notification
 * with a type and timeout, and confirm closing the window. Each call passes its own MethodBase and
 * arguments to InvokeClientMethod; subclasses override ClientServiceNamespace and add calls the
 * same way.
 */
using System.Reflection;

namespace Calbedex.Plugins.Core.Shared.Services;

public class BaseClientService : ClientServiceBase
{
    public override string ClientServiceNamespace => @"WebUI.CalbedexBIMClientServiceBase_ClientServices";

    public void ReloadPage()
    {
        InvokeClientMethod(MethodBase.GetCurrentMethod());
    }

    public void LockPage()
    {
        InvokeClientMethod(MethodBase.GetCurrentMethod());
    }
    
    public void UnlockPage()
    {
        InvokeClientMethod(MethodBase.GetCurrentMethod());
    }

    public void SendMessage(string translatedMessage, NotificationType notificationType, int timeout)
    {
        InvokeClientMethod(MethodBase.GetCurrentMethod(), translatedMessage, notificationType, timeout);
    }

    public void ConfirmWindowClose()
    {
        InvokeClientMethod(MethodBase.GetCurrentMethod());
    }
}
