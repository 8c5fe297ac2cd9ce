using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// IEquatable means these nodes are compared by Equals, so implementations should keep GetHashCode
/// consistent with it.
/// </summary>
internal interface IStringNode : IEquatable<IStringNode>
{
    string GetKey();

    IReadOnlyList<string> GetPath();

    IStringNode GetParent();

    IStringNode GetRoot();

    bool IsLeaf();
}
