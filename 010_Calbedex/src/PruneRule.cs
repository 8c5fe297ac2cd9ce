/// <summary>
/// Decides whether an edge passes, based on the subscriptions left after the buffer's changes. At
/// or below minCount it returns true, and above maxCount it returns false. In between, it returns
/// true only for edges heavier than threshold. Validate does nothing.
/// </summary>
internal sealed class PruneRule : IRecordValidator
{
    /// <summary>
    /// The float literal means the stored double is single-precision 0.01, not exactly 0.01.
    /// </summary>
    private double threshold = 0.01f;
    private int maxCount = 10000000;
    private int minCount = 1;

    public PruneRule()
    {
    }

    public double GetThreshold()
    {
        return threshold;
    }

    public void SetThreshold(double value)
    {
        threshold = value;
    }

    public int GetMaxCount()
    {
        return maxCount;
    }

    public void SetMaxCount(int value)
    {
        maxCount = value;
    }

    public int GetMinCount()
    {
        return minCount;
    }

    public void SetMinCount(int value)
    {
        minCount = value;
    }

    public void Validate(EditBuffer buffer)
    {
    }

    public bool CheckRule(EditBuffer buffer, GraphEdge edge)
    {
        // For example, 5 subscriptions with 5 changes gives 0, which returns true whatever the
        // edge's weight.
        int remaining = buffer.GetSubscriptions().Count - buffer.GetChangeCount();
        if (remaining <= minCount)
            return true;

        if (remaining > maxCount)
            return false;

        return edge.GetWeight() > threshold;
    }
}
