using System;
using System.Collections.Generic;

/// <summary>
/// All three lists start as null. Callers must assign them before they add items.
/// </summary>
internal sealed class TripleList<T> {
    public List<T> First;
    public List<T> Second;
    public List<T> Third;
}
