/*
 * Exposes local file mapping operations to the web app as commands, each forwarding straight to
 * one LocalFileMappingService instance. Initialize supplies the mapping list, GetBuildingName a
 * name string, CanCommit checks a list, and Commit hands that list on to apply the file name
 * mappings.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    /// <summary>
    /// Service commands for local file mapping
    /// </summary>
    [CommandService]
    internal class LocalFileMappingServiceCommands : CommandBase, ICommitHandler<
          List<PluginWeb_LocalFileMappingData>,
          List<PluginWeb_LocalFileMappingData>>
    {
        /// <summary>
        /// The only field; every command delegates to this service, so the class keeps no state
        /// itself.
        /// </summary>
        private readonly LocalFileMappingService _instance;

        internal LocalFileMappingServiceCommands(LocalFileMappingService instance)
        {
            _instance = instance;
        }

        /// <summary>
        /// The namespace when this is called in the web app
        /// </summary>
        public override string CommandsNamespace => "LocalFileMappingService";

        public List<PluginWeb_LocalFileMappingData> Initialize() => _instance.HandleInitialize();

        public string GetBuildingName() => _instance.HandleGetBuildingName();

        public bool CanCommit(List<PluginWeb_LocalFileMappingData> commitFiles) => _instance.HandleCanCommit(commitFiles);

        /// <summary>
        /// Returns nothing; applying the mappings happens inside the service.
        /// </summary>
        public void Commit(List<PluginWeb_LocalFileMappingData> commitFiles) => _instance.ApplyFileNamesMappingInfo(commitFiles);
    }
}
