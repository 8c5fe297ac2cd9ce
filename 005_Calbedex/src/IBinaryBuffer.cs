using System;
using System.Collections.Generic;
using System.IO;

internal interface IBinaryBuffer
{
    void Read(Stream stream);

    void Reset();

    void Flush();

    byte ReadByte(int offset);

    /// <summary>
    /// The mask and shift parameters let one call pull a bit field out of the word at offset.
    /// </summary>
    uint ReadUInt(int offset, uint mask, uint shift);

    uint GetPosition();
}
