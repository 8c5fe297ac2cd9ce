using System;
using System.IO;
using System.Runtime.InteropServices;

internal interface IStreamWriter
{
    void WriteStream(Stream stream);
    void ReleaseStream();
    void Reset();
    byte ReadByte(int index);
    uint GetMatchLength(int index, uint distance, uint limit);
    uint GetLength();
}
