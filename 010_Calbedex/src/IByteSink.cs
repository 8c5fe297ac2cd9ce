/// <summary>
/// Sink that accepts a whole byte array on each call.
/// </summary>
internal interface IByteSink {
    void WriteBytes(byte[] data);
}
