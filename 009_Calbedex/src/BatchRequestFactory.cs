/*
 * Builds a bqf batch from the request and sheets; items and index go unused.
 */
using System.Collections.Generic;

internal sealed class BatchRequestFactory : ceb
{
    public cr CreateBatch(cu request, List<SheetData> sheets, List<bls> items, int index)
    {
        return new bqf(request, sheets);
    }
}
