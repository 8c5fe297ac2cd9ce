/*
 * Relays level creation commands to a LevelCreationService. One list type serves as both the
 * initial data and the commit input, so a list from Initialize can be edited and sent back to
 * CanCommit and Commit.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [RpcCommand]
    internal class LevelCreationServiceCommands : RpcCommandsBase,
                                                  ICommandProvider<List<PluginWeb_LevelCreation>, List<PluginWeb_LevelCreation>>
    {
        private readonly LevelCreationService _instance;

        internal LevelCreationServiceCommands(LevelCreationService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace => GetType().FullName;

        public void Commit(List<PluginWeb_LevelCreation> obj) => _instance.Commit(obj);
        /// <summary>
        /// Revert sits outside the provider interface and returns the service's success flag
        /// unchanged.
        /// </summary>
        public bool RevertLevelCreationToLastUploadedState() => _instance.RevertLevelCreationToLastUploadedState();
        public bool CanCommit(List<PluginWeb_LevelCreation> obj) => _instance.CanCommit(obj);
        public List<PluginWeb_LevelCreation> Initialize() => _instance.Initialize();
    }
}
