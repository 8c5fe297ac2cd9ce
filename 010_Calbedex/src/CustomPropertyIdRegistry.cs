/*
 * Hands out ids for custom property names, matching names without regard to case. A name seen
 * before gets its stored id back. A new name gets the next id counting down from the smallest
 * CustomPropertyId value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Upload.RPC.Models;

static class CustomPropertyIdRegistry
{
    public static int GetOrAssignId(string name)
    {
        string key = name.ToLowerInvariant();
        if (ids.TryGetValue(key, out int result))
            return result;
        // Decrements before use, so with an enum minimum of 0 the first new name gets -1 and the
        // next gets -2.
        int assigned = --nextId;
        ids.Add(key, assigned);
        return assigned;
    }

    private static int GetMinimumId()
    {
        return Enum.GetValues(typeof(CustomPropertyId)).Cast<CustomPropertyId>().Min(customPropertyId => (int)customPropertyId);
    }

    private static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
    /// <summary>
    /// Starts at the enum's smallest member, so assigned ids stay below every defined
    /// CustomPropertyId value.
    /// </summary>
    private static int nextId = GetMinimumId();
}
