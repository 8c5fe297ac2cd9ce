/// <summary>
///     Log record of an upload.
/// </summary>
internal sealed class UploadLogRecord : LogRecordBase
{
    /// <summary>
    /// This identifies the upload that the record belongs to.
    /// </summary>
    public long UploadLogID { get; set; }
}
