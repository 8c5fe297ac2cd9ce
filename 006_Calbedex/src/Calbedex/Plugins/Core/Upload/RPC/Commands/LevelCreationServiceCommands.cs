/*
 * Bridges RPC calls under "Rpc.LevelCreationService" to a LevelCreationService. The commit-handler
 * contract uses one list type of level creation entries throughout, so the list Initialize returns
 * has the same element type that CanCommit and Commit receive.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    using System.Collections.Generic;
    using Calbedex.Plugins.Core.Upload.RPC.Models;

    [Commands]
    class LevelCreationServiceCommands : CommandModule,
        ICommitHandler<List<PluginWeb_LevelCreation>, List<PluginWeb_LevelCreation>>
    {
        private readonly LevelCreationService _instance;


        internal LevelCreationServiceCommands(LevelCreationService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace => "Rpc.LevelCreationService";

        public void Commit(List<PluginWeb_LevelCreation> obj)
        {
            _instance.Commit(obj);
        }

        /// <summary>
        /// A call outside the commit contract that returns the service's success flag for restoring
        /// the last uploaded state.
        /// </summary>
        public bool RevertLevelCreationToLastUploadedState()
        {
            return _instance.RevertLevelCreationToLastUploadedState();
        }

        public bool CanCommit(List<PluginWeb_LevelCreation> obj)
        {
            return _instance.CommitIsPossible(obj);
        }

        public List<PluginWeb_LevelCreation> Initialize()
        {
            return _instance.Initialize();
        }
    }
}
