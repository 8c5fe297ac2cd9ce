using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

internal partial interface ICursor : IDisposable
{
    /// <summary>
    /// Moves to the next row and returns false when none is left; IsEmpty reports whether there was
    /// data at all.
    /// </summary>
    bool TryNext();
    bool IsEmpty();
}
