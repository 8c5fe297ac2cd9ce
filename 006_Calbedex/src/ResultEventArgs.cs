/*
 * Event data with cancel and success flags, a result and a message.
 */
using System;

public sealed class ResultEventArgs : EventArgs
{
    public bool IsCancelled;
    public bool IsSuccess;
    public ResultData Result;
    public string Message;
}
