using System;
using System.Collections.Generic;
using System.IO;

internal interface IStreamMerger
{
    /// <summary>
    /// Only the range from start for length bytes is merged, and notifier is given that range.
    /// </summary>
    void MergeStreams(Stream source, Stream target, long start, long length, IRangeNotifier notifier);
}
