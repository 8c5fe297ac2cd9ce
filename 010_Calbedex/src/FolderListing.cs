/*
 * API response carrying an optional folder ID and its file records.
 */
using System.Collections.Generic;

internal sealed class FolderListing : ApiResponse
{
    public long? FolderID { get; set; }

    public List<ModelRecord> Files { get; set; }
}
