using System;

internal static class ExceptionClassifier
{
    /// <summary>
    /// True only for ImportErrors.ImportException (the CancelledException of ExportCommand's catch blocks).
    /// </summary>
    internal static bool IsCancellation(Exception exception)
    {
        return exception is ImportErrors.ImportException;
    }

    /// <summary>
    /// Connection and timeout failures count as recoverable; any other exception does not.
    /// </summary>
    internal static bool IsRecoverable(Exception exception)
    {
        return exception is ImportErrors.ServiceException || exception is ImportErrors.LookupException;
    }
}
