/*
 * Stream contract with whole-stream writes, offset byte reads, masked bit reads and a position
 * query.
 */
using System.IO;

internal interface IBinaryStream {
    void WriteStream(Stream stream);
    void Flush();
    void Close();
    byte ReadByte(int offset);
    uint ReadBits(int offset, uint count, uint mask);
    uint GetPosition();
}
