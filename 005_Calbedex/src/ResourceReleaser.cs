/*
 * Disposes once: the first Dispose closes the LogHub instance and sets a flag, so later calls do
 * nothing.
 */
using System;

internal sealed class ResourceReleaser : IDisposable
{
    private bool disposed;

    protected void ReleaseResources(bool disposing)
    {
        if (!disposed)
        {
            if (disposing)
            {
                LogHub.GetInstance().Close(true, false);
            }
            disposed = true;
        }
    }

    public void Dispose()
    {
        ReleaseResources(true);
        GC.SuppressFinalize(this);
    }
}
