/*
 * Base client service with page-level calls to the client: reload, lock, unlock, show a
 * notification and confirm window close. Each method passes its own MethodBase and its arguments
 * to InvokeClientMethod; here the namespace is "BaseClientService", and subclasses override it.
 */
using System;
using System.Reflection;

namespace Calbedex.Plugins.Core.Shared.Services
{
	public class BaseClientService : AbstractClientService
	{
		public override string ClientServiceNamespace => "BaseClientService";

		public void ReloadPage()
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), Array.Empty<object>());
		}

		public void LockPage()
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), Array.Empty<object>());
		}

		public void UnlockPage()
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), Array.Empty<object>());
		}

		public void SendMessage(string translatedMessage, NotificationType notificationType, int timeout)
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), new object[] { translatedMessage, notificationType, timeout });
		}

		public void ConfirmWindowClose()
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), Array.Empty<object>());
		}
	}
}
