using System;

/// <summary>
/// Read and Write: the untimed forms of TryRead and TryWrite, which wait for the lock, as
/// ThreadSafeValue's Read and Write do.
/// </summary>
internal sealed partial class ReaderWriterGuard
{
    public void Read(Action action)
    {
        TryRead(action, -1);
    }

    public void Write(Action action)
    {
        TryWrite(action, -1);
    }
}
