/*
 * A double value paired with a Vector3D unit.
 */
using Autodesk.Navisworks.Api;

public sealed class Measurement
{
    public double Value;
    public Vector3D Unit;
}
