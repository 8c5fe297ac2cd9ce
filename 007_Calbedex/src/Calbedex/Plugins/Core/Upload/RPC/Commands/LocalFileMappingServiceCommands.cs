/*
 * Serves local file mapping to remote callers under "LocalFileMappingService_Commands" and
 * delegates every call to one LocalFileMappingService. Initialize yields the starting mapping
 * rows, CanCommit checks edited rows through CheckMappingFiles, and Commit saves them.
 * GetBuildingName returns the service's building name.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [CommandRegistration]
    class LocalFileMappingServiceCommands : CacheKeyType, ICommitter<List<PluginWeb_LocalFileMappingData>, List<PluginWeb_LocalFileMappingData>>
    {
        private readonly LocalFileMappingService _instance;

        internal LocalFileMappingServiceCommands(LocalFileMappingService instance)
        {
            _instance = instance;
        }
        public override string CommandsNamespace => "LocalFileMappingService_Commands";

        public List<PluginWeb_LocalFileMappingData> Initialize()
        {
            return _instance.GetInitialMappingData();
        }

        public string GetBuildingName()
        {
            return _instance.GetBuildingName();
        }

        public bool CanCommit(List<PluginWeb_LocalFileMappingData> commitFiles)
        {
            return _instance.CheckMappingFiles(commitFiles);
        }

        /// <summary>
        /// Takes the same row list type that Initialize returned and CanCommit checked, and runs no
        /// check of its own here.
        /// </summary>
        public void Commit(List<PluginWeb_LocalFileMappingData> commitFiles)
        {
            _instance.CommitMappingFiles(commitFiles);
        }
    }
}
