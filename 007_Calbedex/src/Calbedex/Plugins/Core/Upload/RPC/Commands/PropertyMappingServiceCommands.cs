/*
 * Forwards property-mapping requests under "PropertyMappingService_Commands" to the one
 * PropertyMappingService held from construction. It implements IMappingSource, as the
 * discipline-mapping commands do. Unlike that class, it reads source properties from the instance
 * rather than from a static method. Committing takes a name-format index and hands the service a
 * copy of the mapping list.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Collections.Generic;
using System.Linq;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [CommandRegistration]
    internal class PropertyMappingServiceCommands : CacheKeyType, IMappingSource
    {
        private readonly PropertyMappingService _instance;

        internal PropertyMappingServiceCommands(PropertyMappingService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace => "PropertyMappingService_Commands";

        public List<PluginWeb_File> GetMappingFiles()
        {
            return _instance.GetMappingFiles();
        }

        public List<KeyValueRpc_IdString> GetSourceProperties()
        {
            return _instance.GetSourceProperties();
        }

        /// <summary>
        /// mappings.ToList() builds a new list, so the service can add or remove entries without
        /// changing the caller's list, though the entries themselves are shared. A null mappings
        /// list makes ToList throw ArgumentNullException before the service is reached.
        /// </summary>
        public bool CommitPropertyMapping(List<PluginWeb_PropertyChanges> propertyChanges, List<KeyValueRpc_IdString> mappings, int nameFormatIndex)
        {
            return _instance.CommitPropertyMapping(propertyChanges, mappings.ToList(), nameFormatIndex);
        }

        public List<KeyValueRpc_IdString> GetTargetProperties()
        {
            return _instance.GetTargetProperties();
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

        public List<KeyValueStringString> GetPropertyValuesOnFiles(List<string> fileGuids, string propertyName, EntityId propertyId)
        {
            return _instance.GetPropertyValuesOnFiles(fileGuids, propertyName, propertyId);
        }
    }
}
