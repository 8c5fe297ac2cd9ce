using System;

public struct Matrix3
{
    private Vector33 xAxis;

    private Vector33 yAxis;

    private Vector33 zAxis;

    public Matrix3(Vector33 x, Vector33 y, Vector33 z)
    {
        // All three axes must pass IsValidCoordinate before the magnitude check runs.
        if (!x.IsValidCoordinate() || !y.IsValidCoordinate() || !z.IsValidCoordinate())
        {
            throw new ArgumentException(string.Format(StringResolver.ResolveString(194133597), x, y, z));
        }
        // Only y and z are checked against the 0.001 lower bound; x is accepted as long as
        // IsValidCoordinate passes.
        if (z.Length() <= 0.001 || y.Length() <= 0.001)
        {
            throw new ArgumentException(string.Format(StringResolver.ResolveString(194133514), y, z));
        }
        this.SetXAxis(x);
        this.SetYAxis(y);
        this.SetZAxis(z);
    }

    public Vector33 GetXAxis()
    {
        return this.xAxis;
    }

    private void SetXAxis(Vector33 value)
    {
        this.xAxis = value;
    }

    public Vector33 GetYAxis()
    {
        return this.yAxis;
    }

    private void SetYAxis(Vector33 value)
    {
        this.yAxis = value;
    }

    public Vector33 GetZAxis()
    {
        return this.zAxis;
    }

    private void SetZAxis(Vector33 value)
    {
        this.zAxis = value;
    }

    public static Matrix3 CreateIdentity()
    {
        return new Matrix3(new Vector33(1.0, 0.0, 0.0), new Vector33(0.0, 1.0, 0.0), new Vector33(0.0, 0.0, 1.0));
    }

    /// <summary>
    /// Repeats the IsValidCoordinate check from the constructor, which a default-constructed struct
    /// skips because its axes are never validated.
    /// </summary>
    public bool IsValid()
    {
        if (this.GetXAxis().IsValidCoordinate())
        {
            if (this.GetYAxis().IsValidCoordinate())
            {
                return this.GetZAxis().IsValidCoordinate();
            }
            return false;
        }
        return false;
    }

    public override string ToString()
    {
        return string.Format(StringResolver.ResolveString(194132416), this.GetXAxis(), this.GetYAxis(), this.GetZAxis());
    }
}
