/*
 * Event arguments carrying one string message, set at construction and read through Message().
 */
using System;

public sealed class MessageEventArgs : EventArgs
{
    private readonly string message;

    public MessageEventArgs(string schemaSource)
    {
        message = schemaSource;
    }

    public string Message()
    {
        return message;
    }
}
