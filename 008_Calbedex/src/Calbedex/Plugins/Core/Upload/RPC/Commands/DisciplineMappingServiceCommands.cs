/*
 * Runs discipline mapping for callers by forwarding each call to one DisciplineMappingService
 * given at construction. A caller can read the mapping files, the source and target properties and
 * the saved mappings. It can also commit property changes with their mappings, revert to the
 * initial state, and list property values across files. Results and bool outcomes come back from
 * the service unchanged.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [CommandsRegistration]
    internal class DisciplineMappingServiceCommands : ServiceCommands, IMappingService
    {
        private readonly DisciplineMappingService _instance;

        internal DisciplineMappingServiceCommands(DisciplineMappingService instance)
        {
            _instance = instance;
        }

        /// <summary>
        /// nameof gives the literal "DisciplineMapping", so renaming that member changes the
        /// namespace callers must use.
        /// </summary>
        public override string CommandsNamespace => nameof(ClientWPF_RPCCommand.DisciplineMapping);

        public List<PluginWeb_File> GetMappingFiles()
        {
            return _instance.GetMappingFiles();
        }

        public List<KeyValueRpc_IdString> GetSourceProperties()
        {
            // This calls the static method, so the held instance plays no part in the result.
            return DisciplineMappingService.GetSourceProperties();
        }

        public List<KeyValueRpc_IdString> GetTargetProperties()
        {
            return _instance.GetTargetProperties();
        }

        public bool CommitDisciplineMapping(List<PluginWeb_PropertyChanges> propertyChanges, List<KeyValueRpc_IdString> mappings)
        {
            return _instance.CommitDisciplineMapping(propertyChanges, mappings);
        }

        public List<KeyValueRpc_IdString> GetSavedMappings()
        {
            return _instance.GetSavedMappings();
        }

        public bool RevertMappingToInitialState()
        {
            return _instance.RevertMappingToInitialState();
        }

        public List<KeyValueRpc_IdString> GetSavedUserInputMappings()
        {
            // Forwards under a different name, because the service's method is
            // GetSavedUserMappings.
            return _instance.GetSavedUserMappings();
        }

        /// <summary>
        /// Gets all values of a specific property on Calbedex files in the current project.
        /// </summary>
        /// <param name="fileGuids">GUIDs of Calbedex files</param>
        /// <param name="propertyName">Property to get values from</param>
        /// <param name="propertyId">Property ID of the property</param>
        /// <returns>Key value pairs of all values of a property</returns>
        public List<KeyValueStringString> GetPropertyValuesOnFiles(List<string> fileGuids, string propertyName,
            EntityId propertyId)
        {
            return _instance.GetPropertyValuesOnFiles(fileGuids, propertyName, propertyId);
        }
    }
}
