/*
 * Builds a ReportResult from report entries and a ReportSummary from numeric ids.
 */
using System.Collections.Generic;

public interface IReportService
{
    ReportResult BuildReport(List<ReportEntry> entries);
    ReportSummary BuildSummary(List<long> ids);
}
