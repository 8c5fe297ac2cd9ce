/*
 * Logging configuration with an exception handler, an optional enabled flag and an endpoint URI.
 */
using System;

public struct LogTarget
{
    public Action<string, Exception> Handler;
    public bool? IsEnabled;
    public Uri Endpoint;
}
