/*
 * Passes discipline mapping requests straight through to a DisciplineMappingService, covering
 * mapping files, source and target properties, and saving, reverting and reading mappings. It
 * holds no state besides the service reference and adds no checks of its own.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [RpcCommand]
    internal class DisciplineMappingServiceCommands : RpcCommandsBase, IMappingCommands
    {
        private readonly DisciplineMappingService _instance;

        internal DisciplineMappingServiceCommands(DisciplineMappingService instance)
        {
            _instance = instance;
        }
        public override string CommandsNamespace => GetType().FullName;

        public List<PluginWeb_File> GetMappingFiles() => _instance.GetMappingFiles();
        /// <summary>
        /// Unlike the other calls, this uses a static method on the service type, so the stored
        /// instance is not involved.
        /// </summary>
        public List<KeyValueRpc_IdString> GetSourceProperties() => DisciplineMappingService.GetSourceProperties();
        public List<KeyValueRpc_IdString> GetTargetProperties() => _instance.GetTargetProperties();
        /// <summary>
        /// Both lists go to the service by reference, and its boolean result is returned unchanged.
        /// </summary>
        public bool CommitDisciplineMapping(List<PluginWeb_PropertyChanges> propertyChanges, List<KeyValueRpc_IdString> mappings) =>
            _instance.CommitDisciplineMapping(propertyChanges, mappings);
        public List<KeyValueRpc_IdString> GetSavedMappings() => _instance.GetSavedMappings();
        public bool RevertMappingToInitialState() => _instance.RevertMappingToInitialState();
        public List<KeyValueRpc_IdString> GetSavedUserInputMappings() => _instance.GetSavedUserInputMappings();
        /// <summary>
        /// The file GUIDs, property name and id are forwarded as given, with no filtering of null
        /// or empty input here.
        /// </summary>
        public List<KeyValueStringString> GetPropertyValuesOnFiles(List<string> fileGuids, string propertyName, BimBuildingId propertyId) =>
            _instance.GetPropertyValuesOnFiles(fileGuids, propertyName, propertyId);
    }
}
