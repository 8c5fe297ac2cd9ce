/// <summary>
/// Accepts data as byte arrays, one write per call.
/// </summary>
internal interface IByteSink
{
    void Write(byte[] data);
}
