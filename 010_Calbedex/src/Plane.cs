/*
 * Models a plane by a normal and an offset, so a point's signed distance is normal·point − offset.
 * Distances and projections assume a unit normal: the three-point constructor normalizes it, while
 * the normal-and-offset constructor stores it as given.
 */
using Autodesk.Navisworks.Api;
using System;

public sealed class Plane
{
    private Vector33 normal;

    public double Offset;

    public Plane(Vector33 planeNormal, double offset)
    {
        SetNormal(planeNormal);
        Offset = offset;
    }
    public Plane(Vector33 first, Vector33 origin, Vector33 third)
    {
        // Collinear or coincident points give a near-zero cross product and throw.
        Vector33 cross = Vector33.Cross(third - origin, first - origin);
        if (cross.Length() < 5e-323)
        {
            throw new Exception(StringResolver.ResolveString(194206057));
        }
        cross.Normalize();
        SetNormal(cross);
        Offset = 0.0;
        // With Offset zeroed, SignedDistance returns normal·origin, which becomes the offset so
        // that origin lies on the plane.
        Offset = SignedDistance(origin);
    }

    public Vector33 GetNormal()
    {
        return normal;
    }

    public void SetNormal(Vector33 value)
    {
        normal = value;
    }

    public void Flip()
    {
        normal = -normal;
        Offset = 0.0 - Offset;
    }

    public double SignedDistance(Vector33 point)
    {
        return normal.Dot(point) - Offset;
    }

    public double AbsoluteDistance(Vector33 point)
    {
        return Math.Abs(SignedDistance(point));
    }

    public Vector33 ProjectPoint(Vector33 point)
    {
        double num = SignedDistance(point);
        return point - GetNormal() * num;
    }

    private bool IsInFront(Vector33 point)
    {
        return SignedDistance(point) > 0.0;
    }
}
