/// <summary>
/// Receives whole byte arrays written to it one buffer at a time.
/// </summary>
internal interface IBufferSink
{
    void Write(byte[] buffer);
}
