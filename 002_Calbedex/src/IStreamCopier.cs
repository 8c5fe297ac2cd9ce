/*
 * Copies an offset and length range between streams, reporting progress to an IRangeReporter.
 */
using System.IO;

internal interface IStreamCopier
{
    void CopyRange(Stream source, Stream destination, long offset, long length, IRangeReporter reporter);
}
