using FluentValidation.Results;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

/// <summary>
/// Static class that provides helper methods related to validation
/// </summary>
internal static partial class ValidationReporter
{
    private static readonly int MaxMessageLength = 500;
    
    /// <summary>
    /// Reports failures and errors to log files that are grouped by their severity.
    /// </summary>
    /// <param name="failures"></param>
    /// <param name="objectKey"></param>
    /// <param name="recordObject"></param>
    public static void ReportFailures(List<ValidationFailure> failures, object objectKey, object recordObject)
    {
        // Null or empty failure lists log nothing.
        if (failures == null || failures.Count == 0)
            return;

        // Without a key the summary starts with an empty header line.
        var messageHeader = objectKey != null
            ? string.Format(StringResolver.ResolveString(194184588), objectKey)
            : string.Empty;
        
        // Each severity gets one combined message, so one log call is made per severity present.
        var groups = failures.GroupBy(x => x.Severity);                  
        
        foreach (var group in groups)
        {
            var message = GroupFailuresAndProvideSummary(group, messageHeader, recordObject);

            ReportMessages(group.Key, message);
        }
    }

    /// <summary>
    /// Provides a summary of the failures to be relayed
    /// </summary>
    private static string GroupFailuresAndProvideSummary(IEnumerable<ValidationFailure> failures, string messageHeader, object recordObject)
    {
        // Only the latest failure is kept between iterations; the summary comes from the builder.
        ValidationFailure failure = default;
        var message = new StringBuilder().AppendLine(messageHeader);

        foreach (var item in failures)
        {
            failure = item;
            // The current value is read from the record by property path and sits beside the value
            // captured when validation ran.
            var attemptValue = GetAttemptedValue(recordObject, failure.PropertyName);
            FormatFailureDetailSummary(failure, message, attemptValue);
        }

        return message.ToString();
    }

    private static string GetAttemptedValue(object recordObject, string propertyName)
    {
        if (recordObject == null)
        {
            return string.Empty;
        }
        
        // Any failure while reading the property path yields an empty value, so reporting never
        // throws on a bad path.
        try
        {
            var value = AppUtils.GetPropertyPath(recordObject, propertyName)?.ToString();
            return value ?? string.Empty;
        }
        catch
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Reports messages to the log files according to the severity of the related issue
    /// </summary>
    private static void ReportMessages(FluentValidation.Severity groupKey, string message)
    {
        // Error severity is logged as fatal; a severity outside the three known values falls back
        // to debug.
        switch (groupKey)
        {
            case FluentValidation.Severity.Error:
                Logger.LogFatal(message, null);
                break;
            case FluentValidation.Severity.Warning:
                Logger.LogWarning(message, null);
                break;
            case FluentValidation.Severity.Info:
                Logger.LogInfo(message, null);
                break;
            default:
                Logger.LogDebug(message, null);
                break;
        }
    }

    /// <summary>
    /// Builds a summary of the error messages of a validation result
    /// </summary>
    public static string FormatResult(FluentValidation.Results.ValidationResult result)
    {
        List<FluentValidation.Results.ValidationResult> validationResultList = new List<FluentValidation.Results.ValidationResult>();
        validationResultList.Add(result);
        return FormatResults(validationResultList);
    }

    /// <summary>
    /// Builds a summary of the error messages of the validation results.
    /// </summary>
    public static string FormatResults(List<FluentValidation.Results.ValidationResult> results)
    {
        var allErrors = new List<ValidationFailure>();
        // Errors of all results are flattened in order into one list before joining.
        results.ForEach(result => allErrors.AddRange(result.Errors));

        return BuildMessage(allErrors);
    }

    /// <summary>
    /// Whether the value is the affirmative keyword.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static bool IsAffirmative(string value)
    {
        // The value is lowercased with the current culture before comparison; a null value throws.
        return value.ToLower() == StringResolver.ResolveString(194184631);
    }

    /// <summary>
    /// Reports the failures of a validation result
    /// </summary>
    public static void Report(FluentValidation.Results.ValidationResult validationResult, MessageArgs args)
    { 
        Report(new List<FluentValidation.Results.ValidationResult> { validationResult }, args);
    }

    /// <summary>
    /// Reports the failures of the validation results
    /// </summary>      
    public static void Report(List<FluentValidation.Results.ValidationResult> validationResults, MessageArgs args)
    {
        var allErrors = new List<ValidationFailure>();

        validationResults.ForEach(result => allErrors.AddRange(result.Errors));

        Report(allErrors, args);
    }

    /// <summary>
    /// Passes the message on to the dispatcher
    /// </summary>
    public static void Dispatch(MessageArgs args)
    {
        Dispatcher2.Send(args);
    }

    /// <summary>
    /// Joins the non-empty error messages, one per line.
    /// </summary>
    private static string BuildMessage(List<ValidationFailure> failures)
    {
        // The initial capacity only presizes the builder and does not cap the message length.
        var message = new StringBuilder(MaxMessageLength);
        foreach (var fail in failures)
        {
            // Failures with a null or empty message are skipped so no blank lines appear.
            if (!string.IsNullOrEmpty(fail.ErrorMessage))
                message.AppendLine(fail.ErrorMessage);
        }

        return message.ToString();
    }

    /// <summary>
    /// Formats the failure message with additional property details.
    /// </summary>
    private static void FormatFailureDetailSummary(ValidationFailure validationFailure, StringBuilder messageBuilder, string attemptedValue)
    {
        messageBuilder.AppendLine(StringResolver.ResolveString(194184542));
        // Each field is skipped when its value is empty, so a failure block may hold only its
        // opening and closing lines.
        AppendField(messageBuilder, StringResolver.ResolveString(194184556), string.Format(StringResolver.ResolveString(194175717), validationFailure.Severity));
        AppendField(messageBuilder, StringResolver.ResolveString(194184474), validationFailure.ErrorMessage);
        AppendField(messageBuilder, StringResolver.ResolveString(194184448), validationFailure.ErrorCode);
        AppendField(messageBuilder, StringResolver.ResolveString(194184494), validationFailure.PropertyName);
        AppendField(messageBuilder, StringResolver.ResolveString(194184404), attemptedValue);
        AppendField(messageBuilder, StringResolver.ResolveString(194184386), validationFailure.AttemptedValue?.ToString());
        messageBuilder.AppendLine(StringResolver.ResolveString(194184424));
    }

    /// <summary>
    /// Write provided failure details to the string builder.
    /// </summary>
    internal static void AppendField(this StringBuilder stringBuilder, string label, string value)
    {
        // Null or empty values add no line at all, not even the label.
        if (!string.IsNullOrEmpty(value))
        {
            stringBuilder.AppendLine(label + StringResolver.ResolveString(194122593) + value);
        }
    }
}
