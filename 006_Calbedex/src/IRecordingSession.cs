/*
 * Disposable session that reports whether it is recording and whether it has changes.
 */
using System;

internal interface IRecordingSession : IDisposable
{
    bool IsRecording();
    bool HasChanges();
}
