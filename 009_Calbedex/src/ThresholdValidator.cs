/// <summary>
/// Passes scene data only while the entries past its offset number no more than a settable limit,
/// which is 1000 by default.
/// </summary>
internal sealed class ThresholdValidator : IRuleEvaluator
{
    private int allowedSize = 1000;

    public ThresholdValidator() { }

    public void SetLicenseScene(WorldData data) { }

    public int GetThreshold() { return allowedSize; }

    public void SetThreshold(int allowedSize) { this.allowedSize = allowedSize; }

    public bool EvaluateWith(WorldData data, RuleContext context)
    {
        // For example, 1200 entries with offset 300 leave 900, and 900 ≤ 1000 passes. Exactly
        // reaching the limit also passes.
        return (data.GetEntries().Count - data.GetOffset() <= allowedSize);
    }
}
