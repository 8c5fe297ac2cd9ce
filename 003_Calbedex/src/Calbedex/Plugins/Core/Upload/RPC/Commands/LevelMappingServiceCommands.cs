/*
 * Exposes the level mapping service to the plugin bridge, forwarding every call to one wrapped
 * LevelMappingService. The same list type flows in both directions, so a list returned by
 * Initialize can be edited and passed back to CanCommit and Commit. A revert call outside the
 * committer contract restores the last uploaded state.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using CalbedexPlugins.Bridge;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [Command]
    internal class LevelMappingServiceCommands : CommandRegistryBase, ICommitter<List<PluginWeb_LevelMapping>, List<PluginWeb_LevelMapping>>
    {
        private readonly LevelMappingService _instance;

        internal LevelMappingServiceCommands(LevelMappingService instance)
        {
            this._instance = instance;
        }

        public override string CommandsNamespace
        {
            get { return CalbedexPluginBind.BridgeNamespace; }
        }

        public void Commit(List<PluginWeb_LevelMapping> obj)
        {
            _instance.Commit(obj);
        }

        public bool RevertLevelMappingToLastUploadedState()
        {
            return _instance.RevertLevelMappingToLastUploadedState();
        }

        public bool CanCommit(List<PluginWeb_LevelMapping> obj)
        {
            return _instance.CanCommit(obj);
        }

        public List<PluginWeb_LevelMapping> Initialize()
        {
            return _instance.Initialize();
        }
    }
}
