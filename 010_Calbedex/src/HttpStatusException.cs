/*
 * An exception that carries an HTTP status code next to its message, with an optional inner
 * exception. Both constructors store the code through SetStatusCode, and GetStatusCode reads it
 * back.
 */
using System;
using System.Net;

internal sealed class HttpStatusException : Exception
{
    private HttpStatusCode _statusCode;

    public HttpStatusException(string message, HttpStatusCode statusCode, Exception innerException)
        : base(message, innerException)
    {
        SetStatusCode(statusCode);
    }

    public HttpStatusException(string message, HttpStatusCode statusCode)
        : base(message)
    {
        SetStatusCode(statusCode);
    }

    public HttpStatusCode GetStatusCode()
    {
        return _statusCode;
    }

    /// <summary>
    /// The setter is public, so code that catches the exception can change the stored code after
    /// construction.
    /// </summary>
    public void SetStatusCode(HttpStatusCode statusCode)
    {
        _statusCode = statusCode;
    }
}
