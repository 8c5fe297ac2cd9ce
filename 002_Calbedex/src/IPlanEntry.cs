/*
 * Referenced plan entry with a name, view kinds, a sheet column type, a visibility flag and string
 * pairs.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

public interface IPlanEntry : IHasReference
{
    string GetName();
    List<ViewKind> GetKinds();
    ColumnType GetSheet();
    bool IsVisible();
    List<KeyValueStringString> GetPairs();
}
