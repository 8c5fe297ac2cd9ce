/// <summary>
/// Extends IBinaryStream with region writes, checksums over uint arrays and size reservation.
/// </summary>
internal interface IChunkedStream : IBinaryStream {
    void WriteRegion(uint offset, uint length, uint start, uint end);
    uint ComputeChecksum(uint[] values);
    void Reserve(uint size);
}
