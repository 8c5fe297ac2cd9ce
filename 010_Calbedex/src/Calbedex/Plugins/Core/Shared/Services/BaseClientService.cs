/*
 * Sends page-level notifications: reload, lock, unlock, a message with type and timeout, and a
 * window-close confirmation. Each method passes its own MethodBase plus its arguments to
 * SendNotification, so the parameter order is part of what is sent. Subclasses replace
 * ClientServiceNamespace and inherit these methods.
 */
using System;
using System.Reflection;

namespace Calbedex.Plugins.Core.Shared.Services
{
    public class BaseClientService : ClientServiceBase
    {
        public override string ClientServiceNamespace => StringResolver.ResolveString(194147116);

        public void ReloadPage()
        {
            SendNotification(MethodBase.GetCurrentMethod(), Array.Empty<object>());
        }

        public void LockPage()
        {
            SendNotification(MethodBase.GetCurrentMethod(), Array.Empty<object>());
        }

        public void UnlockPage()
        {
            SendNotification(MethodBase.GetCurrentMethod(), Array.Empty<object>());
        }

        public void SendMessage(string translatedMessage, LogSink.FileItem notificationType, int timeout)
        {
            SendNotification(MethodBase.GetCurrentMethod(), new object[] { translatedMessage, notificationType, timeout });
        }

        public void ConfirmWindowClose()
        {
            SendNotification(MethodBase.GetCurrentMethod(), Array.Empty<object>());
        }
    }
}
