/// <summary>
/// A named server record with a numeric id, such as a capture group.
/// </summary>
public sealed class NamedCounter
{
    private long counter;

    public string Name;

    public long GetCounter()
    {
        return counter;
    }

    public void SetCounter(long value)
    {
        counter = value;
    }

    public long GetValue()
    {
        return counter;
    }
}
