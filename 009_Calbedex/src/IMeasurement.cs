/// <summary>
/// Measurement with a unit, a nullable kind, a settable numeric value, a validity check and a
/// reset.
/// </summary>
internal interface IMeasurement
{
    string GetUnit();
    BimBuildingId? GetKind();
    void Reset();
    void SetValue(double value);
    bool IsValid();
}
