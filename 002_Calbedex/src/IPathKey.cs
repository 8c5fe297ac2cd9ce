/*
 * Equatable path key exposing its string, segments, parent and root, plus a root check.
 */
using System;
using System.Collections.Generic;

internal interface IPathKey : IEquatable<IPathKey>
{
    string GetPath();
    IReadOnlyList<string> GetSegments();
    IPathKey GetParent();
    IPathKey GetRoot();
    bool IsRoot();
}
