/*
 * Lets a remote caller list the available IFC configurations through Initialize and ask which one
 * is selected. CanCommit checks a choice and Commit saves it. Every call goes to the
 * IfcConfigurationService given at construction.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [CommandRegistration]
    class IFCConfigurationServiceCommands : CacheKeyType, ICommitter<string, List<string>>
    {
        private readonly IfcConfigurationService _instance;
        internal IFCConfigurationServiceCommands(IfcConfigurationService instance)
        {
            _instance = instance;
        }
        public override string CommandsNamespace => "IFCConfigurationService_Commands";

        /// <summary>
        /// Does not call CanCommit itself, so any check must be made by a separate call before this
        /// one.
        /// </summary>
        public void Commit(string obj)
        {
            _instance.SaveSelectedIFCConfig(obj);
        }

        public bool CanCommit(string obj)
        {
            return _instance.CanCommitIFCConfig(obj);
        }

        public List<string> Initialize()
        {
            return _instance.GetAvailableIFCConfigs();
        }

        public string GetCurrentlySelectedIFCConfig()
        {
            return _instance.GetCurrentlySelectedIFCConfig();
        }
    }
}
