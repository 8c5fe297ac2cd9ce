using System;
using System.Collections.Generic;
using System.IO;

internal interface IBatchEnumerator<T> : IHandle, IRefreshable
{
    /// <summary>
    /// Hides the inherited GetState with a typed result, so the same state can be read as T.
    /// </summary>
    new T GetState();
}
