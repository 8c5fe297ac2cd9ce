/*
 * Disposable progress display with style, message, completion and cancelability.
 */
using System;

public interface IProgressReporter : IDisposable
{
    void Report(ButtonResources.ProgressStyle style);

    void SetMessage(string message);

    void Complete();

    void SetCancelable(bool cancelable);
}
