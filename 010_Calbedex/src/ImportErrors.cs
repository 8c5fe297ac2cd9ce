using System;

/// <summary>
/// Errors of the server calls behind an import or upload, told apart by the callers' catch blocks.
/// </summary>
internal static partial class ImportErrors
{
    /// <summary>
    /// The server refused the request; ErrorCode holds its error code, Request and Answer the request and
    /// the server's answer that the log writes out with the error.
    /// </summary>
    internal class ImportException : Exception
    {
        public string ErrorCode;
        public string Request;
        public string Answer;

        public ImportException()
        {
        }

        public ImportException(string message, string errorCode, string request, string answer) : base(message)
        {
            ErrorCode = errorCode;
            Request = request;
            Answer = answer;
        }
    }

    /// <summary>
    /// What was asked for is not on the server.
    /// </summary>
    internal sealed class LookupException : Exception
    {
        public LookupException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The service could not be reached or failed.
    /// </summary>
    internal sealed class ServiceException : Exception
    {
        public ServiceException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
