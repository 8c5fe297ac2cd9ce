/*
 * Forwards local file mapping calls to one LocalFileMappingService. Initialize returns the files'
 * mapping data and GetBuildingName reports the building. CanCommit and Commit take the same list
 * type back.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [CommandsRegistration]
    internal class LocalFileMappingServiceCommands : ServiceCommands, ICommitHandler<List<PluginWeb_LocalFileMappingData>, List<PluginWeb_LocalFileMappingData>>
    {
        private readonly LocalFileMappingService _instance;


        internal LocalFileMappingServiceCommands(LocalFileMappingService instance)
        {
            _instance = instance;
        }
        /// <summary>
        /// A fixed string is used here rather than nameof, so this class answers under
        /// "LocalFileMappingService" instead of the "DisciplineMapping" value the other classes
        /// here use.
        /// </summary>
        public override string CommandsNamespace => "LocalFileMappingService";

        public List<PluginWeb_LocalFileMappingData> Initialize()
        {
            return _instance.GetFilesMappingData();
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
            _instance.Commit(commitFiles);
        }

    }
}
