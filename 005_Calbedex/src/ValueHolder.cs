/// <summary>
/// Stores a tick count and a text value behind plain getter and setter methods, with no checks or
/// change notifications.
/// </summary>
public sealed class ValueHolder
{
    private long ticks;
    private string text;

    public long GetTicks()
    {
        return ticks;
    }

    public void SetTicks(long value)
    {
        ticks = value;
    }

    public string GetText()
    {
        return text;
    }

    public void SetText(string value)
    {
        text = value;
    }
}
