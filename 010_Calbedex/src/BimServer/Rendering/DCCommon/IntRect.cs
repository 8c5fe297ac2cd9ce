using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

/// <summary>
/// A mutable struct: changing a copy leaves the original unchanged.
/// </summary>
internal struct IntRect
{
    public int X;

    public int Y;

    public int Width;

    public int Height;
}
