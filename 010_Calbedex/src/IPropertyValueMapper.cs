/*
 * Converts property data between dictionaries, id and string key-value lists and per-file values;
 * validates change lists into an out list of FluentValidation results; compares two dictionaries;
 * and derives changed or removed entity ids from old and new dictionaries.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using FluentValidation.Results;

internal interface IPropertyValueMapper {
    List<KeyValueRpc_IdString> ToKeyValues(Dictionary<string, string> values);
    bool ValidateChanges(List<PluginWeb_PropertyChanges> changes, out List<ValidationResult> results);
    Dictionary<string, string> ToDictionary(List<KeyValueRpc_IdString> values);
    List<PropertyValueForFile> ToFileValues(List<PluginWeb_PropertyChanges> changes);
    bool AreEqual(Dictionary<string, string> first, Dictionary<string, string> second);
    List<EntityId> GetChangedIds(Dictionary<string, string> oldValues, Dictionary<string, string> newValues);
    List<KeyValueRpc_IdString> ToKeyValuesFromItems(List<FileRuleBase> rules);
    List<EntityId> GetRemovedIds(Dictionary<string, string> oldValues, Dictionary<string, string> newValues);
}
