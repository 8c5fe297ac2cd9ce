using System;
using System.Collections.Generic;
using System.IO;

internal interface IPropertyMapper
{
    List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdString> MapToKeyValues(Dictionary<string, string> values);
    /// <summary>
    /// Returns false when a change fails validation, and the reasons are given back in results.
    /// </summary>
    bool ValidateChanges(List<Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_PropertyChanges> changes, out List<FluentValidation.Results.ValidationResult> results);
    Dictionary<string, string> MapToDictionary(List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdString> values);
    List<Calbedex.Plugins.Core.Upload.RPC.Models.PropertyValueForFile> ToFileValues(List<Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_PropertyChanges> changes);
    bool AreEquivalent(Dictionary<string, string> first, Dictionary<string, string> second);
    /// <summary>
    /// FindAdditions and FindChanges both compare two maps and return matching entity ids.
    /// </summary>
    List<EntityId> FindAdditions(Dictionary<string, string> first, Dictionary<string, string> second);
    List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdString> MapFromItems(List<BoxProperty> items);
    List<EntityId> FindChanges(Dictionary<string, string> first, Dictionary<string, string> second);
}
