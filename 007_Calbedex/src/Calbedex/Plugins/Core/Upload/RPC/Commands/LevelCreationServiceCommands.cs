/*
 * Wraps a LevelCreationService for remote calls under "LevelCreationService_Commands". Initialize
 * returns the levels the service reports as pushed, CanCommit asks whether the given levels may be
 * created, and Commit creates them. A separate method reverts level creation to the last uploaded
 * state. The same list type serves as both commit input and initial data.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [CommandRegistration]
    class LevelCreationServiceCommands : CacheKeyType, ICommitter<List<PluginWeb_LevelCreation>, List<PluginWeb_LevelCreation>>
    {
        private readonly LevelCreationService _instance;

        internal LevelCreationServiceCommands(LevelCreationService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace => "LevelCreationService_Commands";
        public void Commit(List<PluginWeb_LevelCreation> obj)
        {
            _instance.CreateInitializedLevels(obj);
        }

        public bool RevertLevelCreationToLastUploadedState()
        {
            return _instance.RevertLevelCreationToLastUploadedState();
        }

        public bool CanCommit(List<PluginWeb_LevelCreation> obj)
        {
            return _instance.CanCreateLevels(obj);
        }

        public List<PluginWeb_LevelCreation> Initialize()
        {
            return _instance.GetPushedLevels();
        }
    }
}
