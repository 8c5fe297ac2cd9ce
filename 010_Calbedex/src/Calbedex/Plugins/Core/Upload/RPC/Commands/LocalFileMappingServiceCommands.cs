/*
 * Wraps a LocalFileMappingService as a staged-commit command set over lists of
 * PluginWeb_LocalFileMappingData. Initialize reads the mapping data from the service, and
 * CanCommit and Commit pass the edited list back to it.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [CommandAttribute2]
    class LocalFileMappingServiceCommands : CommandRegistryBase, IStagedCommit<List<PluginWeb_LocalFileMappingData>, List<PluginWeb_LocalFileMappingData>>
    {
        private readonly LocalFileMappingService _instance;
        public override string CommandsNamespace { get; } = "LocalFileMappingService";

        internal LocalFileMappingServiceCommands(LocalFileMappingService instance)
        {
            _instance = instance;
        }
        
        public List<PluginWeb_LocalFileMappingData> Initialize()
        {
            return _instance.GetLocalFileMappingData();
        }

        /// <summary>
        /// Supplies the building name alongside the mapping data; this call is not part of the
        /// staged-commit contract.
        /// </summary>
        public string GetBuildingName()
        {
            return _instance.GetBuildingName();
        }

        public bool CanCommit(List<PluginWeb_LocalFileMappingData> commitFiles)
        {
            return _instance.CanCommit(commitFiles);
        }


        public void Commit(List<PluginWeb_LocalFileMappingData> commitFiles)
        {
            _instance.Commit(commitFiles);
        }
    }
}
