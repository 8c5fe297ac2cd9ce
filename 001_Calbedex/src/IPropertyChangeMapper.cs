/*
 * Converts property values between string dictionaries and KeyValueRpc_IdString lists, validates
 * property changes into FluentValidation results, maps changes to per-file values, compares two
 * dictionaries, and turns an old and new dictionary into EntityId lists.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using FluentValidation.Results;

internal interface IPropertyChangeMapper
{
    List<KeyValueRpc_IdString> MapToKeyValues(Dictionary<string, string> values);
    /// <summary>
    /// Returns a pass or fail flag and hands back the ValidationResult list through the out
    /// parameter, so callers can show failures without validating again.
    /// </summary>
    bool Validate(List<PluginWeb_PropertyChanges> changes, out List<ValidationResult> results);
    Dictionary<string, string> MapToDictionary(List<KeyValueRpc_IdString> values);
    List<PropertyValueForFile> MapToPropertyValues(List<PluginWeb_PropertyChanges> changes);
    bool AreEqualDictionaries(Dictionary<string, string> first, Dictionary<string, string> second);
    List<EntityId> DiffToChanges(Dictionary<string, string> oldValues, Dictionary<string, string> newValues);
    List<KeyValueRpc_IdString> MapToKeyValueIds(List<BoxProperty> properties);
    List<EntityId> DiffToChangeList(Dictionary<string, string> oldValues, Dictionary<string, string> newValues);
}
