using System;

/// <summary>
/// A frame made of three axes.
/// </summary>
public struct AxisFrame
{
    private Vector32 xAxis;
    private Vector32 yAxis;
    private Vector32 zAxis;

    /// <summary>
    /// Initializes a new <see cref="AxisFrame"/> instance.
    /// </summary>
    /// <param name="xAxis">The X axis.</param>
    /// <param name="yAxis">The Y axis.</param>
    /// <param name="zAxis">The Z axis.</param>
    public AxisFrame(Vector32 xAxis, Vector32 yAxis, Vector32 zAxis)
        : this()
    {
        // Each axis must pass IsValidCoordinate before any length check; otherwise the constructor
        // throws with all three axes in the message.
        if (!xAxis.IsValidCoordinate() || !yAxis.IsValidCoordinate() || !zAxis.IsValidCoordinate())
        {
            throw new ArgumentException(
                string.Format(ResourceStringCache.GetString(-1250851701), xAxis, yAxis, zAxis));
        }

        // Y and Z need a length above 0.001, while X is never length-checked, so a zero X axis is
        // accepted.
        if (zAxis.GetLengthNoUnit() <= 0.001 || yAxis.GetLengthNoUnit() <= 0.001)
        {
            throw new ArgumentException(string.Format(
                ResourceStringCache.GetString(-1250851620), yAxis, zAxis));
        }

        // Fields are set only after both checks pass, so a thrown constructor leaves no partly
        // built frame.
        this.SetXAxis(xAxis);
        this.SetYAxis(yAxis);
        this.SetZAxis(zAxis);
    }

    /// <summary>
    /// Gets the X axis.
    /// </summary>
    public Vector32 GetXAxis()
    {
        return this.xAxis;
    }

    private void SetXAxis(Vector32 value)
    {
        this.xAxis = value;
    }

    /// <summary>
    /// Gets the Y axis.
    /// </summary>
    public Vector32 GetYAxis()
    {
        return this.yAxis;
    }

    private void SetYAxis(Vector32 value)
    {
        this.yAxis = value;
    }

    /// <summary>
    /// Gets the Z axis.
    /// </summary>
    public Vector32 GetZAxis()
    {
        return this.zAxis;
    }

    private void SetZAxis(Vector32 value)
    {
        this.zAxis = value;
    }

    /// <summary>
    /// Creates a new <see cref="AxisFrame"/> instance with the unit axes.
    /// </summary>
    public static AxisFrame Identity()
    {
        // Unit axes pass both constructor checks, so this call never throws.
        return new AxisFrame(new Vector32(1.0, 0.0, 0.0), new Vector32(0.0, 1.0, 0.0), new Vector32(0.0, 0.0, 1.0));
    }

    /// <summary>
    /// Only checks coordinates; unlike the constructor it does not recheck the Y and Z lengths.
    /// </summary>
    public bool IsValid()
    {
        return this.GetXAxis().IsValidCoordinate() && this.GetYAxis().IsValidCoordinate()
            && this.GetZAxis().IsValidCoordinate();
    }

    public override string ToString()
    {
        return string.Format(ResourceStringCache.GetString(-1250852074), this.GetXAxis(), this.GetYAxis(), this.GetZAxis());
    }
}
