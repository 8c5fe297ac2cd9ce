/*
 * Forwards property mapping requests to a PropertyMappingService, in the same shape as the
 * discipline mapping commands but with a name format index on commit. Every call goes through the
 * stored instance and returns the service's result unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [RpcCommand]
    internal class PropertyMappingServiceCommands : RpcCommandsBase, IMappingCommands
    {
        private readonly PropertyMappingService _instance;

        internal PropertyMappingServiceCommands(PropertyMappingService instance)
        {
            _instance = instance;
        }
        public override string CommandsNamespace => GetType().FullName;

        public List<PluginWeb_File> GetMappingFiles() => _instance.GetMappingFiles();
        public List<KeyValueRpc_IdString> GetSourceProperties() => _instance.GetSourceProperties();
        /// <summary>
        /// mappings.ToList() hands the service a new list, so changes it makes to that list do not
        /// reach the caller's list. A null mappings argument throws ArgumentNullException here,
        /// before the service is called, while propertyChanges and nameFormatIndex pass through
        /// unchecked.
        /// </summary>
        public bool CommitPropertyMapping(List<PluginWeb_PropertyChanges> propertyChanges, List<KeyValueRpc_IdString> mappings,
                                          int nameFormatIndex) =>
            _instance.CommitPropertyMapping(propertyChanges, mappings.ToList(), nameFormatIndex);
        public List<KeyValueRpc_IdString> GetTargetProperties() => _instance.GetTargetProperties();
        public List<KeyValueRpc_IdString> GetSavedMappings() => _instance.GetSavedMappings();
        public bool RevertMappingToInitialState() => _instance.RevertMappingToInitialState();
        public List<KeyValueRpc_IdString> GetSavedUserInputMappings() => _instance.GetSavedUserInputMappings();
        /// <summary>
        /// The file GUIDs, property name and id reach the service as given.
        /// </summary>
        public List<KeyValueStringString> GetPropertyValuesOnFiles(List<string> fileGuids, string propertyName, BimBuildingId propertyId) =>
            _instance.GetPropertyValuesOnFiles(fileGuids, propertyName, propertyId);
    }
}
