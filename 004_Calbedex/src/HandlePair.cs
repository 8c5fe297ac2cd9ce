using System;
using System.Collections.Generic;

/// <summary>
/// Both fields are readonly, so a HandlePair cannot change after it is constructed.
/// </summary>
internal struct HandlePair {
    private readonly uint id;
    private readonly nint handle;
}
