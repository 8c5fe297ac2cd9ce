/*
 * Loads an ExportResponse for an ExportRequest and a list of ExportItem entries.
 */
using System.Collections.Generic;

internal interface IDataLoader
{
    ExportResponse Load(ExportRequest request, List<ExportItem> items);
}
