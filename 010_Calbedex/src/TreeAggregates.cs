using System;
using System.Collections.Generic;

/// <summary>
/// Runs an action on each root and, when recursive, on every node below it through the children selector
/// (005 PointCloudView names it Traverse).
/// </summary>
internal static class TreeAggregates
{
    public static void Traverse<T>(this IEnumerable<T> roots, Func<T, IEnumerable<T>> children, Action<T> action, bool recursive)
    {
        if (roots == null) return;
        foreach (T node in roots)
        {
            action(node);
            if (recursive) children(node).Traverse(children, action, true);
        }
    }
}
