/*
 * Request entity carrying project and building base IDs plus a list of UploadFileInfo items, which
 * starts null.
 */
using System.Collections.Generic;

internal sealed class UploadRequest : EntityBase<DocumentMetadata>
{
    public long ProjectID { get; set; }

    public long BuildingBaseID { get; set; }

    public List<UploadFileInfo> UploadDataRequestFiles { get; set; }
}
