using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

internal interface IStreamCopier
{
    /// <summary>
    /// Offset and length are longs; the callback receives start and end positions as an
    /// IRangeCallback.
    /// </summary>
    void CopyStreams(Stream source, Stream destination, long offset, long length, IRangeCallback callback);
}
