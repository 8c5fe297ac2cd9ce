/*
 * Exposes page actions that each pass their own MethodBase to the inherited RunEventAsync, so
 * renaming one of these methods changes what that call receives.
 */
using PluginCore.Infrastructure;
using System.Reflection;

namespace PluginCore.Shared.Services
{
    public class BaseClientService : ClientServiceAbstract
    {
        public override string ClientServiceNamespace => "BaseClientService";

        public void ReloadPage()
        {
            RunEventAsync(MethodBase.GetCurrentMethod());
        }

        public void LockPage()
        {

            RunEventAsync(MethodBase.GetCurrentMethod());
        }
        public void UnlockPage()
        {
            RunEventAsync(MethodBase.GetCurrentMethod());
        }       

    }
}
