/*
 * Adapts LocalFileMappingService to ICommitHandler over lists of local-file mapping entries.
 * Initialize supplies the starting file list and GetBuildingName returns the service's building
 * name. CanCommit and Commit hand an edited list back to the service.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [Command]
    internal class LocalFileMappingServiceCommands : CommandProviderBase, ICommitHandler<List<PluginWeb_LocalFileMappingData>, List<PluginWeb_LocalFileMappingData>>
    {
        private readonly LocalFileMappingService _instance;
        internal LocalFileMappingServiceCommands(LocalFileMappingService instance)
        {
            _instance = instance;
        }
        
        public override string CommandsNamespace => "Calbedex.Plugins.Core.Services.LocalFileMappingServiceCommands";
        
        public List<PluginWeb_LocalFileMappingData> Initialize()
        {
            return _instance.GetInitialFiles();
        }
        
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
            // Commit does not call CanCommit, so any check must happen before this call.
            _instance.Commit(commitFiles);
        }
    }
}
