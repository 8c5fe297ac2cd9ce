using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal sealed class MappingEventArgs : EventArgs
{
    public bool IsChanged;
    public bool IsValid;
}
