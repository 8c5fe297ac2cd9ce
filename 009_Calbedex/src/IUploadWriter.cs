/*
 * Copies length bytes starting at offset from the source stream to the target stream, given a
 * range setter.
 */
using System.IO;

internal interface IUploadWriter
{
    void Copy(Stream source, Stream target, long offset, long length, IRangeSetter range);
}
