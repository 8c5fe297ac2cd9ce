/*
 * Disposing calls Dispatcher2.GetInstance().Complete(true, false) once, and the disposed flag
 * makes later Dispose calls do nothing.
 */
using System;

internal sealed class RepairScope : IDisposable
{
    private bool disposed;

    protected void Dispose4(bool disposing)
    {
        if (!disposed)
        {
            if (disposing)
            {
                Dispatcher2.GetInstance().Complete(true, false);
            }
            disposed = true;
        }
    }

    public void Dispose()
    {
        Dispose4(true);
        GC.SuppressFinalize(this);
    }
}
