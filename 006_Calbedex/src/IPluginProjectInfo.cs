/*
 * Project entity that adds a name, view kinds, a value type, a read-only flag and string key/value
 * properties.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

public interface IPluginProjectInfo : IProjectEntity
{
    string GetProjectName();
    List<ViewKind> GetViewKinds();
    PropertyValueType GetValueType();
    bool IsReadOnly();
    List<KeyValueStringString> GetProperties();
}
