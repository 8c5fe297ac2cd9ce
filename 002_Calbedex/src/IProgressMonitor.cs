/*
 * Disposable monitor that reports whether work is still running or complete.
 */
using System;

internal interface IProgressMonitor : IDisposable
{
    bool IsRunning();
    bool IsComplete();
}
