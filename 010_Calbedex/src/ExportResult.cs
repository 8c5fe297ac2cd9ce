using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

/// <summary>
/// The outcome of an export, with its status, error and message.
/// </summary>
public sealed class ExportResult
{
    public ExportStatus Status;
    public Messages.IMessage Error;
    public string Message;
    public bool IsSuccess;
    public Dictionary<string, string> Details;
    public ModelLink Options;

    /// <summary>
    /// Creates a result carrying the given level in its options.
    /// </summary>
    /// <param name="success">if set to <c>true</c> the request was a success.</param>
    /// <param name="message">The message.</param>
    /// <param name="level">The level.</param>
    /// <returns>The result.</returns>
    public static ExportResult CreateWithOptions(bool success, string message, int? level)
    {
        var result = new ExportResult();
        result.Message = message;
        result.IsSuccess = success;
        result.Status = ExportStatus.LEVEL_REQUIRED;
        result.Options = new ModelLink { Level = level };
        return result;
    }

    public static ExportResult CreateWithError(ExportStatus status, Messages.IMessage error, bool success, string message)
    {
        var result = new ExportResult();
        result.Message = message;
        result.IsSuccess = success;
        result.Status = status;
        result.Error = error;
        return result;
    }

    /// <summary>
    /// The details dictionary is stored by reference, not copied.
    /// </summary>
    public static ExportResult CreateWithDetails(ExportStatus status, Messages.IMessage error, Dictionary<string, string> details, bool success, string message)
    {
        var result = new ExportResult();
        result.Message = message;
        result.IsSuccess = success;
        result.Status = status;
        result.Error = error;
        result.Details = details;
        return result;
    }

    /// <summary>
    /// Creates a failed result with a critical status.
    /// </summary>
    /// <param name="error">The error, combined with the standard critical message.</param>
    /// <param name="message">The message.</param>
    /// <returns>The result.</returns>
    public static ExportResult CreateCritical(Messages.IMessage error, string message)
    {
        // The standard critical message is added after the given error, so callers need not add
        // it.
        error = Messages.CompositeFromArray(new Messages.IMessage[] { error, Messages.Message194143685 });
        var result = new ExportResult();
        result.Message = message;
        result.IsSuccess = false;
        result.Status = ExportStatus.CRITICAL_FAILURE;
        result.Error = error;
        return result;
    }

    /// <summary>
    /// Always a failure with an empty message and no error; only the status and options carry
    /// meaning.
    /// </summary>
    public static ExportResult CreateFromOptions(ExportStatus status, ModelLink options)
    {
        var result = new ExportResult();
        result.IsSuccess = false;
        result.Message = string.Empty;
        result.Status = status;
        result.Options = options;
        return result;
    }
}
