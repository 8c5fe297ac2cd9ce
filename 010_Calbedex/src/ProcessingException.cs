/*
 * Exception carrying an ErrorCodeEnum context and a retryable flag alongside the message and
 * cause. The setters are private, so both values are fixed once the constructor runs.
 */
using System;

internal sealed class ProcessingException : Exception
{
    private ErrorCodeEnum context;

    private bool retryable;

    /// <summary>
    /// The cause passes to the base, so it stays available through InnerException.
    /// </summary>
    public ProcessingException(string message, Exception innerException, ErrorCodeEnum context, bool isRetryable)
        : base(message, innerException)
    {
        SetContext(context);
        SetRetryable(isRetryable);
    }

    public ErrorCodeEnum GetContext()
    {
        return context;
    }

    private void SetContext(ErrorCodeEnum value)
    {
        context = value;
    }

    public bool IsRetryable()
    {
        return retryable;
    }

    private void SetRetryable(bool value)
    {
        retryable = value;
    }
}
