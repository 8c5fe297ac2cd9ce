/// <summary>
/// Mutable holder for a record's numeric id and text label, read and written through paired methods
/// with no checks.
/// </summary>
public sealed class RecordHeader
{
    private long recordId;
    private string label;

    public long ReadRecordId()
    {
        return recordId;
    }

    public void WriteRecordId(long value)
    {
        recordId = value;
    }

    public string ReadLabel()
    {
        return label;
    }

    public void WriteLabel(string value)
    {
        label = value;
    }
}
