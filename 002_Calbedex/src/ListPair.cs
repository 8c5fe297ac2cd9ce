using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// Splits one list into added, removed and unchanged items.
/// </summary>
internal sealed class ListPair<T>
{
    public List<T> Added;
    public List<T> Removed;
    public List<T> Unchanged;
}
