/*
 * Context provider adding a name, view-kind tags, an owner field type, an archived flag and
 * key-value properties.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

public interface IProjectMetadata : IContextProvider
{
    string GetName();
    List<ViewKind> GetTags();
    FieldType GetOwner();
    bool IsArchived();
    List<KeyValueStringString> GetProperties();
}
