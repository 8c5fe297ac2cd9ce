/*
 * Forwards each discipline-mapping request, under the "DisciplineMappingService_Commands"
 * namespace, to the one DisciplineMappingService supplied at construction, and returns its results
 * unchanged. It implements IMappingSource, as the property-mapping commands do, and holds no state
 * beyond the service reference.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [CommandRegistration]
    internal class DisciplineMappingServiceCommands : CacheKeyType, IMappingSource
    {
        private readonly DisciplineMappingService _instance;

        internal DisciplineMappingServiceCommands(DisciplineMappingService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace => "DisciplineMappingService_Commands";

        public List<PluginWeb_File> GetMappingFiles()
        {
            return _instance.GetMappingFiles();
        }

        /// <summary>
        /// Calls a static method of DisciplineMappingService, so this result does not depend on the
        /// wrapped instance.
        /// </summary>
        public List<KeyValueRpc_IdString> GetSourceProperties()
        {
            return DisciplineMappingService.GetSourceProperties();
        }

        public List<KeyValueRpc_IdString> GetTargetProperties()
        {
            return _instance.GetTargetProperties();
        }

        /// <summary>
        /// Passes both lists straight through without copying, so the service works on the caller's
        /// own list objects.
        /// </summary>
        public bool CommitDisciplineMapping(List<PluginWeb_PropertyChanges> propertyChanges,
            List<KeyValueRpc_IdString> mappings)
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
            return _instance.GetSavedUserInputMappings();
        }

        /// <summary>
        /// The file GUIDs, the property name and its EntityId are all handed to the service
        /// unchanged.
        /// </summary>
        public List<KeyValueStringString> GetPropertyValuesOnFiles(List<string> fileGuids, string propertyName, EntityId propertyId)
        {
            return _instance.GetPropertyValuesOnFiles(fileGuids, propertyName, propertyId);
        }
    }
}
