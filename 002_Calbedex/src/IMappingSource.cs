/*
 * Contract for a mapping data provider: files to map, source and target property lists, property
 * values per file for a group, saved mappings, and a revert call that returns a bool.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Collections.Generic;

internal interface IMappingSource
{
    List<PluginWeb_File> GetMappingFiles();

    List<KeyValueRpc_IdString> GetSourceProperties();

    List<KeyValueRpc_IdString> GetTargetProperties();

    List<KeyValueStringString> GetPropertyValuesOnFiles(List<string> subIds, string groupName, BimBuildingId sourceProperty);

    bool RevertMappingToInitialState();

    List<KeyValueRpc_IdString> GetSavedMappings();

    List<KeyValueRpc_IdString> GetSavedUserInputMappings();
}
