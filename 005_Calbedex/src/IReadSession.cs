/*
 * Disposable read session reporting whether it completed or was cancelled.
 */
using System;

internal interface IReadSession : IDisposable
{
    bool IsCompleted();

    bool IsCancelled();
}
