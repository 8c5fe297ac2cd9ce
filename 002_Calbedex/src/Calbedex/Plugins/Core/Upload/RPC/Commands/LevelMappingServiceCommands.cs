/*
 * Relays level mapping commands to a LevelMappingService. The same list type is both what
 * Initialize returns and what CanCommit and Commit take, so edited initial data can be committed
 * directly.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [RpcCommand]
    internal class LevelMappingServiceCommands : RpcCommandsBase,
                                                 ICommandProvider<List<PluginWeb_LevelMapping>, List<PluginWeb_LevelMapping>>
    {
        private readonly LevelMappingService _instance;

        internal LevelMappingServiceCommands(LevelMappingService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace => GetType().FullName;

        public void Commit(List<PluginWeb_LevelMapping> obj) => _instance.Commit(obj);
        /// <summary>
        /// Revert is an extra call beyond the provider interface; its boolean comes straight from
        /// the service.
        /// </summary>
        public bool RevertLevelMappingToLastUploadedState() => _instance.RevertLevelMappingToLastUploadedState();
        public bool CanCommit(List<PluginWeb_LevelMapping> obj) => _instance.CanCommit(obj);
        public List<PluginWeb_LevelMapping> Initialize() => _instance.Initialize();
    }
}
