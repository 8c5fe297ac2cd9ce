/// <summary>
/// Holds a 2D point in doubles, built from another vector, an archive header's X and Y, or raw
/// coordinates, with optional scaling. Equality tests each coordinate difference against a shared
/// tolerance. The hash is constant, so vectors equal within tolerance always share a hash.
/// </summary>
internal struct Vector2
{
    public double X;

    public double Y;

    public Vector2(Vector2 other)
    {
        X = other.X;
        Y = other.Y;
    }

    public Vector2(ArchiveHeader header)
    {
        X = header.X;
        Y = header.Y;
    }

    public Vector2(Vector2 other, double scale)
    {
        X = other.X * scale;
        Y = other.Y * scale;
    }

    public Vector2(ArchiveHeader header, double scale)
    {
        X = header.X * scale;
        Y = header.Y * scale;
    }

    public Vector2(long x, long y)
    {
        X = x;
        Y = y;
    }

    public Vector2(double x, double y)
    {
        X = x;
        Y = y;
    }

    public string ToDisplayString(int decimals)
    {
        // The decimal count is put twice into a resolved template to build the real format string,
        // which is then applied to X and Y.
        string template = string.Format(StringResolver.ResolveString(194118575), decimals, decimals);
        return string.Format(template, X, Y);
    }

    public static bool operator ==(Vector2 left, Vector2 right)
    {
        if (!Tolerance.IsZero(left.X - right.X))
        {
            return false;
        }
        return Tolerance.IsZero(left.Y - right.Y);
    }

    public static bool operator !=(Vector2 left, Vector2 right)
    {
        if (!Tolerance.IsZero(left.X - right.X))
        {
            return true;
        }
        return !Tolerance.IsZero(left.Y - right.Y);
    }

    public override bool Equals(object obj)
    {
        if (obj is Vector2)
        {
            Vector2 other = (Vector2)obj;
            return this == other;
        }
        return false;
    }

    /// <summary>
    /// Changes this instance in place. Calling it on a copy of a struct held elsewhere leaves the
    /// original unchanged.
    /// </summary>
    public void Negate()
    {
        X = -X;
        Y = -Y;
    }

    public override int GetHashCode()
    {
        return 0;
    }
}
