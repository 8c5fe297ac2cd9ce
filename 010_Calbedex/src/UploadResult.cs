/*
 * Outcome of an upload: error message and code, rollback success, and correlation and aggregation
 * identifiers.
 */
using System;

internal sealed class UploadResult
{
    public String ErrorMessage { get; set; }
    public ErrorCodeEnum ErrorCode { get; set; }
    public bool BimRollbackSucceed { get; set; }
    public string CorrelationId { get; set; }
    public string AggregationId { get; set; }
}
