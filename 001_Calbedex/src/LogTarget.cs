/*
 * Logging target with a message-and-exception callback, an optional enabled flag and an endpoint
 * Uri.
 */
using System;

public struct LogTarget
{
    public Action<string, Exception> Callback;
    public bool? Enabled;
    public Uri Endpoint;
}
