using System;

/// <summary>
/// The untimed forms of TryRead (pme) and TryWrite (pmf), which wait for the lock, as
/// ThreadSafeValue's Read and Write do.
/// </summary>
internal sealed partial class ReaderWriterGuard
{
    public void pme(Action action)
    {
        TryRead(action, -1);
    }

    public void pmf(Action action)
    {
        TryWrite(action, -1);
    }
}
