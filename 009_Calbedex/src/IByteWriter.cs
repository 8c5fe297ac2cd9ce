/// <summary>
/// Accepts a byte array to be written out.
/// </summary>
internal interface IByteWriter
{
    void WriteBytes(byte[] data);
}
