/// <summary>
/// Mutable holder pairing a long timestamp with a text label through get and set method pairs.
/// </summary>
public sealed class FileStamp
{
    private long timestamp;

    private string label;

    public long GetTimestamp() => this.timestamp;

    public void SetTimestamp(long value) => this.timestamp = value;

    public string GetLabel() => this.label;

    public void SetLabel(string value) => this.label = value;
}
