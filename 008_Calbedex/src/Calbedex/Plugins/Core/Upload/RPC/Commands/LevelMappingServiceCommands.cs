/*
 * Forwards level-mapping calls to one LevelMappingService. Initialize returns the same list type
 * that CanCommit and Commit take, so a caller edits the list and returns it. The revert call
 * restores the last uploaded state through the service and reports a bool.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [CommandsRegistration]
    internal class LevelMappingServiceCommands : ServiceCommands, ICommitHandler<List<Models.PluginWeb_LevelMapping>, List<Models.PluginWeb_LevelMapping>>
    {
        private readonly LevelMappingService _instance;

        internal LevelMappingServiceCommands(LevelMappingService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace => nameof(ClientWPF_RPCCommand.DisciplineMapping);

        /// <summary>
        /// The interface name Commit maps to the service's CommitLevelMapping.
        /// </summary>
        public void Commit(List<Models.PluginWeb_LevelMapping> obj)
        {
            _instance.CommitLevelMapping(obj);
        }

        public bool RevertLevelMappingToLastUploadedState()
        {
            return _instance.RevertLevelMappingToLastUploadedState();
        }

        public bool CanCommit(List<Models.PluginWeb_LevelMapping> obj)
        {
            return _instance.CanCommit(obj);
        }

        public List<Models.PluginWeb_LevelMapping> Initialize()
        {
            return _instance.Initialize();
        }
    }
}
