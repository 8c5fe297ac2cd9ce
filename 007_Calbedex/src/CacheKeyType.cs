using System;
using System.Collections.Generic;

/// <summary>
/// Command registration uses CommandsNamespace to group command names, so it must stay stable and
/// be unique across command types.
/// </summary>
public abstract class CacheKeyType
{
    public abstract string CommandsNamespace { get; }
}
