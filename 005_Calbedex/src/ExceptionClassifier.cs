using System;

internal static class ExceptionClassifier
{
    /// <summary>
    /// True only for the connection layer's CancelledException.
    /// </summary>
    internal static bool IsCancellation(Exception exception)
    {
        return exception is ConnectionErrors.CancelledException;
    }

    /// <summary>
    /// Connection and timeout failures count as recoverable; any other exception does not.
    /// </summary>
    internal static bool IsRecoverable(Exception exception)
    {
        return exception is ConnectionErrors.ConnectionException || exception is ConnectionErrors.ConnectionTimeoutException;
    }
}
