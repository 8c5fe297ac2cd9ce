/// <summary>
/// Filters graph edges by weight, but only when the buffer's subscriptions outnumber its changes.
/// In that case an edge passes only if its weight exceeds the threshold, 0.01 by default, so 3
/// subscriptions and 2 changes reject weight 0.01. Otherwise every edge passes.
/// </summary>
internal sealed class ThresholdFilter : IRecordValidator
{
    private double threshold = 0.01;

    public ThresholdFilter()
    {
    }

    public void Validate(EditBuffer buffer)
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

    public bool CheckRule(EditBuffer buffer, GraphEdge edge)
    {
        if (buffer.GetSubscriptions().Count - buffer.GetChangeCount() >= 1)
        {
            return edge.GetWeight() > threshold;
        }
        return true;
    }
}
