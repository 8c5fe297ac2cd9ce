/*
 * Adapts LevelMappingService to ICommitHandler over lists of level mappings. Initialize fetches
 * the mappings, CanCommit and Commit pass a whole edited list back, and
 * RevertLevelMappingToLastUploadedState returns the service's result for restoring the last
 * uploaded state.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;
namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [Command]
    internal class LevelMappingServiceCommands : CommandProviderBase, ICommitHandler<List<PluginWeb_LevelMapping>, List<PluginWeb_LevelMapping>>
    {
        private readonly LevelMappingService _instance;
        internal LevelMappingServiceCommands(LevelMappingService instance)
        {
            _instance = instance;
        }
        
        public override string CommandsNamespace => "Calbedex.Plugins.Core.Services.LevelMappingServiceCommands";

        public void Commit(List<PluginWeb_LevelMapping> obj)
        {
            // The list reaches the service unchecked here, so validation must happen before this
            // call through CanCommit.
            _instance.Commit(obj);
        }

        public bool RevertLevelMappingToLastUploadedState()
        {
            return _instance.RevertLevelMappingToLastUploadedState();
        }

        public bool CanCommit(List<PluginWeb_LevelMapping> obj)
        {
            return _instance.CanCommit(obj);
        }

        public List<PluginWeb_LevelMapping> Initialize()
        {
           return _instance.GetLevelMappings();
        }
    }
}
