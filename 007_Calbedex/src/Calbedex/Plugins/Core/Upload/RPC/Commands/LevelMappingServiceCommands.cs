/*
 * Exposes a LevelMappingService under "LevelMappingService_Commands". Initialize loads the levels
 * the service reports as pushable, and CanCommit and Commit both take the edited mapping list,
 * with Commit storing it through CreateMappingWithComparison. A revert method returns to the last
 * uploaded state. Input and initial data share one list type.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [CommandRegistration]
    class LevelMappingServiceCommands : CacheKeyType, ICommitter<List<PluginWeb_LevelMapping>, List<PluginWeb_LevelMapping>>
    {
        private readonly LevelMappingService _instance;
        internal LevelMappingServiceCommands(LevelMappingService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace => "LevelMappingService_Commands";
        /// <summary>
        /// Commit does not call CanCommit itself, so the two checks and writes are separate calls.
        /// </summary>
        public void Commit(List<PluginWeb_LevelMapping> obj)
        {
            _instance.CreateMappingWithComparison(obj);
        }

        public bool RevertLevelMappingToLastUploadedState()
        {
            return _instance.RevertLevelMappingToLastUploadedState();
        }

        public bool CanCommit(List<PluginWeb_LevelMapping> obj)
        {
            return _instance.UpdateLevelMappingToFMAccount(obj);
        }

        public List<PluginWeb_LevelMapping> Initialize()
        {
            return _instance.GetPushableLevels();

        }
    }
}
