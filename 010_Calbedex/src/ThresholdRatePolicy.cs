/// <summary>
/// Rule that passes when the buffer's subscription count minus its change count is at most a
/// threshold, which defaults to 1000. For example, 1200 subscriptions and 300 changes give 900,
/// which passes. Validate does nothing.
/// </summary>
internal sealed class ThresholdRatePolicy : IRecordValidator
{
    private int _maxRows = 1000;

    public ThresholdRatePolicy()
    {
    }

    public void Validate(EditBuffer buffer)
    {
    }

    public int GetThreshold()
    {
        return _maxRows;
    }

    public void SetThreshold(int maxrows)
    {
        _maxRows = maxrows;
    }

    public bool CheckRule(EditBuffer buffer, GraphEdge edge)
    {
        var modelItemsCollection = buffer.GetSubscriptions();
        var selectionRows = modelItemsCollection.Count - buffer.GetChangeCount();

        return selectionRows <= _maxRows;
    }
}
