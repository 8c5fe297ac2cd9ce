/*
 * Exception that carries an HttpStatusCode along with its message and optional inner exception.
 * Both constructors store the code, and SetStatusCode can change it later.
 */
using System;
using System.Net;

internal sealed class HttpStatusException : Exception
{
    private HttpStatusCode statusCode;

    public HttpStatusException(string message, HttpStatusCode httpStatus, Exception innerException) : base(message, innerException)
    {
        SetStatusCode(httpStatus);
    }

    public HttpStatusException(string message, HttpStatusCode httpStatus) : base(message)
    {
        SetStatusCode(httpStatus);
    }

    public HttpStatusCode GetStatusCode()
    {
        return statusCode;
    }

    public void SetStatusCode(HttpStatusCode value)
    {
        statusCode = value;
    }
}
