/*
 * Batch contract: create a batch from export items, or look up an outcome by numeric ids.
 */
using System.Collections.Generic;

public interface IBatchService
{
    UploadResult CreateBatch(List<ExportItem> items);

    UploadOutcome LookupIds(List<long> ids);
}
