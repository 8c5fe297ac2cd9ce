/*
 * Event data reporting success, cancellation, a result object and a message.
 */
using System;

public sealed class ResultEventArgs : EventArgs
{
    public bool IsSuccess;
    public bool IsCancelled;
    public aws Result;
    public string Message;
}
