/*
 * Property mapping source that supplies mapping files, source and target property pairs, saved
 * mappings, per-file values for a layer and active file, and a revert call that returns a Boolean.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using Calbedex.Plugins.Core.Client.Shared.Models;

interface IPropertyMappingSource
{
    List<PluginWeb_File> GetMappingFiles();
    List<KeyValueRpc_IdString> GetSourceProperties();
    List<KeyValueRpc_IdString> GetTargetProperties();
    List<KeyValueStringString> GetPropertyValuesOnFiles(List<String> uploadFiles, String uploadLayer, EntityId activeFile);
    List<KeyValueRpc_IdString> GetSavedMappings();
    List<KeyValueRpc_IdString> GetSavedUserInputMappings();
    Boolean RevertMappingToInitialState();
}
