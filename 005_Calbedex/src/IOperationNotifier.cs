/*
 * Tracks a running operation: progress and state listeners, a running check, progress text at an
 * index, and cancellation.
 */
using System;

internal interface IOperationNotifier
{
    void AddProgressListener(EventHandler<TextEventArgs> handler);

    void RemoveProgressListener(EventHandler<TextEventArgs> handler);

    void AddStateListener(EventHandler<bool> handler);

    void RemoveStateListener(EventHandler<bool> handler);

    bool IsRunning();

    TextEventArgs GetProgressAt(IntPtr index);

    void Cancel();
}
