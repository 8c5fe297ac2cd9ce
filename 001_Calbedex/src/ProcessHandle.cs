using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal struct ProcessHandle
{
    private readonly uint id;
    private readonly IntPtr handle;
}
