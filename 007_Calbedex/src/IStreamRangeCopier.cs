using System;
using System.Collections.Generic;
using System.IO;

internal interface IStreamRangeCopier
{
    /// <summary>
    /// Copies length bytes starting at offset from source into target and reports progress through
    /// the updater.
    /// </summary>
    void CopyRange(Stream source, Stream target, long offset, long length, IOffsetUpdater updater);
}
