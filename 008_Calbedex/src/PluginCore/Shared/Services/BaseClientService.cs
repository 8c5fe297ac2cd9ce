/*
 * Client-side calls grouped under the namespace "Base"; each method raises ClientServicesEvent
 * with its own reflected method and no arguments.
 */
using System;
using System.Reflection;
using PluginCore.RhinoUI.Bridge.Services.Commands;

namespace PluginCore.Shared.Services
{
    public class BaseClientService : ClientServiceBase
    {
        public override string ClientServiceNamespace => "Base";

        public void ReloadPage()
        {
            // GetCurrentMethod yields this method's own MethodBase, so the event reaches
            // ClientServicesEvent under this method's name.
            ClientServicesEvent(MethodBase.GetCurrentMethod(), Array.Empty<object>());
        }

        public void LockPage()
        {
            ClientServicesEvent(MethodBase.GetCurrentMethod(), Array.Empty<object>());
        }

        public void UnlockPage()
        {
            ClientServicesEvent(MethodBase.GetCurrentMethod(), Array.Empty<object>());
        }
    }
}
