using System;
using System.Collections.Generic;
using System.IO;

internal interface INode
{
    string GetName();

    /// <summary>
    /// Merge returns an INode rather than changing the receiver in place.
    /// </summary>
    INode Merge(INode other);

    bool IsValid();
}
