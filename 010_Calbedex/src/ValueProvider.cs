/// <summary>
/// A Segment whose ReadValue returns its Length().
/// </summary>
internal sealed class ValueProvider : Segment
{
    public double ReadValue()
    {
        return Length();
    }
}
