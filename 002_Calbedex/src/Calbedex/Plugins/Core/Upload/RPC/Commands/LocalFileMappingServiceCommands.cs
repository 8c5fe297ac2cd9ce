/*
 * Relays local file mapping commands to a LocalFileMappingService, using one list-of-mapping-data
 * type for both the initial state and what is committed.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [RpcCommand]
    internal class LocalFileMappingServiceCommands : RpcCommandsBase,
                                                     ICommandProvider<List<PluginWeb_LocalFileMappingData>, List<PluginWeb_LocalFileMappingData>>
    {
        private readonly LocalFileMappingService _instance;

        internal LocalFileMappingServiceCommands(LocalFileMappingService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace => GetType().FullName;

        public List<PluginWeb_LocalFileMappingData> Initialize() => _instance.Initialize();
        /// <summary>
        /// Nothing is cached here, so each call asks the service for the name again.
        /// </summary>
        public string GetBuildingName() => _instance.GetBuildingName();
        /// <summary>
        /// CanCommit and Commit receive the same list shape Initialize produces, forwarded without
        /// changes.
        /// </summary>
        public bool CanCommit(List<PluginWeb_LocalFileMappingData> commitFiles) => _instance.CanCommit(commitFiles);
        public void Commit(List<PluginWeb_LocalFileMappingData> commitFiles) => _instance.Commit(commitFiles);
    }
}
