/// <summary>
/// Receives progress as a current position out of a total, both as longs.
/// </summary>
internal interface IRangeReporter
{
    void ReportRange(long current, long total);
}
