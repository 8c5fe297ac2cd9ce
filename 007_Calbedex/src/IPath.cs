using System;
using System.Collections.Generic;
using System.IO;

internal interface IPath : IEquatable<IPath>
{
    string Describe();
    IReadOnlyList<string> GetSegments();
    IPath Normalize();
    IPath Canonicalize();
    bool IsAbsolute();
}
