/*
 * Exposes the level creation service to the plugin bridge, forwarding every call to one wrapped
 * LevelCreationService. The same list type flows in both directions, so a list returned by
 * Initialize can be edited and passed back to CanCommit and Commit. A revert call outside the
 * committer contract restores the last uploaded state.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using CalbedexPlugins.Bridge;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [Command]
    internal class LevelCreationServiceCommands : CommandRegistryBase, ICommitter<List<PluginWeb_LevelCreation>, List<PluginWeb_LevelCreation>>
    {
        private readonly LevelCreationService _instance;

        internal LevelCreationServiceCommands(LevelCreationService instance)
        {
            this._instance = instance;
        }

        public override string CommandsNamespace
        {
            get { return CalbedexPluginBind.BridgeNamespace; }
        }

        public void Commit(List<PluginWeb_LevelCreation> obj)
        {
            _instance.Commit(obj);
        }

        public bool RevertLevelCreationToLastUploadedState()
        {
            return _instance.RevertLevelCreationToLastUploadedState();
        }

        public bool CanCommit(List<PluginWeb_LevelCreation> obj)
        {
            return _instance.CanCommit(obj);
        }

        public List<PluginWeb_LevelCreation> Initialize()
        {
            return _instance.Initialize();
        }
    }
}
