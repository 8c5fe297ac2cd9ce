/*
 * Writes its content into a supplied Stream.
 */
using System.IO;

internal interface IStreamWriter
{
    void Write(Stream stream);
}
