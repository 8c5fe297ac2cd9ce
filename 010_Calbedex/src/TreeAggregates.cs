using System;
using System.Collections.Generic;

/// <summary>
/// Written for this project from its callers (PointCloudSet; 005 PointCloudView names it Traverse): runs an
/// action on each root and, when recursive, on every node below it through the children selector.
/// </summary>
internal static class TreeAggregates
{
    public static void qvq<T>(this IEnumerable<T> roots, Func<T, IEnumerable<T>> children, Action<T> action, bool recursive)
    {
        if (roots == null) return;
        foreach (T node in roots)
        {
            action(node);
            if (recursive) children(node).qvq(children, action, true);
        }
    }
}
