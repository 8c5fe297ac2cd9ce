/*
 * Log record whose ValidationResults list starts empty rather than null, so callers can add to it
 * directly.
 */
using System.Collections.Generic;

internal sealed class ValidationContext2 : LogRecordBase
{
    public ValidationContext2()
    {
    }

    public List<ValidationIssue> ValidationResults { get; set; } = new List<ValidationIssue>();
}
