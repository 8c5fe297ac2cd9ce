/*
 * Exposes a PropertyMappingService as commands through IPropertyMappingSource. It matches the
 * discipline mapping commands, except that committing also takes a name format index. Each method
 * forwards to the service in _instance and returns the service's result as is.
 */
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [CommandAttribute2]
    internal class PropertyMappingServiceCommands : CommandRegistryBase, IPropertyMappingSource
    {
        private readonly PropertyMappingService _instance;

        internal PropertyMappingServiceCommands(PropertyMappingService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace { get; } = "PropertyMappingService";

        public List<PluginWeb_File> GetMappingFiles()
        {
            return _instance.GetMappingFiles();
        }

        public List<KeyValueRpc_IdString> GetSourceProperties()
        {
            return _instance.GetSourceProperties();
        }

        public bool CommitPropertyMapping(List<PluginWeb_PropertyChanges> propertyChanges, List<KeyValueRpc_IdString> mappings, int nameFormatIndex)
        {
            // ToList copies mappings into a new list before the service sees it, so the service
            // gets its own list rather than the caller's. A null mappings throws
            // ArgumentNullException here instead of reaching the service. nameFormatIndex is
            // passed on unchecked.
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

        /// <summary>
        /// fileGuids, propertyName and propertyId go to the service unchanged; none of them is
        /// checked here.
        /// </summary>
        public List<KeyValueStringString> GetPropertyValuesOnFiles(List<string> fileGuids, string propertyName, EntityId propertyId)
        {
            return _instance.GetPropertyValuesOnFiles(fileGuids, propertyName, propertyId);
        }
    }
}
