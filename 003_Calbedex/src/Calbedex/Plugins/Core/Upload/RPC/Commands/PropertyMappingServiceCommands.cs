/*
 * Exposes the property mapping service to the plugin bridge through the same IPropertyMapping
 * contract as the discipline mapping commands, forwarding each call to one wrapped
 * PropertyMappingService. Callers read mapping files, source and target properties, saved and
 * user-input mappings, and property values across files. They can then commit a mapping or revert
 * to the initial state. Committing here also takes a name format index, which the discipline
 * variant lacks.
 */
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using CalbedexPlugins.Bridge;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [Command]
    internal class PropertyMappingServiceCommands : CommandRegistryBase, IPropertyMapping
    {
        private readonly PropertyMappingService _instance;

        internal PropertyMappingServiceCommands(PropertyMappingService instance)
        {
            this._instance = instance;
        }

        public override string CommandsNamespace
        {
            get { return CalbedexPluginBind.BridgeNamespace; }
        }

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
            // ToList gives the service a new list holding the same entries, so entries the service
            // adds or removes do not change the caller's list. A null mappings argument throws
            // here, before the service is called.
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
