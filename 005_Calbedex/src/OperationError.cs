/// <summary>
/// Data holder for a failed operation: message, code, rollback outcome and correlation and
/// aggregation ids.
/// </summary>
internal sealed class OperationError
{
    public string ErrorMessage { get; set; }

    public OperationErrorCode ErrorCode { get; set; }

    public bool BimRollbackSucceed { get; set; }

    public string CorrelationId { get; set; }

    public string AggregationId { get; set; }

}
