/*
 * Lets callers choose the IFC export configuration through one IfcExportService. Initialize lists
 * the configuration names, CanCommit asks the service whether a name is valid, Commit stores it,
 * and GetCurrentlySelectedIFCConfig reads it back.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [CommandsRegistration]
    internal class IFCConfigurationServiceCommands : ServiceCommands, ICommitHandler<string , List<string>>
    {
        private readonly IfcExportService _instance;

        internal IFCConfigurationServiceCommands(IfcExportService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace => nameof(ClientWPF_RPCCommand.DisciplineMapping);

        /// <summary>
        /// The string is passed on as is, and checking it through CanCommit first is left to the
        /// caller.
        /// </summary>
        public void Commit(string obj)
        {
            _instance.SetIfcConfiguration(obj);
        }

        public bool CanCommit(string obj)
        {
            return _instance.IsValidConfiguration(obj);
        }

        public List<string> Initialize()
        {
            return _instance.GetConfigurationNames();
        }

        /// <summary>
        /// Returns the IFC file's configuration from the export service as the current selection.
        /// </summary>
        public string GetCurrentlySelectedIFCConfig()
        {
            return _instance.GetIfcConfiguration();
        }
    }
}
