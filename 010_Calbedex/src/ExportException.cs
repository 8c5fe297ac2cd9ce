using System;

/// <summary>
/// The exception the export steps throw with a message (ArchiveLoader, ExportUploader); no file of the
/// first commit defines it at top level. Written for this project from those callers.
/// </summary>
public sealed class ExportException : Exception
{
    public ExportException(string message) : base(message)
    {
    }

    public ExportException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
