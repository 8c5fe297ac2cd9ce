/*
 * Forwards IFC configuration commands to an IfcConfigurationService, with a string as the commit
 * value and strings as the initialized items.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [RpcCommand]
    internal class IFCConfigurationServiceCommands : RpcCommandsBase,
                                                     ICommandProvider<string, List<string>>
    {
        private readonly IfcConfigurationService _instance;

        internal IFCConfigurationServiceCommands(IfcConfigurationService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace => GetType().FullName;

        public void Commit(string obj) => _instance.Commit(obj);
        public bool CanCommit(string obj) => _instance.CanCommit(obj);
        public List<string> Initialize() => _instance.Initialize();
        /// <summary>
        /// An extra query outside the commit-provider methods, returning the service's current
        /// selection.
        /// </summary>
        public string GetCurrentlySelectedIFCConfig() => _instance.GetCurrentlySelectedIFCConfig();
    }
}
