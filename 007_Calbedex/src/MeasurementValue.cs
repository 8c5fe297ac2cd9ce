/// <summary>
/// Scale factor paired with a three-component unit vector.
/// </summary>
public sealed class MeasurementValue
{
    public double Scale;

    public DoubleVector3 Unit;
}
