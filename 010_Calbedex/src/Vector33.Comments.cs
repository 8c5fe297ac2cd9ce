using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Members of Vector33 that the comment and clash code (010) calls; the components enumerate as X,
/// Y, Z.
/// </summary>
public partial struct Vector33 : IEnumerable<double>
{
    public Vector33 Normalized => Length() == 0.0 ? this : this * (1.0 / Length());

    public Vector33 Negate() => -this;

    public bool IsZero() => X == 0.0 && Y == 0.0 && Z == 0.0;

    public static double DotProduct(Vector33 a, Vector33 b) => Dot(a, b);

    public static Vector33 CrossProduct(Vector33 a, Vector33 b) => Cross(a, b);

    public IEnumerator<double> GetEnumerator()
    {
        yield return X;
        yield return Y;
        yield return Z;
    }

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
