using System;
using System.Collections.Generic;
using System.Reflection;

internal sealed class MeasurementRecord
{
    public string Code;
    public string Name;
    public double Left;
    public double Top;
    public double Right;
    public double Bottom;
    /// <summary>
    /// These five values are nullable, so an unset one reads as null rather than zero.
    /// </summary>
    public double? Scale;
    public double? Rotation;
    public double? Elevation;
    public double? Offset;
    public double? Threshold;
}
