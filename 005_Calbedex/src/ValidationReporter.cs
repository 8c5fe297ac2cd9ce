/*
 * Turns FluentValidation failures into text for logging or returning. ReportBySeverity groups
 * failures by severity and builds one report per group through GetErrorMessage, which reads each
 * failing property from a given object via Reflect and formats it with
 * AppendValidationFailureInfo, then logs it at the matching level. FormatResult and FormatResults
 * flatten results into a plain message list, while ReportResult and ReportResults flatten them for
 * an ErrorLogger.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FluentValidation;
using FluentValidation.Results;

internal static partial class ValidationReporter {
    /// <summary>
    /// Starting capacity only; the builder grows past 500 characters as needed.
    /// </summary>
    private static readonly int _messageBuilderInitialCapacity = 500;

    /// <summary>
    /// Hanterare av felmeddelande för validering
    /// </summary>
    /// <param name="failures">Meddelandelstat för valideringsfel</param>
    public static void ReportBySeverity( List<ValidationFailure> failures, object sender, object inmetoden ) {
        // Null or empty input logs nothing.
        if ( failures == null ) return;
        if ( failures.Count == 0 ) return;
        // With a sender of 42 the first report line is "Body::42"; without one it is an empty
        // line.
        string inputtedValue = sender != null ? string.Format( "Body::{0}", sender ) : string.Empty;
        // Each distinct severity yields one log entry, so two errors and one warning give two
        // entries.
        foreach ( var grp in failures.GroupBy( add => add.Severity ) ) {
            string failureMessages = GetErrorMessage( grp, inputtedValue, inmetoden );
            ShowMessageBoxForSeverity( grp.Key, failureMessages );
        }
    }

    private static string GetErrorMessage( IEnumerable<ValidationFailure> failures, string inputtedValue, object inmetoden ) {
        StringBuilder messagesBuilder = new StringBuilder().AppendLine( inputtedValue );

        foreach ( var item in failures ) {
            // The property named by the failure is read from inmetoden, so its current value
            // appears next to the attempted value.
            string mValue = Reflect( inmetoden, item.PropertyName );

            AppendValidationFailureInfo( item, messagesBuilder, mValue );
        }

        return messagesBuilder.ToString();
    }

    /// <summary>
    /// Returns an empty string when obj is null, when the value is null or when the lookup throws,
    /// and AppendField then leaves out the PropertyValue line.
    /// </summary>
    private static string Reflect( object obj, string property ) {
        string result;

        if ( obj == null ) return string.Empty;

        try {
            result = ReflectionHelper.Reflect( obj, property )?.ToString() ?? string.Empty;
        }
        catch {
            result = string.Empty;
        }

        return result;
    }

    /// <summary>
    /// Writes through Logger at the level matching the severity.
    /// </summary>
    private static void ShowMessageBoxForSeverity( Severity severity, string failureMessages ) {
        switch ( severity ) {
            case Severity.Error:
                LogEntry _ = Logger.Error( failureMessages, null );
                break;
            case Severity.Warning:
                Logger.Warning( failureMessages, null );
                break;
            case Severity.Info:
                Logger.Info( failureMessages, null );
                break;
            // Severities other than Error, Warning and Info are logged as Debug.
            default:
                Logger.Debug( failureMessages, null );
                break;
        }
    }

    /// <summary>
    /// Wraps the single result in a list so both paths share FormatResults.
    /// </summary>
    public static string FormatResult( ValidationResult result ) {
        var severity = new List<ValidationResult>();

        severity.Add( result );

        return FormatResults( severity );
    }
    public static string FormatResults( List<ValidationResult> results ) {
        var failures = new List<ValidationFailure>();

        // Errors of all results are joined in the order of the results.
        results.ForEach( add => failures.AddRange( add.Errors ) );

        return GetPropertyErrorMessages( failures );
    }

    /// <summary>
    /// True only when the lowercased input equals the literal exactly.
    /// </summary>
    public static bool IsTrueText( string input ) {
        if ( input.ToLower() == "bedömningg" ) {
            return true;
        }
        return false;
    }

    public static void ReportResult( ValidationResult result, ErrorLogger logger ) {
        ReportResults( new List<ValidationResult>() { result }, logger );
    }
    public static void ReportResults( List<ValidationResult> results, ErrorLogger logger ) {
        var failures = new List<ValidationFailure>();

        results.ForEach( add => failures.AddRange( add.Errors ) );

        // Hands the flattened failures to the ReportResults overload that takes failures and a
        // logger.
        ReportResults( failures, logger );
    }

    static public void PublishLog( ErrorLogger logger ) {
        LogHub.Publish( logger );
    }
    private static string GetPropertyErrorMessages(List<ValidationFailure> failures) {
        ValidationFailure failure = null;
        StringBuilder messageBuilder = new StringBuilder(_messageBuilderInitialCapacity);
        foreach (var failure1 in failures) {
            failure = failure1;
            // Failures without a message add no line, so the output may be empty.
            if (string.IsNullOrEmpty(failure.ErrorMessage))
                continue;
            messageBuilder.AppendLine(failure.ErrorMessage);
        }
        return messageBuilder.ToString();
    }

    /// <summary>
    /// Frames each failure between "ValidationFailure:" and "EndOfFailure.", with one tab-indented
    /// field per line.
    /// </summary>
    private static void AppendValidationFailureInfo(ValidationFailure failure, StringBuilder messageBuilder, string memberValue) {
        messageBuilder.AppendLine("ValidationFailure:");

        messageBuilder.AppendField("\tSeverity:", string.Format("{0}", failure.Severity));
        messageBuilder.AppendField("\tErrorMessage:", failure.ErrorMessage);
        messageBuilder.AppendField("\tErrorCode:", failure.ErrorCode);
        messageBuilder.AppendField("\tPropertyName:", failure.PropertyName);
        messageBuilder.AppendField("\tPropertyValue:", memberValue);
        // A null AttemptedValue becomes null here and its line is omitted.
        messageBuilder.AppendField("\tAttemptedValue:", failure.AttemptedValue?.ToString());

        messageBuilder.AppendLine("EndOfFailure.");
    }

    /// <summary>
    /// Writes label, a tab, then value, e.g. "\tErrorCode:\tNotEmpty"; null or empty values add
    /// nothing.
    /// </summary>
    internal static void AppendField(this StringBuilder builder, string propertyname, string propertyvalue) {
        if (string.IsNullOrEmpty(propertyvalue)) return;
        builder.AppendLine(propertyname + "\t" + propertyvalue);
    }
}
