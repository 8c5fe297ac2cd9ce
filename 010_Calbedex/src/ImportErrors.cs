using System;

/// <summary>
/// Errors the server side of an upload raises. No file of the first commit defines them; written
/// for this project from their callers: ImportException is a refusal that stops an upload
/// (ChunkedFileProcessor.IsAbortException; Logger prints gyf and gyg, AuthService reads
/// ErrorCode), ServiceException and LookupException are transient and retried.
/// </summary>
internal static class ImportErrors
{
    public class ImportException : Exception
    {
        public string ErrorCode;
        public string gyf;
        public string gyg;
    }

    public class ServiceException : Exception
    {
    }

    public class LookupException : Exception
    {
    }
}
