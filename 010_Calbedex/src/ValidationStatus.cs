/// <summary>The status of a ValidationOutcome.</summary>
internal enum ValidationStatus
{
    Ok,
    Invalid,
    Error,
    ValidationFailed,
    Custom
}
