/*
 * Exposes the IFC configuration service to the plugin bridge as a committer over strings,
 * forwarding every call to one wrapped IfcConfigurationService. Initialize yields a list of
 * strings, CanCommit and Commit each take a single string, and the current selection can be read
 * back separately.
 */
using System.Collections.Generic;
using CalbedexPlugins.Bridge;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [Command]
    internal class IFCConfigurationServiceCommands : CommandRegistryBase, ICommitter<string, List<string>>
    {
        private readonly IfcConfigurationService _instance;

        internal IFCConfigurationServiceCommands(IfcConfigurationService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace
        {
            get { return CalbedexPluginBind.BridgeNamespace; }
        }

        public void Commit(string obj)
        {
            _instance.Commit(obj);
        }

        public bool CanCommit(string obj)
        {
            return _instance.CanCommit(obj);
        }

        public List<string> Initialize()
        {
            return _instance.Initialize();
        }

        public string GetCurrentlySelectedIFCConfig()
        {
            return _instance.GetCurrentlySelectedIFCConfig();
        }
    }
}
