using System;
using System.Collections.Generic;
using System.IO;

internal interface IReadableSession : IDisposable
{
    bool IsReadable();
    bool IsWritable();
}
