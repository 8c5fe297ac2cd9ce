/*
 * Source of mapping inputs: files, source and target properties, property values read from given
 * files, saved and user-entered mappings, and a revert that returns a bool.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal interface IMappingDataSource
{
    List<PluginWeb_File> GetMappingFiles();

    List<KeyValueRpc_IdString> GetSourceProperties();

    List<KeyValueRpc_IdString> GetTargetProperties();

    List<KeyValueStringString> GetPropertyValuesOnFiles(List<string> files, string propertyName, EntityId id);

    List<KeyValueRpc_IdString> GetSavedMappings();

    List<KeyValueRpc_IdString> GetSavedUserInputMappings();

    bool RevertMappingToInitialState();
}
