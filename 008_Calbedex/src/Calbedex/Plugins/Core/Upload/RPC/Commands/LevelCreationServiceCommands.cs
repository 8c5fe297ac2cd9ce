/*
 * Forwards level-creation calls to one LevelCreationService. Initialize returns the same list type
 * that CanCommit and Commit accept, so a caller can edit the initial list and send it back. The
 * revert call resets through the service and returns its bool.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [CommandsRegistration]
    internal class LevelCreationServiceCommands : ServiceCommands, ICommitHandler<List<Models.PluginWeb_LevelCreation>, List<Models.PluginWeb_LevelCreation>>
    {
        private readonly LevelCreationService _instance;

        internal LevelCreationServiceCommands(LevelCreationService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace => nameof(ClientWPF_RPCCommand.DisciplineMapping);

        /// <summary>
        /// Commit does not call CanCommit itself, so the list goes straight to the service.
        /// </summary>
        public void Commit(List<Models.PluginWeb_LevelCreation> obj)
        {
            _instance.Commit(obj);
        }

        public bool RevertLevelCreationToLastUploadedState()
        {
            return _instance.RevertLevelCreationToLastUploadedState();
        }

        public bool CanCommit(List<Models.PluginWeb_LevelCreation> obj)
        {
            return _instance.CanCommit(obj);
        }

        public List<Models.PluginWeb_LevelCreation> Initialize()
        {
            return _instance.Initialize();
        }
    }
}
