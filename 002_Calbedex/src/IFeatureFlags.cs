/// <summary>
/// Get and set toggles for the measure, snap and grid features.
/// </summary>
public interface IFeatureFlags
{
    bool IsMeasureEnabled();
    void SetMeasureEnabled(bool enabled);
    bool IsSnapEnabled();
    void SetSnapEnabled(bool enabled);
    bool IsGridEnabled();
    void SetGridEnabled(bool enabled);
}
