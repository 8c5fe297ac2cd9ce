/*
 * Base for client services. Each method hands its own MethodBase and arguments to
 * CallClientService, so renaming a method or reordering its parameters changes what is passed.
 * Subclasses override ClientServiceNamespace and inherit these page calls for locking, reloading,
 * messages and window close.
 */
using System.Reflection;

namespace Calbedex.Plugins.Core.Shared.Services
{
    public class BaseClientService : ClientServiceBase
    {
        public override string ClientServiceNamespace => "BaseClientService";
        
        public void ReloadPage()
        {
            CallClientService(MethodBase.GetCurrentMethod());
        }
        
        public void LockPage()
        {
            CallClientService(MethodBase.GetCurrentMethod());
        }
        
        public void UnlockPage()
        {
            CallClientService(MethodBase.GetCurrentMethod());
        }
        
        public void SendMessage(string translatedMessage, NotificationType notificationType, int timeout)
        {
            CallClientService(MethodBase.GetCurrentMethod(), translatedMessage, notificationType, timeout);
        }
        
        public void ConfirmWindowClose()
        {
            CallClientService(MethodBase.GetCurrentMethod());
        }
    }
}
