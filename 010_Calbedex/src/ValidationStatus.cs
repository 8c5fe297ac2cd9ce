/// <summary>The status of a ValidationOutcome (written for this project from its factories).</summary>
internal enum ValidationStatus
{
    Ok,
    Invalid,
    Error,
    ValidationFailed,
    Custom
}
