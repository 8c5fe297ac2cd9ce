/*
 * Config provider for a tree with a name, ViewType documents, FieldType settings, an expanded flag
 * and string key-value properties.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

public interface IProjectTree : IConfigProvider
{
    string GetName();
    List<ViewType> GetDocuments();
    FieldType GetSettings();
    bool IsExpanded();
    List<KeyValueStringString> GetProperties();
}
