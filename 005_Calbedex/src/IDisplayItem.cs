/*
 * Display item giving a title, an optional due date and a key/value pair.
 */
using System;
using Calbedex.Plugins.Core.Client.Shared.Models;

public interface IDisplayItem : IServiceAccessor
{
    string GetTitle();

    DateTime? GetDueDate();

    KeyValueStringString GetKeyValue();
}
