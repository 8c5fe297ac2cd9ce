/*
 * Wraps an IfcConfigurationService as a staged-commit command set over IFC configuration names.
 * Initialize lists the available names, CanCommit asks the service whether a given name counts as
 * changed, and Commit saves that name.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [CommandAttribute2]
    internal class IFCConfigurationServiceCommands : CommandRegistryBase, IStagedCommit<string, List<string>>
    {
        private readonly IfcConfigurationService _instance;

        internal IFCConfigurationServiceCommands(IfcConfigurationService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace { get; } = "IFCConfigurationService";

        public void Commit(string obj)
        {
            _instance.SaveCurrentlySelectedIFCConfiguration(obj);
        }

        public bool CanCommit(string obj)
        {
            return _instance.HasChangedIFCConfig(obj);
        }

        public List<string> Initialize()
        {
            return _instance.GetIFCConfigurations();
        }

        /// <summary>
        /// Reports the current selection separately, since Initialize returns only the list of
        /// choices.
        /// </summary>
        public string GetCurrentlySelectedIFCConfig()
        {
            return _instance.GetCurrentlySelectedIFCConfig();
        }
    }
}
