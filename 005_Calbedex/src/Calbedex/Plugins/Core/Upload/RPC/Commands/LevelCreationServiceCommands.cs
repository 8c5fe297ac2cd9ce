/*
 * Adapts LevelCreationService to ICommitHandler over lists of level-creation entries. Initialize
 * loads the current entries, CanCommit and Commit hand a whole edited list to the service, and the
 * revert command asks the service to roll back, returning its success flag.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;
namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [Command]
    internal class LevelCreationServiceCommands : CommandProviderBase, ICommitHandler<List<PluginWeb_LevelCreation>, List<PluginWeb_LevelCreation>>
    {
        private readonly LevelCreationService _instance;
        internal LevelCreationServiceCommands(LevelCreationService instance)
        {
            _instance = instance;
        }
        
        public override string CommandsNamespace => "Calbedex.Plugins.Core.Services.LevelCreationServiceCommands";

        public void Commit(List<PluginWeb_LevelCreation> obj)
        {
            // Commit does not call CanCommit itself, so any check must happen before this call.
            _instance.Commit(obj);
        }

        public bool RevertLevelCreationToLastUploadedState()
        {
            return _instance.RevertLevelCreationToLastUploadedState();
        }

        public bool CanCommit(List<PluginWeb_LevelCreation> obj)
        {
            return _instance.CanCommit(obj);
        }

        public List<PluginWeb_LevelCreation> Initialize()
        {
           return _instance.GetLevelCreations();
        }
    }
}
