/// <summary>
/// Receives a position and a length, both given as long values.
/// </summary>
internal interface IOffsetUpdater
{
    void UpdateOffset(long position, long length);
}
