/*
 * Config provider for a project item with a title, an optional date and a string key-value
 * property.
 */
using System;
using Calbedex.Plugins.Core.Client.Shared.Models;

public interface IProjectItem : IConfigProvider
{
    string GetTitle();
    DateTime? GetDate();
    KeyValueStringString GetProperty();
}
