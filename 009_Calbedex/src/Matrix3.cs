/*
 * 3×3 matrix held as three row vectors that outside code can read but not set. The constructor
 * rejects non-finite rows and near-zero second and third rows.
 */
using System;

public struct Matrix3
{
    //==========
    // Fields
    //==========
    private Vector3 XVector;
    private Vector3 YVector;
    private Vector3 ZVector;

    //==========
    // Constructors
    //==========
    public Matrix3(Vector3 xVector, Vector3 yVector, Vector3 zVector)
    {
        // Finiteness is checked before length, so a NaN row reports this message rather than the
        // length error.
        if (!(xVector.IsFinite() && yVector.IsFinite() && zVector.IsFinite()))
        {
            throw new ArgumentException(
                string.Format(StringTable.Get(319350192), xVector, yVector, zVector));
        }
        // Only the second and third rows need a length above 0.001; the first row may be zero.
        if (zVector.Length() <= 0.001 || yVector.Length() <= 0.001)
        {
            throw new ArgumentException(
                string.Format(StringTable.Get(319350247), yVector, zVector));
        }

        XVector = xVector;
        YVector = yVector;
        ZVector = zVector;
    }

    //==========
    // Getters
    //==========
    public Vector3 Row0()
    {
        return XVector;
    }

    private void SetRow0(Vector3 value)
    {
        XVector = value;
    }

    public Vector3 Row1()
    {
        return YVector;
    }

    private void SetRow1(Vector3 value)
    {
        YVector = value;
    }

    public Vector3 Row2()
    {
        return ZVector;
    }

    private void SetRow2(Vector3 value)
    {
        ZVector = value;
    }

    //==========
    // Neutral element
    //==========
    public static Matrix3 Identity()
    {
        return new Matrix3(new Vector3(1.0, 0.0, 0.0), new Vector3(0.0, 1.0, 0.0), new Vector3(0.0, 0.0, 1.0));
    }

    /// <summary>
    /// default(Matrix3) skips the constructor, so its rows are never validated. This check looks
    /// only at finiteness, not length.
    /// </summary>
    public bool IsValid()
    {
        return Row0().IsFinite() && Row1().IsFinite() && Row2().IsFinite();
    }

    //==========
    // Elemental operations
    //==========
    public override string ToString()
    {
        return string.Format(StringTable.Get(319349293), Row0(), Row1(), Row2());
    }
}
