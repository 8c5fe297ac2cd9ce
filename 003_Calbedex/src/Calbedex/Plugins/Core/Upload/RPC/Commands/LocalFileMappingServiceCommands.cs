/*
 * Exposes the local file mapping service to the plugin bridge as a committer over lists of file
 * mapping data. Every call is forwarded to one wrapped LocalFileMappingService, and one extra call
 * reads the building name.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using CalbedexPlugins.Bridge;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [Command]
    internal class LocalFileMappingServiceCommands : CommandRegistryBase, ICommitter<List<PluginWeb_LocalFileMappingData>, List<PluginWeb_LocalFileMappingData>>
    {
        private readonly LocalFileMappingService _instance;

        internal LocalFileMappingServiceCommands(LocalFileMappingService instance)
        {
            this._instance = instance;
        }

        public override string CommandsNamespace
        {
            // The sibling command classes return CalbedexPluginBind.BridgeNamespace, but this
            // class reports its own fixed namespace string.
            get { return "LocalFileMappingService"; }
        }

        public List<PluginWeb_LocalFileMappingData> Initialize()
        {
            return _instance.Initialize();
        }

        public string GetBuildingName()
        {
            return this._instance.GetBuildingName();
        }

        public bool CanCommit(List<PluginWeb_LocalFileMappingData> commitFiles)
        {
            return this._instance.CanCommit(commitFiles);
        }

        public void Commit(List<PluginWeb_LocalFileMappingData> commitFiles)
        {
            this._instance.Commit(commitFiles);
        }
    }
}
