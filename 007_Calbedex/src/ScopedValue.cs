using System;
using System.Collections.Generic;

/// <summary>
/// A null Index means the value applies to the whole Scope and not to one numbered entry.
/// </summary>
public sealed class ScopedValue
{
    public UploadSettings.UploadScope Scope;
    public int? Index;
}
