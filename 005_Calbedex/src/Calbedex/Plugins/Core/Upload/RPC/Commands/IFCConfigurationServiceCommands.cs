/*
 * Adapts IfcConfigurationService to ICommitHandler over plain strings. Initialize lists the
 * available IFC configurations, CanCommit checks a value, Commit sets it, and
 * GetCurrentlySelectedIFCConfig reads back the current choice.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [Command]
    internal class IFCConfigurationServiceCommands : CommandProviderBase, ICommitHandler<string, List<string>>
    {
        private readonly IfcConfigurationService _instance;
        internal IFCConfigurationServiceCommands(IfcConfigurationService instance)
        {
            _instance = instance;
        }
        
        public override string CommandsNamespace => "Calbedex.Plugins.Core.Services.IFCConfigurationServiceCommands";
        
        // Should only be used for setting the IFC Config
        public void Commit(string obj)
        {
            // SetIfc runs without calling CanCommit first, so any check must happen before this
            // call.
            _instance.SetIfc(obj);
        }
        
        public bool CanCommit(string obj)
        {
            return _instance.CanCommit(obj);
        }
        
        public List<string> Initialize()
        {
            return _instance.GetAvailableIfcConfig();
        }
        
        public string GetCurrentlySelectedIFCConfig()
        {
            return _instance.GetCurrentlySelectedIFCConfig();
        }
    }
}
