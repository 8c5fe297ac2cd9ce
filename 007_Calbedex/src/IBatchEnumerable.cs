using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The source handle identifies what is being enumerated, separately from the enumerator's own
/// state.
/// </summary>
internal interface IBatchEnumerable<T> : IHandleProvider
{
    IBatchEnumerator<T> GetEnumerator();
}
