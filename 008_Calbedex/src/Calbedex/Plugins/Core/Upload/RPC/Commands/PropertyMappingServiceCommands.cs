/*
 * Runs property mapping for callers by forwarding each call to one PropertyMappingService given at
 * construction. It offers the same reads, revert and property-value lookup as the discipline
 * mapping commands, but its commit also takes a name format index. Answers and bool outcomes come
 * straight from the service.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Collections.Generic;
using System.Linq;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [CommandsRegistration]
    internal class PropertyMappingServiceCommands : ServiceCommands, IMappingService
    {
        private readonly PropertyMappingService _instance;

        internal PropertyMappingServiceCommands(PropertyMappingService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace => nameof(ClientWPF_RPCCommand.DisciplineMapping);

        public List<PluginWeb_File> GetMappingFiles()
        {
            return _instance.GetMappingFiles();
        }

        public List<KeyValueRpc_IdString> GetSourceProperties()
        {
            // Unlike the discipline mapping commands, this reads the source properties from the
            // held instance.
            return _instance.GetSourceProperties();
        }

        /// <summary>
        /// nameFormatIndex is passed on unchanged, with no range check here.
        /// </summary>
        public bool CommitPropertyMapping(List<PluginWeb_PropertyChanges> propertyChanges,
            List<KeyValueRpc_IdString> mappings, int nameFormatIndex)
        {
            // ToList hands the service a new list, so entries it adds or removes do not alter the
            // caller's list. A null mappings throws ArgumentNullException here, before the service
            // is reached.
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
