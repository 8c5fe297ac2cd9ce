/*
 * Serves local file mapping over RPC under "Rpc.LocalFileMappingService", delegating to a
 * LocalFileMappingService. Initialize obtains the mappings through CreateFileMappings, and
 * CanCommit and Commit take a list of that same mapping type.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    using System.Collections.Generic;
    using Calbedex.Plugins.Core.Upload.RPC.Models;

    [Commands]
    class LocalFileMappingServiceCommands : CommandModule,
        ICommitHandler<List<PluginWeb_LocalFileMappingData>, List<PluginWeb_LocalFileMappingData>>
    {
        private readonly LocalFileMappingService _instance;

        internal LocalFileMappingServiceCommands(LocalFileMappingService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace => "Rpc.LocalFileMappingService";

        /// <summary>
        /// Nothing is cached here; each Initialize call asks the service to create the file
        /// mappings again.
        /// </summary>
        public List<PluginWeb_LocalFileMappingData> Initialize()
        {
            return this._instance.CreateFileMappings();
        }

        /// <summary>
        /// A plain string query outside the commit contract.
        /// </summary>
        public string GetBuildingName()
        {
            return this._instance.GetBuildingName();
        }

        public bool CanCommit(List<PluginWeb_LocalFileMappingData> commitFiles)
        {
            return _instance.CommitIsPossible(commitFiles);
        }

        public void Commit(List<PluginWeb_LocalFileMappingData> commitFiles)
        {
            _instance.Commit(commitFiles);
        }
    }
}
