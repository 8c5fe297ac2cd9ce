using System;

/// <summary>
/// The exception the export steps throw with a message (ArchiveLoader, ExportUploader).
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
